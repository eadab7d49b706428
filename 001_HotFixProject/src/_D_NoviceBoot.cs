/*
 * Guide pop-up that shows one conversation entry: a title, a text, and either an animated guider
 * prefab or a static NPC sprite, laid out by the entry's place mode. OnShow stores the
 * conversation id, optional format arguments and a close callback. UpdateUI then reads the config,
 * and SetUIMode positions the parts. The Next button closes the dialog, and OnClose then invokes
 * the stored callback.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

//引导界面
public class _D_NoviceBoot : Dialog
{
    private Text _textTitle;
    private Text _textContent;
    private Button _btnNext;
    private Transform _content;

    private Image _frame; //framebbit
    private Image _figure; //NPC
    private Sprite[] _cfgSprites; //引导NPC

    private GameObject[] _pfbGuiders;
    private GameObject _showGuideNpc;
    private bool _useAniFigure;

    private System.Action _onClose;
    /// <summary>
    /// Conversation id, looked up in the config on each UpdateUI.
    /// </summary>
    private int _id;

    //自定义引导NPC替换的两个变量
    private string[] _parms;

    protected override void InitRef()
    {
        _textTitle = UI.Get<Text>("Text_Title");
        _textContent = UI.Get<Text>("Text_Content");
        _btnNext = UI.Get<Button>("Btn_Next");
        _content = UI.Get<Transform>("Root_Content");
        _frame = UI.Get<Image>("Img_Frame");
        _figure = UI.Get<Image>("Img_Figure");
        _cfgSprites = new[] {
            AssetBundleLoader.Load<Sprite>("Image/img_278"),
            AssetBundleLoader.Load<Sprite>("Image/img_413")
        };
        _pfbGuiders = new[]{
            UI.Get<GameObject>("PFB_npc_guider")
        };
    }

    public override bool IsFullScreen()
    {
        return false;
    }

    public override bool NeedBlurBackground()
    {
        return false;
    }

    protected override void OnCreate()
    {
        _btnNext.onClick.AddListener(() =>
        {
            DialogManager.CloseDialog(this);
        });
    }

    public void OnShow(int id, System.Action onClose = null, string[] parms = null)
    {
        _id = id;
        _parms = parms;
        _onClose = onClose;
        UpdateUI();
    }

    protected override void OnClose()
    {
        if (_onClose != null)
        {
            _onClose();
        }
    }

    private void UpdateUI()
    {
        cfg_dialogue data = Cfg.Conversation.GetConversationData(_id);
        _textTitle.text = data.title;
        // An empty or null title hides the title text.
        _textTitle.gameObject.SetActive(!string.IsNullOrEmpty(data.title));

        //自定义字段替换需求，如引导hp数值
        if (_parms != null && _parms.Length == 2)
        {
            // The arguments are used only when exactly two are given. With one or three, the text
            // is shown as written, placeholders included.
            _textContent.text = string.Format(data.word, _parms[0], _parms[1]);
        }
        else
        {
            _textContent.text = data.word;
        }

        _useAniFigure = false;
        // The config icon is 1-based. Icon 1 matches the only guider prefab, at index 0, which is
        // shown with its children's render queue set to 3000; every other prefab is hidden.
        for (int i = 0; i < _pfbGuiders.Length; i++)
        {
            if (i == data.icon - 1)
            {
                _pfbGuiders[i].SetActive(true);
                _pfbGuiders[i].SetRenderQueueToChildren(3000);
                _showGuideNpc = _pfbGuiders[i];
                _useAniFigure = true;
            }
            else
            {
                _pfbGuiders[i].SetActive(false);
            }
        }
        // Without a matching prefab, the static image is used; e.g. icon 2 takes the second loaded
        // sprite.
        _figure.gameObject.SetActive(!_useAniFigure);
        if (!_useAniFigure)
        {
            _figure.sprite = GetFigureSprite(data.icon);
        }

        SetUIMode(data.place);
    }

    private void SetUIMode(int mode)
    {
        // These defaults serve modes 3 and 4, which keep index -8; modes 1 and 2 override both.
        // Any other mode leaves every position unchanged.
        int height = -272 - 16;
        int index = -8;
        switch (mode)
        {
            case 1:
            case 2:
                {
                    height = -321;
                    index = 0;
                    // Modes 1 and 2 place the content lower (y -90); modes 3 and 4 place it higher
                    // (y 300).
                    _content.localPosition = new Vector3(0, -90, 0);
                    break;
                }
            case 3:
            case 4:
                {
                    height = -288;
                    _content.localPosition = new Vector3(0, 300, 0);
                    break;
                }
        }
        switch (mode)
        {
            // Odd modes put the figure on the left and the text, button and frame on the right.
            // Even modes mirror every x position.
            case 1:
            case 3:
                {
                    _figure.gameObject.transform.localPosition = new Vector3(-230, -103 + 0, 0);

                    _textTitle.gameObject.transform.localPosition = new Vector3(137, _textTitle.gameObject.transform.localPosition.y,
                        0);

                    _textContent.gameObject.transform.localPosition = new Vector3(137,
                        _textContent.gameObject.transform.localPosition.y, 0);

                    _btnNext.gameObject.transform.localPosition = new Vector3(219, -272 - 16 - 22, 0);
                    _frame.gameObject.transform.localPosition = new Vector3(60, -196, 0);
                    if(_useAniFigure)
                        _showGuideNpc.transform.localPosition = new Vector3(-270 + index, height, 100);
                }
                break;
            case 2:
            case 4:
                {
                    _figure.gameObject.transform.localPosition = new Vector3(230, -103 + 0, 0);

                    _textTitle.gameObject.transform.localPosition = new Vector3(-137, _textTitle.gameObject.transform.localPosition.y,
                        0);
                    _textContent.gameObject.transform.localPosition = new Vector3(-137,
                        _textContent.gameObject.transform.localPosition.y, 0);
                    _btnNext.gameObject.transform.localPosition = new Vector3(-219, -272 - 16 - 22, 0);
                    _frame.gameObject.transform.localPosition = new Vector3(-60, -196, 0);
                    if (_useAniFigure)
                        _showGuideNpc.transform.localPosition = new Vector3(270 + index, height, 100);
                }
                break;
        }
    }

    /// <summary>
    /// 获取引导使用的NPC
    /// </summary>
    /// <param name="iconId"></param>
    /// <returns></returns>
    private Sprite GetFigureSprite(int iconId)
    {
        // Expects a 1-based id within the two loaded sprites.
        return _cfgSprites[iconId - 1];
    }
}
