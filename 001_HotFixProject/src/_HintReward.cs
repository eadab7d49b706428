/*
 * Animates one reward entry that slides in, floats up and fades out. Show fills the icon, name and
 * count and arms a delay. The per-frame Update counts the delay down, calls DoShow once, and
 * afterwards only accumulates running time. The owner supplies the destroy and show callbacks and
 * can read GetStartTime.
 */
using DG.Tweening;
using System;
using UnityEngine;
using UnityEngine.UI;

public class _HintReward : JDBehaviour, IUpdate {

    #region fields
    public static readonly float InitY = 80f;
    public static readonly float Height = 85f;
    private const int RightX = 100;
    private const int LeftX = -20;
    private const int MiddleX = 0;
    private const int DefaultDistance = 300;

    private Image _icon;
    private Text _text;
    private Text _textNum;
    private Action<_HintReward> _onDestroy;

    private bool _toShow;
    private Action _onShow;

    private float _delayTime;
    private float _runningTime;
    private float _offsetY;
    #endregion

    public Transform Root { get; set; }

    public override void Awake() {
        Root = transform.GetChild(0);
        _icon = transform.Find<Image>("01/Img_Icon");
        _text = transform.Find<Text>("01/Text_Name");
        _textNum = transform.Find<Text>("01/Text_Count");
    }

    public void Show(P_Item item, float delay) {
        DOTween.Kill(Root);
        // Restores full alpha on every graphic, since a previous run faded them to zero.
        var graphics = Root.GetComponentsInChildren<Graphic>();
        for(int i=0; i<graphics.Length; ++i) {
            var c = graphics[i].color;
            graphics[i].color = new Color(c.r, c.g, c.b, 1);
        }
        _offsetY = 0;
        var itemForShow = ItemHelper.CreateItemForShow(item.id, item.count);
        _icon.sprite = itemForShow.GetIcon();
        _text.text = itemForShow.GetName();
        _textNum.text = "x" + GLobal.NumFormat(itemForShow.GetCount());
        // Root waits far to the left at x -2000 until DoShow moves it to x 100.
        Root.localPosition = new Vector3(-2000, InitY, 0);
        _delayTime = delay;
        _runningTime = 0;
        _toShow = true;
    }

    private void DoShow() {
        if(_onShow != null) _onShow();
        if (_offsetY > 0) {
            Root.DOLocalMoveY(_offsetY, 0.2f).SetRelative();
        }
        Root.localPosition = new Vector3(RightX, Root.localPosition.y, 0);
        var slide1 = Root.DOLocalMoveX(LeftX, 0.3f).SetEase(Ease.InOutQuad);
        var slide2 = Root.DOLocalMoveX(MiddleX, 0.1f).SetEase(Ease.InOutQuad);
        var floatUp = Root.DOLocalMoveY(DefaultDistance, 0.7f).SetRelative();

        var seq = DOTween.Sequence();
        // Timeline: slide to x -20 in 0.3 s, settle at x 0 in 0.1 s and hold 0.5 s. Then rise 300
        // units in 0.7 s while every graphic fades over the same 0.7 s, about 1.6 s in all.
        seq.Append(slide1).Append(slide2).AppendInterval(0.5f).Append(floatUp);
        floatUp.OnComplete(() => {
            // SetDestroyCallback must have been called before the rise finishes, since _onDestroy
            // is invoked directly.
            _onDestroy(this);
        }).OnStart(() => {
            var graphics = Root.GetComponentsInChildren<Graphic>();
            foreach(var g in graphics)
                g.DOFade(0, 0.7f);
        });
    }

    public void Update() {
        if (_delayTime > 0) {
            _delayTime -= Time.deltaTime;
        }
        else if(_toShow) {
            DoShow();
            _delayTime = 0;
            _toShow = false;
        }
        else {
            _runningTime += Time.deltaTime;
        }
    }

    public void SetOffsetY(float deltaY) {
        Root.localPosition += new Vector3(0, deltaY, 0);
    }

    public void SetDestroyCallback(Action<_HintReward> callback) {
        _onDestroy = callback;
    }

    public void SetOnShowCallback(Action callback) {
        _onShow = callback;
    }

    public float GetStartTime() {
        // Before showing, _runningTime is 0 and this returns minus the remaining delay, e.g. -0.3
        // with 0.3 s left. After showing it returns the time since DoShow ran.
        return _runningTime - _delayTime;
    }
}
