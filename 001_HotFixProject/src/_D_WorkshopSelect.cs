/*
 * Lets the player pick a material tier and a blueprint of the matching quality, then starts
 * production in the material factory or fills a pre-booked slot. The tier is kept in _teamType,
 * which the four colour buttons set to 3 through 6. SetButtonImg and OnShow derive the blueprint
 * quality from the tier, load those blueprints from the bag, redraw up to six icon slots and
 * select the first. RefreshInfo recomputes time and cost and binds the produce button again. That
 * button sends _graph and _teamType to AddProduceTeam when _info is null, or to AddPreProduceTeam
 * for a booked slot. Item and resource events re-run OnShow or RefreshInfo, and the last tier
 * produced is saved per user in PlayerPrefs.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class _D_WorkshopSelect : Dialog
{

    private Button _btnProduce;
    private Text _txtColor;
    private Text _txtDrawing;
    private Text _txtTime;
    private Text _txtCry;
    private Text _txtMat;
    private Button[] _btnColors;
    private Button _btnLeft;
    private Button _btnRight;

    /// <summary>
    /// Pixel width of one colour card; each arrow press tweens the menu content by this amount.
    /// </summary>
    private int _cardWeight = 154;

    /// <summary>
    /// Blueprints of the current quality; their order decides which icon slot, from 0 to 5, shows
    /// each one.
    /// </summary>
    private List<P_ItemInBag> _graphBags = null;
    /// <summary>
    /// The blueprint sent with the produce request; SetButtonImg clears it when the bag has none of
    /// the current quality.
    /// </summary>
    private P_ItemInBag _graph;

    /// <summary>
    /// The chosen tier; it starts at 0, and the colour buttons set it to 3 through 6.
    /// </summary>
    private int _teamType;
    /// <summary>
    /// Index of the highlighted slot; SetChooseButton skips the state change when the same index is
    /// clicked again.
    /// </summary>
    private int _choosePos;
    private int _qua;
    private RectTransform _content;

    /// <summary>
    /// The pre-booked slot being filled, or null when a new production team should be started.
    /// </summary>
    private P_ProduceItem _info;

    private GameObject[] _imgSelects;
    private Image[] _imgIcons;
    private Text[] _txtCounts;
    private Button[] _btnSelect;
    private Button[] _btnCancel;
    /// <summary>
    /// Each slot's icon image is also fetched as a button, so tapping the icon selects the slot
    /// just like button B.
    /// </summary>
    private Button[] _btnImgCancel;

    /// <summary>
    /// B marks the chosen colour button and A the others; for the arrows, A is the enabled look and
    /// B the disabled one.
    /// </summary>
    private Sprite _imgBtnA;
    private Sprite _imgBtnB;
    private Sprite _imgLeftA;
    private Sprite _imgLeftB;
    private Sprite _imgRightA;
    private Sprite _imgRightB;

    protected override void InitRef()
    {
        _btnProduce = transform.Find<Button>("Main/Button");

        _txtColor = transform.Find<Text>("Main/Text/TextColor");
        _txtDrawing = transform.Find<Text>("Main/Text/TextDrawing");
        _txtTime = transform.Find<Text>("Main/Text/TextTime");
        _txtCry = transform.Find<Text>("Main/Text/TextCry");
        _txtMat = transform.Find<Text>("Main/Text/TextMat");

        _btnColors = new Button[]
        {
            transform.Find<Button>("Main/Menu/Scroll View/Viewport/Content/ButtonGreen"),
            transform.Find<Button>("Main/Menu/Scroll View/Viewport/Content/ButtonYellow"),
            transform.Find<Button>("Main/Menu/Scroll View/Viewport/Content/ButtonRed"),
            transform.Find<Button>("Main/Menu/Scroll View/Viewport/Content/ButtonPurple")
        };

        _btnLeft = transform.Find<Button>("Main/Menu/ButtonLeft");
        _btnRight = transform.Find<Button>("Main/Menu/ButtonRight");
        _content = transform.Find<RectTransform>("Main/Menu/Scroll View/Viewport/Content");

        _imgSelects = new GameObject[]
        {
            transform.Find("Main/Icon/01/ImageSelect").gameObject,
            transform.Find("Main/Icon/02/ImageSelect").gameObject,
            transform.Find("Main/Icon/03/ImageSelect").gameObject,
            transform.Find("Main/Icon/04/ImageSelect").gameObject,
            transform.Find("Main/Icon/05/ImageSelect").gameObject,
            transform.Find("Main/Icon/06/ImageSelect").gameObject
        };

        _imgIcons = new Image[]
        {
            transform.Find<Image>("Main/Icon/01/ImageIcon"),
            transform.Find<Image>("Main/Icon/02/ImageIcon"),
            transform.Find<Image>("Main/Icon/03/ImageIcon"),
            transform.Find<Image>("Main/Icon/04/ImageIcon"),
            transform.Find<Image>("Main/Icon/05/ImageIcon"),
            transform.Find<Image>("Main/Icon/06/ImageIcon")
        };

        _txtCounts = new Text[]
        {
            transform.Find<Text>("Main/Icon/01/Text"),
            transform.Find<Text>("Main/Icon/02/Text"),
            transform.Find<Text>("Main/Icon/03/Text"),
            transform.Find<Text>("Main/Icon/04/Text"),
            transform.Find<Text>("Main/Icon/05/Text"),
            transform.Find<Text>("Main/Icon/06/Text")
        };

        _btnSelect = new Button[]
        {
            transform.Find<Button>("Main/Icon/01/ButtonA"),
            transform.Find<Button>("Main/Icon/02/ButtonA"),
            transform.Find<Button>("Main/Icon/03/ButtonA"),
            transform.Find<Button>("Main/Icon/04/ButtonA"),
            transform.Find<Button>("Main/Icon/05/ButtonA"),
            transform.Find<Button>("Main/Icon/06/ButtonA")
        };

        _btnCancel = new Button[]
        {
            transform.Find<Button>("Main/Icon/01/ButtonB"),
            transform.Find<Button>("Main/Icon/02/ButtonB"),
            transform.Find<Button>("Main/Icon/03/ButtonB"),
            transform.Find<Button>("Main/Icon/04/ButtonB"),
            transform.Find<Button>("Main/Icon/05/ButtonB"),
            transform.Find<Button>("Main/Icon/06/ButtonB")
        };

        _btnImgCancel = new Button[]
        {
            transform.Find<Button>("Main/Icon/01/ImageIcon"),
            transform.Find<Button>("Main/Icon/02/ImageIcon"),
            transform.Find<Button>("Main/Icon/03/ImageIcon"),
            transform.Find<Button>("Main/Icon/04/ImageIcon"),
            transform.Find<Button>("Main/Icon/05/ImageIcon"),
            transform.Find<Button>("Main/Icon/06/ImageIcon")
        };

        _imgBtnA = AssetBundleLoader.Load<Sprite>("Image/btn_192");
        _imgBtnB = AssetBundleLoader.Load<Sprite>("Image/btn_193");
        _imgLeftA = AssetBundleLoader.Load<Sprite>("Button/btn_257");
        _imgLeftB = AssetBundleLoader.Load<Sprite>("Button/btn_258");
        _imgRightA = AssetBundleLoader.Load<Sprite>("Button/btn_255");
        _imgRightB = AssetBundleLoader.Load<Sprite>("Button/btn_256");
    }

    public override bool IsFullScreen()
    {
        return false;
    }

    protected override void OnCreate()
    {
        InitButton();
        // Item changes re-run OnShow with the stored slot, so the blueprint list and its counts
        // follow the bag.
        EventCenter.Instance.UpdatePlayerItem.AddListener(() =>
        {
            OnShow(_info);
        });
        // Resource changes only redraw the time, the costs and the produce binding.
        EventCenter.Instance.UpdateResInfo.AddListener(delegate (P_ResInfo info)
        {
            RefreshInfo();
        });
    }

    //info-预定点的信息
    public void OnShow(P_ProduceItem info)
    {
        _info = info;
        // The factory level sets how many colour buttons are visible; level 2 shows the first two,
        // and level 4 or higher shows all four.
        int barracks = Uinfo.Instance.Building.GetBuildingLv((int)BuildingType.MatFactory);

        for (int i = 0; i < _btnColors.Length; i++)
        {
            _btnColors[i].gameObject.SetActive(i < barracks);
        }
        // Only a tier below 3, such as the initial 0, is replaced by the tier config gives for the
        // level; a chosen tier survives later shows.
        if (_teamType < 3)
        {
            _teamType = Cfg.Mat.GetTeamTypeByNeedLv(barracks);
        }

		//update local level, for exam from playerprefs
		int lastPlayerProduceMatLevel = PlayerPrefs.GetInt(User.Uid + "produceMatLevel");
        if (lastPlayerProduceMatLevel >= 3)
        {
            _teamType = lastPlayerProduceMatLevel;
        }

        //得到新的qua
        _qua = Cfg.Mat.GetGraphQua(_teamType);
        _graphBags = Uinfo.Instance.Bag.GetAllKindsGraph(_qua);

        // SetButtonImg also runs RefreshInfo, which binds the produce button for the chosen tier.
        SetButtonImg();
        InitData();

        // Nothing is selected when no blueprints of this quality are in the bag.
        if (_graphBags.Count > 0)
        {
            SelectDefault();
        }
    }

    /// <summary>
    /// This must run after every tier or slot change so the shown costs and the bound request use
    /// the same tier.
    /// </summary>
    private void RefreshInfo()
    {
        var _matProduce = Uinfo.Instance.Produce.GetProduceTeam((int)BuildingType.MatFactory) as MatProduceInfo;

        _qua = Cfg.Mat.GetGraphQua(_teamType);
        int time = Cfg.Mat.GetMatProduceTime(_teamType);
        if (ActivityManager.Instance.IsActDuration(Act.FactorySpeedup))
        {
            // During the factory speed-up event the shown time is halved with integer division, so
            // 3601 seconds shows as 1800.
            time /= 2;
        }
        _txtTime.text = string.Format(Lang.Get("生产时间 {0}"), GLobal.TimeFormat(time, false, true));
        // needList holds what the player owns and list holds the cost, both ordered crystal first,
        // then metal.
        long[] needList = new long[] { Uinfo.Instance.Res.Info.num_crystal, Uinfo.Instance.Res.Info.num_metal };
        P_Item[] list = Cfg.Mat.GetProductNeed(_teamType);
        string srtW = Lang.Get("<Color=#FF0000FF>{0}</Color>/{1}");
        string str100 = Lang.Get("<Color=#00ff00ff>{0}</Color>/{1}");
        // The owned amount is red when the cost exceeds it and green otherwise; owning 500 against
        // a cost of 800 shows a red 500/800.
        _txtCry.text = string.Format(list[0].count > needList[0] ? srtW : str100, GLobal.NumFormat(needList[0]), GLobal.NumFormat(list[0].count));
        _txtMat.text = string.Format(list[1].count > needList[1] ? srtW : str100, GLobal.NumFormat(needList[1]), GLobal.NumFormat(list[1].count));

        _qua = Cfg.Mat.GetGraphQua(_teamType);
        // The product is one quality step above the blueprint it consumes: the header names _qua +
        // 1 and the blueprint line names _qua.
        _txtColor.text = string.Format(Lang.Get("{0}材料生产消耗："), Constans.MatColorName[_qua + 1]);
        _txtColor.color = _ColorConfig.GetQuaColor(_qua + 1);
        _txtDrawing.text = string.Format(Lang.Get("{0}图纸") + "x1", Constans.MatColorName[_qua]);
        _txtDrawing.color = _ColorConfig.GetQuaColor(_qua);

        // The handler captures the _matProduce fetched in this call, but reads _graph, _teamType
        // and _info when it is clicked.
        _btnProduce.onClick.SetListener(() =>
        {
            if (_info == null)
            {
                // A new team: on success the tier is saved, the workshop moves to its production
                // tab and this dialog closes.
                _matProduce.AddProduceTeam(_graph, _teamType, () =>
                {
                    PlayerPrefs.SetInt(User.Uid + "produceMatLevel", _teamType);
                    _D_Workshop dialog = DialogManager.GetInstanceOfDialog<_D_Workshop>();
                    if (dialog != null)
                    {
                        dialog.OnShow(1);
                    }
                    Close();
                });
            }
            else
            {
                // A booked slot: on success the tier is saved, the workshop's item tab is
                // refreshed and this dialog closes.
                _matProduce.AddPreProduceTeam(_graph, _teamType, _info.id, () =>
                {
                    PlayerPrefs.SetInt(User.Uid + "produceMatLevel", _teamType);
                    _D_Workshop dialog = DialogManager.GetInstanceOfDialog<_D_Workshop>();
                    if (dialog != null)
                    {
                        dialog._tab4.OnShow((int)BuildingType.MatFactory);
                    }
                    Close();
                });
            }
        });
    }

    private void InitButton()
    {
        // Each colour button sets a fixed tier from 3 to 6 and reloads everything through
        // SetButtonImg.
        _btnColors[0].onClick.SetListener(() =>
        {
            _teamType = 3;
            SetButtonImg();
        });
        _btnColors[1].onClick.SetListener(() =>
        {
            _teamType = 4;
            SetButtonImg();
        });
        _btnColors[2].onClick.SetListener(() =>
        {
            _teamType = 5;
            SetButtonImg();
        });
        _btnColors[3].onClick.SetListener(() =>
        {
            _teamType = 6;
            SetButtonImg();
        });
        // The level is read once, at creation; the arrows work only above level 3, and otherwise
        // they are disabled and show the B sprites.
        int barracks = Uinfo.Instance.Building.GetBuildingLv((int)BuildingType.MatFactory);
        if (barracks > 3)
        {
            _btnLeft.interactable = true;
            _btnRight.interactable = true;
            _btnLeft.gameObject.GetComponent<Image>().sprite = _imgLeftA;
            _btnRight.gameObject.GetComponent<Image>().sprite = _imgRightA;
            _btnLeft.onClick.SetListener(LeftArrowClick);
            _btnRight.onClick.SetListener(RightArrowClick);
        }
        else
        {
            _btnLeft.interactable = false;
            _btnRight.interactable = false;
            _btnLeft.gameObject.GetComponent<Image>().sprite = _imgLeftB;
            _btnRight.gameObject.GetComponent<Image>().sprite = _imgRightB;
        }
        // Button B and the icon of each slot both select that slot.
        _btnCancel[0].onClick.SetListener(() =>
        {
            SetChooseButton(0);
        });
        _btnCancel[1].onClick.SetListener(() =>
        {
            SetChooseButton(1);
        });
        _btnCancel[2].onClick.SetListener(() =>
        {
            SetChooseButton(2);
        });
        _btnCancel[3].onClick.SetListener(() =>
        {
            SetChooseButton(3);
        });
        _btnCancel[4].onClick.SetListener(() =>
        {
            SetChooseButton(4);
        });
        _btnCancel[5].onClick.SetListener(() =>
        {
            SetChooseButton(5);
        });
        _btnImgCancel[0].onClick.SetListener(() =>
        {
            SetChooseButton(0);
        });
        _btnImgCancel[1].onClick.SetListener(() =>
        {
            SetChooseButton(1);
        });
        _btnImgCancel[2].onClick.SetListener(() =>
        {
            SetChooseButton(2);
        });
        _btnImgCancel[3].onClick.SetListener(() =>
        {
            SetChooseButton(3);
        });
        _btnImgCancel[4].onClick.SetListener(() =>
        {
            SetChooseButton(4);
        });
        _btnImgCancel[5].onClick.SetListener(() =>
        {
            SetChooseButton(5);
        });
    }

    private void SetButtonImg()
    {
        for (int i = 0; i < _btnColors.Length; i++)
        {
            // The button index is the tier minus 3, so tier 5 highlights button 2.
            if (i == (_teamType - 3))
            {
                _btnColors[i].gameObject.GetComponent<Image>().sprite = _imgBtnB;
            }
            else
            {
                _btnColors[i].gameObject.GetComponent<Image>().sprite = _imgBtnA;
            }
        }
        _qua = Cfg.Mat.GetGraphQua(_teamType);
        _graphBags = Uinfo.Instance.Bag.GetAllKindsGraph(_qua);
        InitData();
        RefreshInfo();

        // When no blueprint of this quality is held, the selection is cleared so no blueprint of
        // another quality stays chosen.
        if (_graphBags.Count > 0)
        {
            SelectDefault();
        }
        else
        {
            _graph = null;
        }
    }

    private void SetChooseButton(int index)
    {
        if (_choosePos != index)
        {
            _graph = _graphBags[index];
            _choosePos = index;
            // Only slots that hold a blueprint are updated; the chosen one shows its marker and
            // button A, and the others show button B.
            for (int i = 0; i < _graphBags.Count; i++)
            {
                _imgSelects[i].SetActive(i == index);
                _btnSelect[i].gameObject.SetActive(i == index);
                _btnCancel[i].gameObject.SetActive(i != index);
            }
        }
        RefreshInfo();
    }

    private void InitData()
    {
        // All six slots are reset first: slots past the end of the list are hidden, and every
        // marker and button is hidden until a selection is made.
        for (int i = 0; i < 6; i++)
        {
            bool isShow = i < _graphBags.Count;
            _imgIcons[i].gameObject.SetActive(isShow);
            _txtCounts[i].gameObject.SetActive(isShow);
            _imgSelects[i].SetActive(false);
            _btnSelect[i].gameObject.SetActive(false);
            _btnCancel[i].gameObject.SetActive(false);
        }

        for (int i = 0; i < _graphBags.Count; i++)
        {
            _imgIcons[i].sprite = Cfg.Item.GetItemIcon(_graphBags[i].itemid);
            _txtCounts[i].text = "x" + _graphBags[i].count;
        }
    }

    /// <summary>
    /// The caller must make sure the list is not empty; slot 0 is marked and every other filled
    /// slot shows its B button.
    /// </summary>
    private void SelectDefault()
    {
        _imgSelects[0].SetActive(true);
        _btnSelect[0].gameObject.SetActive(true);
        _btnCancel[0].gameObject.SetActive(false);

        for (int i = 1; i < _graphBags.Count; i++)
        {
            _imgSelects[i].SetActive(false);
            _btnSelect[i].gameObject.SetActive(false);
            _btnCancel[i].gameObject.SetActive(true);
        }

        _choosePos = 0;
        _graph = _graphBags[_choosePos];
    }

    private void LeftArrowClick()
    {
        // For an x of -462 the content tweens to -308 over 0.3 seconds; any x above -308 sends it
        // to -154.
        int val = -_cardWeight;
        int moveX;
        if (-(_content.localPosition.x) - _cardWeight < -val)
        {
            moveX = val;
        }
        else
        {
            moveX = (int)_content.localPosition.x + _cardWeight;
        }
        _content.DOLocalMoveX(moveX, 0.3f);
    }

    private void RightArrowClick()
    {
        int zero = 0;
        int moveX;
        // Any x below 154, including every negative position, tweens the content to 0; otherwise
        // it moves left by one card width.
        if (((-_content.localPosition.x) + _cardWeight) > (-zero))
        {
            moveX = zero;
        }
        else
        {
            moveX = (int)_content.localPosition.x - _cardWeight;
        }
        _content.DOLocalMoveX(moveX, 0.3f);
    }
}
