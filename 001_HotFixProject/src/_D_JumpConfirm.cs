/*
 * Tells the player a resource or requirement is short and offers buttons that jump elsewhere to
 * obtain it. Four panels, Inf_01 to Inf_04, hold the layouts. Each handled case of the entry
 * points (OnShow by JumpType, DoRes, DoMonthCard, DoShipSection, DoGetNewShip) turns on one panel,
 * hides the rest and fills its text. Cancel, panel-3 close and the stamina purchase are bound once
 * in OnCreate. Buttons whose action varies are rebound with SetListener on each call, with the
 * shop button going through RefreshButton and the id to open the mall on. Some cases run the
 * stored callback immediately on showing rather than on a button press.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class _D_JumpConfirm : Dialog
{
    private GameObject _Inf1;
    private GameObject _Inf2;
    private GameObject _Inf3;
    private GameObject _Inf4;

    private Text _txtInfo1;
    private Button _btnGet;
    private Button _btnBuy;
    private Text _txtGet;
    private Text _txtInfo2;
    private Button _btnCancel;
    private Button _btnBuyTili;
    private Text _txtBuyTili;

    private Button _btn3;
    private Button _btn4;

    private Text _txtInfo3;
    private Text _txtInfo4;
    private Text _txtBtn4;
    private JumpType _type;
    /// <summary>
    /// Set only by OnShow. DoMonthCard runs whatever the most recent OnShow stored, which may be
    /// null.
    /// </summary>
    private Action _callback;

    protected override void InitRef()
    {
        _Inf1 = transform.Find("Inf_01").gameObject;
        _Inf2 = transform.Find("Inf_02").gameObject;
        _Inf3 = transform.Find("Inf_03").gameObject;
        _Inf4 = transform.Find("Inf_04").gameObject;

        _txtInfo1 = transform.Find<Text>("Inf_01/Text");
        // Panel 1 has two jump buttons: _btnGet for a case-specific "go get" action, labelled by
        // _txtGet, and _btnBuy for the mall.
        _btnGet = transform.Find<Button>("Inf_01/Buttons/Scroll View/Viewport/Content/Button");
        _btnBuy = transform.Find<Button>("Inf_01/Buttons/Scroll View/Viewport/Content/ButtonBuy");
        _txtGet = transform.Find<Text>("Inf_01/Buttons/Scroll View/Viewport/Content/Button/Text");

        _txtInfo2 = transform.Find<Text>("Inf_02/Text");
        _btnCancel = transform.Find<Button>("Inf_02/Buttons/Scroll View/Viewport/Content/Button");
        _btnBuyTili = transform.Find<Button>("Inf_02/Buttons/Scroll View/Viewport/Content/ButtonBuy");
        _txtBuyTili = transform.Find<Text>("Inf_02/Buttons/Scroll View/Viewport/Content/ButtonBuy/Text");

        _txtInfo3 = transform.Find<Text>("Inf_03/Text");
        _txtInfo4 = transform.Find<Text>("Inf_04/Text");
        _txtBtn4 = transform.Find<Text>("Inf_04/Button/Text");

        _btn3 = transform.Find<Button>("Inf_03/Button");
        _btn4 = transform.Find<Button>("Inf_04/Button");
    }

    public override bool IsFullScreen()
    {
        return false;
    }

    protected override void OnCreate()
    {
        // These AddListener bindings stay fixed for the dialog's life. Actions that change per
        // call are swapped in with SetListener by the show methods, which replaces rather than
        // stacks handlers.
        InitButton();
    }

	public override bool NeedBlurBackground(){
        return false;
    }

    private void InitButton()
    {
        _btnCancel.onClick.AddListener(Close);
        _btn3.onClick.AddListener(Close);
        // The gold cost is read again at click time. If the check fails, the dialog stays open and
        // nothing is bought. Otherwise the purchase is requested with no callback and the dialog
        // closes without waiting for a result.
        _btnBuyTili.onClick.AddListener(() =>
        {
            int needGold = Uinfo.Instance.Player.Info.u_tili_buy_need_gold;
            if (!new ItemGold(needGold).CheckWithFalseHandle(null))
            {
                return;
            }

            Uinfo.Instance.Player.BuyTili(null);
            Close();
        });
        // This is only the initial panel-4 action. Every panel-4 entry point replaces it with its
        // own handler.
        _btn4.onClick.SetListener(() =>
        {
            DialogManager.Show<_D_Pay>().OnShow(PayType.Res);
            Close();
        });
    }

    /// <summary>
    /// Each call replaces the previous shop handler, so the id from the latest call is the one the
    /// mall opens on. Soldier passes 301, and DoRes passes the ResType's integer value.
    /// </summary>
    private void RefreshButton(int itemId = 0)
    {
        _btnBuy.onClick.SetListener(() =>
        {
            // When the shop function is unlocked, the mall opens on its shop tab and any open
            // tech-center or command-center dialog is closed. Otherwise an alert is shown. This
            // dialog closes in both paths.
            if (Uinfo.Instance.Building.IsBuildingUnlock(_GameFunction_Enum.GE_Shop))
            {
                DialogManager.Show<_D_Mall>().OnShow(_D_Mall.Id_Shop, itemId);
                if (DialogManager.IsDialogShown("_D_TechCenter"))
                {
                    DialogManager.CloseDialog<_D_TechCenter>();
                }

                if (DialogManager.IsDialogShown("_D_CommandCenter"))
                {
                    DialogManager.CloseDialog<_D_CommandCenter>();
                }
            }
            else
            {
                Alert.Ok(Lang.Get("可在商城中购买此功能礼包开启，指挥中心5级解锁商城。"));
            }
            Close();
        });
    }

    public void OnShow(JumpType type, Action callback = null)
    {
        _type = type;
        this._callback = callback;
        switch (type)
        {
            case JumpType.AF:
                _Inf1.SetActive(false);
                // Compares today's stamina purchases with the daily maximum.
                int maxTimes = Uinfo.Instance.DailyAction.MaxTiliBuyCount;
                int times = Uinfo.Instance.Player.Info.u_tili_buy_count;
                // For example, with a maximum of 5 and 2 bought, panel 2 shows 3/5. With 5 bought,
                // panel 3 shows the limit message instead.
                if (times < maxTimes)
                {                    
                    _Inf2.SetActive(true);
                    _Inf3.SetActive(false);
                    _Inf4.SetActive(false);

                    int needGold = Uinfo.Instance.Player.Info.u_tili_buy_need_gold;
                    // A cost of zero or less selects the first-free wording. The purchase button
                    // itself reads the cost again when clicked.
                    if (needGold <= 0)
                    {
                        _txtInfo2.text = Lang.Get("指挥官，您的行动力不足！\n是否购买100行动力？");
                        _txtBuyTili.text = Lang.Get("首次免费购买");
                    }
                    else
                    {
                        _txtInfo2.text = string.Format(Lang.Get("指挥官，今日还可购买{0}/{1}次行动力"), maxTimes - times, maxTimes);
                        _txtInfo2.text += "\n";
                        _txtInfo2.text += string.Format
                        (
                            Lang.Get("是否<Color=#ffcc00ff>花费{0}氪晶</Color>购买<Color=#00ff33ff>100行动力</color>？"),
                            needGold
                        );
                        _txtBuyTili.text = Lang.Get("购买");
                    }
                }
                else
                {
                    _Inf2.SetActive(false);
                    _Inf3.SetActive(true);
                    _Inf4.SetActive(false);
                    _txtInfo3.text = Lang.Get("指挥官，您的行动力购买已到上限");
                }
                // The shop button is rebound with id 0 even though panel 1 is hidden in this case.
                RefreshButton();
                break;

            case JumpType.Exploit:
                _Inf1.SetActive(true);
                _Inf2.SetActive(false);
                _Inf3.SetActive(false);
                _Inf4.SetActive(false);

                _txtInfo1.text = Lang.Get("指挥官，您的功勋不足！\n商店可购买功勋");
                // _btnBuy's visibility is not set in this case, so it keeps whatever state an
                // earlier call left on it.
                _btnGet.gameObject.SetActive(true);
                _btnGet.onClick.SetListener(() =>
                {
                    DialogManager.Show<_D_Top_CountryBuild>().OnShow();
                    Close();
                });
                _txtGet.text = Lang.Get("前往建设");
                RefreshButton(18);
                // Runs as soon as the panel is filled, before the player presses anything.
                if (_callback != null)
                {
                    _callback();
                }
                break;

            case JumpType.ResRobot:
                _Inf1.SetActive(true);
                _Inf2.SetActive(false);
                _Inf3.SetActive(false);
                _Inf4.SetActive(false);

                cfg_vip_shop data = Cfg.VipShop.GetData(71);
                // The shop entry's condition must contain '|' followed by an integer. "x|5" yields
                // level 5, a missing '|' throws IndexOutOfRangeException, and non-numeric text
                // throws FormatException.
                int intimacy = int.Parse(data.condition.Split('|')[1]);
                _txtInfo1.text = string.Format(Lang.Get("商店亲密度达到Lv.{0}后有几率贩卖征收机器人礼包"), intimacy);
                _btnGet.gameObject.SetActive(false);
                RefreshButton(40017);
                break;

            case JumpType.TechRobot:
                _Inf1.SetActive(true);
                _Inf2.SetActive(false);
                _Inf3.SetActive(false);
                _Inf4.SetActive(false);

                cfg_vip_shop data1 = Cfg.VipShop.GetData(73);
                int intimacy1 = int.Parse(data1.condition.Split('|')[1]);
                _txtInfo1.text = string.Format(Lang.Get("商店亲密度达到Lv.{0}后有几率贩卖智能机器人礼包"), intimacy1);
                _btnGet.gameObject.SetActive(false);
                RefreshButton(40018);
                break;

            case JumpType.Soldier:
                _Inf1.SetActive(true);
                _Inf2.SetActive(false);
                _Inf3.SetActive(false);
                _Inf4.SetActive(false);

                // Both panel-1 buttons are shown here. Their listeners are set just below and by
                // RefreshButton.
                _btnBuy.gameObject.SetActive(true);
                _btnGet.gameObject.SetActive(true);
                _txtInfo1.text = Lang.Get("指挥官，您战舰的士兵不足！\n商店可以购买士兵");
                _txtGet.text = Lang.Get("前往招募");
                _btnGet.onClick.SetListener(() =>
                {
                    // A non-zero pos means a barracks-type factory exists. In that case all
                    // dialogs are closed, the World scene is switched to City if needed, and the
                    // camera moves to and highlights the barracks; otherwise an alert is shown.
                    // Close runs afterwards in both paths.
                    if (Uinfo.Instance.Produce.GetFreeRobotFactory().pos != 0)
                    {
                        DialogManager.CloseAllDialog();
                        if (_GameSceneManager.Instance.CurrentScene.Name == "World")
                        {
                            _GameSceneManager.Instance.SwitchScene("City");
                        }
                        _CityMoveHelper.Instance.MoveToTargetBuildingPos(Get2DMapPosKey.Barrack);
                        _BuildingManager.Instance.ShowClickableEffect(Get2DMapPosKey.Barrack);
                    }
                    else
                    {
                        Alert.Ok(Lang.Get("请指挥官先建造兵营以招募士兵。"));
                    }
                    Close();
                });
                RefreshButton(301);
                if (_callback != null)
                {
                    _callback();
                }
                break;

            case JumpType.Kr:
                _Inf1.SetActive(false);
                _Inf2.SetActive(false);
                _Inf3.SetActive(false);
                _Inf4.SetActive(true);

                _txtInfo4.text = Lang.Get("指挥官，您的氪晶不足!\n是否前往充值");
                _txtBtn4.text = Lang.Get("前往充值");
                // The same action as the default panel-4 binding, set again because another case
                // may have replaced it.
                _btn4.onClick.SetListener(() =>
                {
                    DialogManager.Show<_D_Pay>().OnShow(PayType.Res);
                    Close();
                });
                break;

            case JumpType.Bodao:
                _Inf1.SetActive(false);
                _Inf2.SetActive(false);
                _Inf3.SetActive(false);
                _Inf4.SetActive(true);

                _txtInfo4.text = Lang.Get("指挥官，您的波导不足!\n是否前往购买");
                _txtBtn4.text = Lang.Get("前往购买");
                // Opens the radar shop with argument 1 and closes any open radar-purchase dialog
                // before closing this one.
                _btn4.onClick.SetListener(() =>
                {
                    DialogManager.Show<_D_RadarShop>().OnShow(1);
                    if (DialogManager.IsDialogShown("_D_BuyRadar"))
                    {
                        DialogManager.CloseDialog<_D_BuyRadar>();
                    }

                    Close();
                });
                break;

            case JumpType.Line:
                _Inf1.SetActive(false);
                _Inf2.SetActive(false);
                _Inf3.SetActive(false);
                _Inf4.SetActive(true);

                _txtInfo4.text = Lang.Get("指挥官，强化雷达需要天线\n您的天线不足，是否前往拆解");
                _txtBtn4.text = Lang.Get("前往拆解");
                // Closes both the radar-purchase and radar-reform dialogs if either is shown, so
                // the resolve dialog is left in front.
                _btn4.onClick.SetListener(() =>
                {
                    DialogManager.Show<_D_RadarResolve>().OnShow();
                    if (DialogManager.IsDialogShown("_D_BuyRadar"))
                    {
                        DialogManager.CloseDialog<_D_BuyRadar>();
                    }

                    if (DialogManager.IsDialogShown("_D_RadarReform"))
                    {
                        DialogManager.CloseDialog<_D_RadarReform>();
                    }

                    Close();
                });
                break;
        }
    }

    /// <summary>
    /// Panel 1 names the short resource via GameText. The mall button is always shown and bound to
    /// the resource's id. The collect button appears only while free tax collections remain, and it
    /// opens the command center with argument 1.
    /// </summary>
    public void DoRes(ResType type)
    {
        _Inf1.SetActive(true);
        _Inf2.SetActive(false);
        _Inf3.SetActive(false);
        _Inf4.SetActive(false);

        _txtInfo1.text = string.Format(Lang.Get("指挥官，您的{0}不足！\n是否通过下面途径前往获取？"), GameText.GetResName(type));

        _btnBuy.gameObject.SetActive(true);
        RefreshButton((int)type);
        // A free_count of zero hides _btnGet, so no stale handler from another case can be
        // pressed.
        if (Uinfo.Instance.Res.TaxInfo.free_count > 0)
        {
            _btnGet.gameObject.SetActive(true);
            _txtGet.text = Lang.Get("前往征收");
            _btnGet.onClick.SetListener(() =>
            {
                DialogManager.Show<_D_CommandCenter>().OnShow(1);
                Close();
            });
        }
        else
        {
            _btnGet.gameObject.SetActive(false);
        }
    }

    public void DoMonthCard()
    {
        _Inf1.SetActive(false);
        _Inf2.SetActive(false);
        _Inf3.SetActive(false);
        _Inf4.SetActive(true);
        _txtInfo4.text = Lang.Get("3星通关叛军或充值月卡开启扫荡功能");
        _txtBtn4.text = Lang.Get("充值月卡");
        // Closes before opening the pay dialog, which is the reverse of the order used in the Kr
        // case.
        _btn4.onClick.SetListener(() =>
        {
            Close();
            DialogManager.Show<_D_Pay>().OnShow(PayType.MonthCard);
        });
        if (_callback != null)
        {
            _callback();
        }
    }

    /// <summary>
    /// needCount is both the gold figure shown in the text and the amount passed to BuyShipSection.
    /// The click closes the dialog first, then requests the purchase with no callback.
    /// </summary>
    public void DoShipSection(int needCount)
    {
        _Inf1.SetActive(false);
        _Inf2.SetActive(false);
        _Inf3.SetActive(false);
        _Inf4.SetActive(true);
        _txtInfo4.text = string.Format(Lang.Get("机体组件不足\n是否花费{0}氪晶进行购买？"), needCount);
        _txtBtn4.text = Lang.Get("立即购买");
        _btn4.onClick.SetListener(() =>
        {
            Close();
            Uinfo.Instance.Stage.BuyShipSection(needCount, null);
        });
    }

    /// <summary>
    /// Uses panel 3, whose only button was bound in OnCreate to close the dialog.
    /// </summary>
    public void DoGetNewShip(int shipId)
    {
        _Inf1.SetActive(false);
        _Inf2.SetActive(false);
        _Inf3.SetActive(true);
        _Inf4.SetActive(false);
        // The quality colour text from _ColorConfig is placed inside the rich-text colour tag that
        // surrounds the ship name.
        string colorText = _ColorConfig.GetQuaColorText(Cfg.Ship.GetShipQua(shipId));
        string shipName = Cfg.Ship.GetShipName(shipId);
        _txtInfo3.text = string.Format(Lang.Get("恭喜指挥官获得<color={0}>{1}</color>！\n您可前往<color=#00CCFFFF>舰队</color>设置战舰上阵，未上阵战舰停泊于<color=#00CCFFFF>军港</color>"), colorText, shipName);
    }
}
