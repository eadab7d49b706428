/*
 * Base for mail tab views: wraps a Transform; subclasses implement OnShow.
 */
using UnityEngine;

public abstract class MailTab : MonoClass
{
    public abstract void OnShow(P_Mail info);

    protected MailTab(Transform trans)
        : base(trans)
    {
    }
}
