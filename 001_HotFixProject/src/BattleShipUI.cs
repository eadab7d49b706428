/*
 * Runs the floating panel above a battle ship. Initialize resolves the UI elements under
 * pfb_BattleUI, sets the name and HP, and shows the panel on the next frame. HP changes arrive
 * from the sibling property component through OnHpUpdated, and Update moves the panel to follow
 * the ship's screen position. OnShowNameText and OnHideShipText cross-fade the name and HP text
 * against the buff row, keeping one running tween in _tweener. The gameObject property must be
 * assigned before Initialize, since every lookup goes through transform.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BattleShipUI : BattleComponent
{    
    private BattleShipProperty _property;

    public BattleShipProperty ShipProperty
    {
        get
        {
            if (_property == null)
            {
                _property = GetSibling<BattleShipProperty>((int)BattleShipComp.Property);
            }
            return _property;
        }
    }

    public Text TextName;
    public Slider Slider;
    public Image SliderFillImg;
    public RectTransform Root;

    private Transform _rootBuff;
    private Image[] _buffs;

    private Text _textHp;
    /// <summary>
    /// Static, so both sprites load once per class; index 0 is the fill above half HP, index 1 at
    /// half or below.
    /// </summary>
    private static Sprite[] _sliderSprites = new Sprite[]
    {
        AssetBundleLoader.Load<Sprite>("Image/img_445"),
        AssetBundleLoader.Load<Sprite>("Image/img_446")
    };

    private Camera _camera;
    private static Sprite[] _buffIcons;
    private Tween _tweener;

    public void Initialize()
    {
        InitRef();
        InitUI();
    }

    public void InitRef()
    {
        TextName = transform.Find<Text>("pfb_BattleUI/Root/TextName");
        Slider = transform.Find<Slider>("pfb_BattleUI/Root/Slider_02");
        SliderFillImg = transform.Find<Image>("pfb_BattleUI/Root/Slider_02/Fill Area_01/Fill_01");
        Root = transform.Find<RectTransform>("pfb_BattleUI/Root");
        _rootBuff = transform.Find<Transform>("pfb_BattleUI/Root/Buff");
        _buffs = new Image[]
        {
            transform.Find<Image>("pfb_BattleUI/Root/Buff/Buff_01"),
            transform.Find<Image>("pfb_BattleUI/Root/Buff/Buff_02"),
            transform.Find<Image>("pfb_BattleUI/Root/Buff/Buff_03")
        };
        _textHp = transform.Find<Text>("pfb_BattleUI/Root/TextHP");
        // The battle camera is cached here for Update's world-to-screen mapping.
        _camera = _Battle.Instance.camera;
    }

    public void InitUI()
    {
        P_ShipFightingInfo info = ShipProperty.Info;
        TextName.text = ShipProperty.Info.ShipName;
        TextName.color = _ColorConfig.GetQuaColor(info.qua);
        // The name and HP text start hidden and only appear through OnShowNameText.
        TextName.gameObject.SetActive(false);
        _textHp.gameObject.SetActive(false);
        Root.gameObject.SetActive(false);

        // Root stays hidden for the current frame and is switched on by the next-frame callback.
        JDCoroutine.Instance.StartCoroutine(gameObject, JDCoroutine.PerformInNextFrame(() =>
        {
            Root.gameObject.SetActive(true);
        }));          
        OnHpUpdated(info.hp_before, info.hp_max);
    }

    public void OnHpUpdated(int curHp, int maxHp)
    {
        _textHp.text = curHp + "/" + maxHp;

        // Example: 300 of 1000 gives 0.3 and the second sprite; exactly 500 of 1000 also picks it.
        float per = (float)curHp / maxHp;
        Slider.normalizedValue = per;
        if (per <= 0.5f)
        {
            SliderFillImg.sprite = _sliderSprites[1];
        }
        else
        {
            SliderFillImg.sprite = _sliderSprites[0];
        }
    }

    public void UpdateBuff(int id)
    {
        // Redraws all three icon slots from the list held in the sibling Buff slot; list entries
        // past the third get no slot, and unused slots are hidden.
        List<int> buffs = GetSibling<BuffList>((int)BattleShipComp.Buff).buffs;
        //update buff icon
        for (int i = 0; i < _buffs.Length; i++)
        {
            Image buff = _buffs[i];
            if (i < buffs.Count)
            {
                buff.gameObject.SetActive(true);
                buff.sprite = GetBuffSprite(buffs[i]);
            }
            else
            {
                buff.gameObject.SetActive(false);
            }
        }
    }

    private Sprite GetBuffSprite(int buffID)
    {
        // Buff IDs index the icon table directly; an ID past the end gives a null sprite.
        if (buffID < BuffIcons.Length)
        {
            return BuffIcons[buffID];
        }

        return null;
    }

    private static Sprite[] BuffIcons
    {
        get
        {
            // Loaded on first use and then shared by every instance.
            if (_buffIcons == null)
            {

                _buffIcons = new Sprite[]
                {
                    AssetBundleLoader.Load<Sprite>("Icon/icon_208"),
                    AssetBundleLoader.Load<Sprite>("Icon/icon_211"),
                    AssetBundleLoader.Load<Sprite>("Icon/icon_216"),
                    AssetBundleLoader.Load<Sprite>("Icon/icon_212"),
                    AssetBundleLoader.Load<Sprite>("Icon/icon_214"),
                    AssetBundleLoader.Load<Sprite>("Icon/icon_209"),
                    AssetBundleLoader.Load<Sprite>("Icon/icon_210"),
                    AssetBundleLoader.Load<Sprite>("Icon/icon_213"),
                    AssetBundleLoader.Load<Sprite>("Icon/icon_215"),
                };
            }

            return _buffIcons;
        }
    }

    public void OnShowNameText()
    {
        StopTween();
        TextName.gameObject.SetActive(true);
        _textHp.gameObject.SetActive(true);

        DoNameTweenFadeIn();
    }

    public void OnHideShipText()
    {
        // Text that is already hidden skips the fade-out, so repeated hide calls do nothing.
        if (!TextName.gameObject.activeSelf)
        {
            return;
        }

        DoNameTweenFadeOut();
    }

    private void DoNameTweenFadeIn()
    {
        StopTween();
        // The name rises from y 40 to 90 and fades in with the HP text, while the buff row fades
        // out; Join runs all of them in parallel over 0.2 s.
        TextName.transform.localPosition = new Vector3(0, 40, 0);
        var color = TextName.color;
        color.a = 0;
        TextName.color = color;
        var colorHP = _textHp.color;
        colorHP.a = 0;
        _textHp.color = colorHP;
        _rootBuff.GetComponent<CanvasGroup>().alpha = 1;

        Sequence s = DOTween.Sequence();
        s.Append(TextName.DOFade(1, 0.2f));
        s.Join(TextName.transform.DOLocalMoveY(90, 0.2f));
        s.Join(_textHp.DOFade(1, 0.2f));
        s.Join(_rootBuff.GetComponent<CanvasGroup>().DOFade(0, 0.2f));
        s.OnComplete(() =>
        {
            _tweener = null;
        });

        _tweener = s;
    }

    private void DoNameTweenFadeOut()
    {
        StopTween();
        // The fade-out continues upward from 90 to 130. Its OnComplete hides the texts, which is
        // the state OnHideShipText checks.
        TextName.transform.localPosition = new Vector3(0, 90, 0);
        var color = TextName.color;
        color.a = 1;
        TextName.color = color;
        var colorHP = _textHp.color;
        colorHP.a = 1;
        _textHp.color = colorHP;
        _rootBuff.GetComponent<CanvasGroup>().alpha = 0;

        Sequence s = DOTween.Sequence();
        s.Append(TextName.DOFade(0, 0.2f));
        s.Join(TextName.transform.DOLocalMoveY(130, 0.2f));
        s.Join(_textHp.DOFade(0, 0.2f));
        s.Join(_rootBuff.GetComponent<CanvasGroup>().DOFade(1, 0.2f));
        s.OnComplete(() =>
        {
            TextName.gameObject.SetActive(false);
            _textHp.gameObject.SetActive(false);
            _tweener = null;
        });
        _tweener = s;
    }

    public void StopTween()
    {
        if (_tweener != null)
        {
            // Kill(true) completes the running tween before killing it, so its OnComplete runs and
            // the objects end in that tween's final state.
            _tweener.Kill(true);
        }
    }

    public GameObject gameObject { get; set; }

    public Transform transform
    {
        get
        {
            if (gameObject == null)
            {
                return null;
            }
            return gameObject.transform;
        }
    }

    public void Update()
    {
        //将战舰的世界坐标同步到界面的位置
        Vector2 pos = RectTransformUtility.WorldToScreenPoint(_camera, transform.position);
        // The panel sits 40 pixels below the ship's projected screen point.
        pos.y -= 40;
        Root.position = pos;
    }

    public override void OnRemoved()
    {
        // Drops the cached property so a later lookup fetches the sibling again.
        _property = null;
    }
}
