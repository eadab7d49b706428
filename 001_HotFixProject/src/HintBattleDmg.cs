/*
 * Floating damage number for one unit, shown with DOTween. Show places it at a world position,
 * sets its Text, and moves it by (20, 80) relative to its start over one second at linear speed.
 * The tween's OnKill sets IsDone, which lets HintSystem recycle the hint.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class HintBattleDmg
{
    public GameObject gameObject { get; private set; }
    public Transform transform
    {
        get
        {
            if (gameObject == null)
                return null;

            return gameObject.transform;
        }
    }

    //显示的单位uuid
    public int uuid { get; set; }

    Text _text;
    public bool IsDone;

    public HintBattleDmg(GameObject go, int uuid)
    {
        gameObject = go;
        this.uuid = uuid;
        InitRef();
    }

    public Transform Root { get; set; }

    void InitRef()
    {
        Root = this.transform;
        _text = transform.Find<Text>("Text", true);
    }

    public void Show(Vector3 worldPos,string str)
    {
        var root = Root;
        root.position = worldPos;
        _text.text = str;
        root.DOBlendableLocalMoveBy(new Vector3(20, 80, 0), 1)
            .SetRelative()
            .SetEase(Ease.Linear)
            .OnKill(() =>
            {
                IsDone = true;
            });
    }

    /// <summary>
    /// Moves the hint up by y and right by a quarter of y, the same slant as the (20, 80) drift.
    /// Example: y = 16 gives +16 on y and +4 on x.
    /// </summary>
    public void MoveDeltaY(float y)
    {
        var pos = Root.localPosition;
        pos.y += y;
        pos.x += 0.25f*y;
        Root.localPosition = pos;
    }
}
