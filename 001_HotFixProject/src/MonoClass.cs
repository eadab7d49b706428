/*
 * Holds a Transform for plain classes that drive Unity objects; SetVisible toggles its GameObject
 * and throws when no Transform was given.
 */
using UnityEngine;

public abstract class MonoClass
{
    public Transform transform;

    public virtual void OnCreateMono()
    {
    }

    protected MonoClass(Transform trans)
    {
        this.transform = trans;
    }

    public void SetVisible(bool visible)
    {
        if (transform == null)
        {
            throw new System.Exception("ListItemRoot is null!");
        }
        transform.gameObject.SetActive(visible);
    }
}
