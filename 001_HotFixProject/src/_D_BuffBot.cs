/*
 * Shows a popup for two timed talent robots, a resource robot on the Main_01 panel and a
 * tech-research robot on the Main_02 panel, each with up to three cards: the running robot, a
 * level that can be started, and the next locked level. OnShow picks the panel from info.talent.
 * It then picks one of three layouts from whether info.end_ts is still ahead of the server time
 * and how the running level compares with the level of the record from Cfg.Talent's max lookup. A
 * per-second handler registered in OnCreate redraws the countdowns and, once a displayed robot's
 * end time passes, asks Uinfo.Instance.Talent to refresh and feeds the new info back into OnShow.
 * Starting a robot, free or for gold, goes through EmployTalent; its callback refreshes the second
 * tab of the matching center dialog if it is open and closes this popup.
 */
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Fields without a T suffix belong to the Main_01 panel and those with a T suffix to the matching
/// elements of Main_02. InitRef fills both sets once, and OnShow leaves only one panel active.
/// </summary>
public class _D_BuffBot : Dialog
{
    GameObject _main1;
    GameObject _main2;

    /// <summary>
    /// Per-state card toggles: _01 holds a running robot, _01Free takes its place when none is
    /// running, and _03 previews the next locked level.
    /// </summary>
    GameObject _01;
    GameObject _01Free;
    GameObject _03;

    Image _imgIconQua1;
    Text _txtName1;
    Text _txtInc1;
    Text _txtTime1;

    Image _imgIconQua2;
    Text _txtName2;
    Text _txtInc2;
    Text _txtTime2;

    /// <summary>
    /// After OnShow at most one of these two is visible. The use button starts a level for free and
    /// the buy button opens a gold confirmation; each gets a new listener on every OnShow that
    /// shows it.
    /// </summary>
    Button _btnUse2;
    Button _btnBuy2;

    Image _imgIconQua3;
    Text _txtName3;
    Text _txtInc3;
    Text _txtTime3;

    Button _btnClose;




    GameObject _01T;
    GameObject _01FreeT;
    GameObject _03T;

    Image _imgIconQua1T;
    Text _txtName1T;
    Text _txtInc1T;
    Text _txtTime1T;

    Image _imgIconQua2T;
    Text _txtName2T;
    Text _txtInc2T;
    Text _txtTime2T;

    Button _btnUse2T;
    Button _btnBuy2T;

    Image _imgIconQua3T;
    Text _txtName3T;
    Text _txtInc3T;
    Text _txtTime3T;

    Button _btnCloseT;
    /// <summary>
    /// Resolves every element by path under this transform, so the paths fix the prefab layout. A
    /// renamed or moved child makes transform.Find return null, and the .gameObject access on that
    /// result then throws.
    /// </summary>
    protected override void InitRef()
    {
        _main1 = transform.Find("Main_01").gameObject;
        _main2 = transform.Find("Main_02").gameObject;

        _01 = transform.Find("Main_01/01").gameObject;
        _01Free = transform.Find("Main_01/01_Free").gameObject;
        _03 = transform.Find("Main_01/03").gameObject;

        _imgIconQua1 = transform.Find<Image>("Main_01/01/Icon/ImageIcon");
        _txtName1 = transform.Find<Text>("Main_01/01/TextName");
        _txtInc1 = transform.Find<Text>("Main_01/01/TextIncrease");
        _txtTime1 = transform.Find<Text>("Main_01/01/TextLeftTime");

        _imgIconQua2 = transform.Find<Image>("Main_01/02/Icon/ImageIcon");
        _txtName2 = transform.Find<Text>("Main_01/02/TextName");
        _txtInc2 = transform.Find<Text>("Main_01/02/TextIncrease");
        _txtTime2 = transform.Find<Text>("Main_01/02/TextLeftTime");

        _btnUse2 = transform.Find<Button>("Main_01/02/Button_01");
        _btnBuy2 = transform.Find<Button>("Main_01/02/Button_02");

        _imgIconQua3 = transform.Find<Image>("Main_01/03/Icon/ImageIcon");
        _txtName3 = transform.Find<Text>("Main_01/03/TextName");
        _txtInc3 = transform.Find<Text>("Main_01/03/TextIncrease");
        _txtTime3 = transform.Find<Text>("Main_01/03/TextLeftTime");


        // Each panel has its own close button, and OnCreate wires both of them to Close.
        _btnClose = transform.Find<Button>("Main_01/Button");



        _01T = transform.Find("Main_02/01").gameObject;
        _01FreeT = transform.Find("Main_02/01_Free").gameObject;
        _03T = transform.Find("Main_02/03").gameObject;

        _imgIconQua1T = transform.Find<Image>("Main_02/01/Icon/ImageIcon");
        _txtName1T = transform.Find<Text>("Main_02/01/TextName");
        _txtInc1T = transform.Find<Text>("Main_02/01/TextIncrease");
        _txtTime1T = transform.Find<Text>("Main_02/01/TextLeftTime");

        _imgIconQua2T = transform.Find<Image>("Main_02/02/Icon/ImageIcon");
        _txtName2T = transform.Find<Text>("Main_02/02/TextName");
        _txtInc2T = transform.Find<Text>("Main_02/02/TextIncrease");
        _txtTime2T = transform.Find<Text>("Main_02/02/TextLeftTime");

        _btnUse2T = transform.Find<Button>("Main_02/02/Button_01");
        _btnBuy2T = transform.Find<Button>("Main_02/02/Button_02");

        _imgIconQua3T = transform.Find<Image>("Main_02/03/Icon/ImageIcon");
        _txtName3T = transform.Find<Text>("Main_02/03/TextName");
        _txtInc3T = transform.Find<Text>("Main_02/03/TextIncrease");
        _txtTime3T = transform.Find<Text>("Main_02/03/TextLeftTime");


        _btnCloseT = transform.Find<Button>("Main_02/Button");



    }

    public override bool IsFullScreen()
    {
        return false;
    }
    /// <summary>
    /// Uses the references InitRef filled, so InitRef must run first. On every tick the handler
    /// checks both the resource and the tech timers, whichever panel is showing.
    /// </summary>
    protected override void OnCreate()
    {
        _btnClose.onClick.AddListener(Close);
        _btnCloseT.onClick.AddListener(Close);
        TimeManager.Instance.TimePassSecond += (ts) =>
            {

                // The branch runs when the stored end time has passed and a running robot was
                // displayed. It reloads talent data and redraws from GetResInfo. The flag is
                // cleared only inside the callback, so it stays set until that refresh returns.
                if (_lastTime - TimeManager.ServerTimestamp < 0 && _needRef)
                {
                    Uinfo.Instance.Talent.RefreshInfo(() =>
                    {
                        P_TalentInfo info = Uinfo.Instance.Talent.GetResInfo();
                        OnShow(info);
                        _needRef = false;
                    });
                }
                // Written on every tick, even while card 01 is hidden or _lastTime is still 0. For
                // example, _lastTime 1000 with ServerTimestamp 940 passes 60 to TimeFormat; after
                // expiry the difference goes negative.
                _txtTime1.text = Lang.Get("剩余时间") + " " + GLobal.TimeFormat((float)(_lastTime - TimeManager.ServerTimestamp));



                // Tech counterpart of the check above. It redraws from GetTechInfo and clears
                // _needRefT.
                if (_lastTimeT - TimeManager.ServerTimestamp < 0 && _needRefT)
                {
                    Uinfo.Instance.Talent.RefreshInfo(() =>
                    {
                        P_TalentInfo info = Uinfo.Instance.Talent.GetTechInfo();
                        OnShow(info);
                        _needRefT = false;
                    });
                }
                _txtTime1T.text = Lang.Get("剩余时间") + " " + GLobal.TimeFormat((float)(_lastTimeT - TimeManager.ServerTimestamp));


            };
    }

    /// <summary>
    /// End timestamps of the displayed running resource and tech robots. OnShow's running-robot
    /// layouts set them and the tick handler reads them; each is 0 until first set.
    /// </summary>
    long _lastTime = 0;
    long _lastTimeT = 0;
    /// <summary>
    /// Set only by the layouts that show a running robot, so an expiry triggers a refresh only for
    /// a robot that was displayed as running.
    /// </summary>
    bool _needRef;
    bool _needRefT;
    /// <summary>
    /// Each call rebuilds one panel from scratch: it toggles cards, fills texts, colours and icons,
    /// and rebinds the button listeners. It is safe to call again from the tick handler after a
    /// refresh.
    /// </summary>
    public void OnShow(P_TalentInfo info)
    {
        if (info.talent == 1)
        {//天赋1 资源
            _main1.SetActive(true);
            _main2.SetActive(false);


            var dataR = Cfg.Talent;
            // maxRes is the record GetMaxResRobInfo returns. Its level is compared with the
            // running level, and maxRes.id + 1 is read as the record of the following level
            // throughout.
            var maxRes = dataR.GetMaxResRobInfo();


            // No running robot, which includes an end_ts of 0 or in the past. 01_Free replaces
            // card 01, card 2 offers the maxRes level, and card 3 previews maxRes.id + 1 with its
            // building requirement.
            if (info.end_ts - TimeManager.ServerTimestamp <= 0)
            {//最高等级 免费体验 3 解锁 01_Free
                _01.SetActive(false);
                _01Free.SetActive(true);
                _03.SetActive(true);

                var cur = dataR.GetData(maxRes.id);
                var next = dataR.GetData(maxRes.id + 1);
                _txtName2.text = Lang.Get("Lv.") + cur.level + " " + Lang.Get("征收机器人");
                _txtName2.color = _ColorConfig.GetQuaColor(cur.qua);
                // Dividing buff by 100f turns it into the shown percent, so a buff of 1250
                // displays 12.5.
                _txtInc2.text = string.Format(Lang.Get("资源产量增加{0}%"), cur.buff / 100f);
                _imgIconQua2.sprite = SpriteConfig.GetQuaIcon(cur.qua);


                _txtName3.text = Lang.Get("Lv.") + next.level + " " + Lang.Get("征收机器人");
                _txtName3.color = _ColorConfig.GetQuaColor(next.qua);
                _txtInc3.text = string.Format(Lang.Get("资源产量增加{0}%"), next.buff / 100f);
                _imgIconQua3.sprite = SpriteConfig.GetQuaIcon(next.qua);
                // Card 3's requirement text: the level comes from next.building_level and the
                // building name from Cfg.Building by the id given here.
                _txtTime3.text = Lang.Get("Lv.") + next.building_level + " " + Cfg.Building.GetBuildingName(10) + " " + Lang.Get("免费体验");

                // HasFreeTime for the maxRes id decides between a free start on the use button and
                // a gold purchase on the buy button.
                if (Uinfo.Instance.Talent.HasFreeTime(Const.TalentQuaType.RES, maxRes.id))
                {
					_txtTime2.text = Lang.Get ("可免费启用");
                    _btnUse2.gameObject.SetActive(true);
                _btnUse2.SetListener(() =>
                {
                    // Employs cur, which here is the maxRes record. The callback refreshes
                    // _D_CommandCenter's second tab only when that dialog is shown, then closes
                    // this popup.
                    Uinfo.Instance.Talent.EmployTalent(cur.id, () =>
                        {
                            if (DialogManager.IsDialogShown("_D_CommandCenter"))
                            {

                                var d = DialogManager.GetInstanceOfDialog<_D_CommandCenter>();
                                d._tab2.OnShow();
                            }
                            Close();
                        });

                });
                    _btnBuy2.gameObject.SetActive(false);

                }
                else
                {
					_txtTime2.text = Lang.Get ("可雇佣");
                    _btnUse2.gameObject.SetActive(false);
                    _btnBuy2.gameObject.SetActive(true);
                _btnBuy2.SetListener(() =>
                {
                    // The confirmation names cur.need_gold as the cost. Nothing is spent until the
                    // yes callback runs.
                    var dialog = Alert.YesNo(string.Format(Lang.Get("是否花费{0}氪晶雇佣征收机器人？"), cur.need_gold));
                    dialog.SetYesCallback(() =>
                        {
                            // The gold check runs before the employ request. The local balance is
                            // reduced only inside EmployTalent's callback, and by exactly the
                            // amount that was checked.
                            if (new ItemGold(cur.need_gold).CheckWithFalseHandle())
                            {

                                Uinfo.Instance.Talent.EmployTalent(cur.id, () =>
                                {
                                    Uinfo.Instance.Player.AddGold(-cur.need_gold);
                                    if (DialogManager.IsDialogShown("_D_CommandCenter"))
                                    {
                                        var d = DialogManager.GetInstanceOfDialog<_D_CommandCenter>();
                                        d._tab2.OnShow();
                                    }
                                    Close();
                                });
                            }
                            // The confirmation closes whether or not the gold check passed,
                            // without waiting for EmployTalent's callback.
                            dialog.Close();

                        });

                });

                }



            }
            else if (info.end_ts - TimeManager.ServerTimestamp > 0 && dataR.GetData(info.id).level == maxRes.level)
            {//体验 ，01
                // Arms the tick handler so that this robot's expiry triggers one refresh.
                _needRef = true;

                _01.SetActive(true);
                _01Free.SetActive(false);
                _03.SetActive(false);

                var cur = dataR.GetData(info.id);
                var next = dataR.GetData(info.id + 1);
                _txtName1.text = Lang.Get("Lv.") + cur.level + " " + Lang.Get("征收机器人");
                _txtName1.color = _ColorConfig.GetQuaColor( cur.qua);
                _txtInc1.text = string.Format(Lang.Get("资源产量增加{0}%"), cur.buff / 100f);
                _imgIconQua1.sprite = SpriteConfig.GetQuaIcon(cur.qua);
                // Stored so the tick handler can keep this countdown current and detect expiry.
                _lastTime = info.end_ts;
                _txtTime1.text = Lang.Get("剩余时间") + " " + GLobal.TimeFormat((float)(info.end_ts - TimeManager.ServerTimestamp));

                _txtName2.text = Lang.Get("Lv.") + next.level + " " + Lang.Get("征收机器人");
                _txtName2.color = _ColorConfig.GetQuaColor(next.qua);
                _txtInc2.text = string.Format(Lang.Get("资源产量增加{0}%"), next.buff / 100f);
                _imgIconQua2.sprite = SpriteConfig.GetQuaIcon(next.qua);
                _txtTime2.text = string.Format(Lang.Get("指挥中心 {0} 级可免费体验"), next.building_level);


                _btnUse2.gameObject.SetActive(false);
                _btnBuy2.gameObject.SetActive(false);

            }
            else if (info.end_ts - TimeManager.ServerTimestamp > 0 && dataR.GetData(info.id).level < maxRes.level)
            {
                _needRef = true;


                _01.SetActive(true);
                _01Free.SetActive(false);
                _03.SetActive(true);

                var cur = dataR.GetData(info.id);//当前等级
                var dataU = dataR.GetData(maxRes.id);//最高等级
                var next = dataR.GetData(maxRes.id + 1);//展示待解锁
                _txtName1.text = Lang.Get("Lv.") + cur.level + " " + Lang.Get("征收机器人");
                _txtName1.color = _ColorConfig.GetQuaColor(cur.qua);
                _txtInc1.text = string.Format(Lang.Get("资源产量增加{0}%"), cur.buff / 100f);
                _imgIconQua1.sprite = SpriteConfig.GetQuaIcon(cur.qua);
                _lastTime = info.end_ts;
                _txtTime1.text = Lang.Get("剩余时间") + " " + GLobal.TimeFormat((float)(_lastTime - TimeManager.ServerTimestamp));


                _txtName2.text = Lang.Get("Lv.") + dataU.level + " " + Lang.Get("征收机器人");
                _txtName2.color = _ColorConfig.GetQuaColor(dataU.qua);
                _txtInc2.text = string.Format(Lang.Get("资源产量增加{0}%"), dataU.buff / 100f);
                _imgIconQua2.sprite = SpriteConfig.GetQuaIcon(dataU.qua);

				_txtTime2.text = Lang.Get ("可免费启用");
                _btnUse2.gameObject.SetActive(true);
                // This path employs dataU.id, the maxRes level, not the running cur level. It is
                // offered only as a free start, with no HasFreeTime check.
                _btnUse2.SetListener(() =>
                {
                    Uinfo.Instance.Talent.EmployTalent(dataU.id, () =>
                        {
                            if (DialogManager.IsDialogShown("_D_CommandCenter"))
                            {
                                var d = DialogManager.GetInstanceOfDialog<_D_CommandCenter>();

                                d._tab2.OnShow();
                            }
                            Close();
                        });

                });

                _btnBuy2.gameObject.SetActive(false);

                _txtName3.text = Lang.Get("Lv.") + next.level + " " + Lang.Get("征收机器人");
                _txtName3.color = _ColorConfig.GetQuaColor(next.qua);
                _txtInc3.text = string.Format(Lang.Get("资源产量增加{0}%"), next.buff / 100f);
                _imgIconQua3.sprite = SpriteConfig.GetQuaIcon(next.qua);
                _txtTime3.text = string.Format(Lang.Get("指挥中心 {0} 级可免费体验"), next.building_level);


            }




        }
        else
        {//天赋 2 研究
            _main1.SetActive(false);
            _main2.SetActive(true);


            var dataR = Cfg.Talent;
            var maxRes = dataR.GetMaxTechRobInfo();


            if (info.end_ts - TimeManager.ServerTimestamp <= 0)
            {//最高等级 免费体验 3 解锁 01_Free
                _01T.SetActive(false);
                _01FreeT.SetActive(true);
                _03T.SetActive(true);

                var cur = dataR.GetData(maxRes.id);
                var next = dataR.GetData(maxRes.id + 1);
                _txtName2T.text = Lang.Get("Lv.") + cur.level + " " + Lang.Get("智能机器人");
                _txtName2T.color = _ColorConfig.GetQuaColor(cur.qua);
                // The divisions treat buff as seconds. A whole number of hours uses the short
                // text, so 7200 reads as 2 hours. Otherwise hours and leftover minutes are shown;
                // with integer buffs, 5400 gives 1 hour and 30 minutes and any leftover seconds
                // are dropped.
                if (cur.buff % 3600 == 0)
                {
                    _txtInc2T.text = string.Format(Lang.Get("科技研究进度加快{0}小时"), cur.buff / 3600);
                }
                else
                {
                    _txtInc2T.text = string.Format(Lang.Get("科技研究进度加快{0}小时{1}分钟"), cur.buff / 3600, cur.buff % 3600 / 60);
                }

                _imgIconQua2T.sprite = SpriteConfig.GetQuaIcon(cur.qua);


                _txtName3T.text = Lang.Get("Lv.") + next.level + " " + Lang.Get("智能机器人");
                _txtName3T.color = _ColorConfig.GetQuaColor(next.qua);

                if (next.buff % 3600 == 0)
                {
                    _txtInc3T.text = string.Format(Lang.Get("科技研究进度加快{0}小时"), next.buff / 3600);
                }
                else
                {
                    _txtInc3T.text = string.Format(Lang.Get("科技研究进度加快{0}小时{1}分钟"), next.buff / 3600, next.buff % 3600 / 60);
                }
                _imgIconQua3T.sprite = SpriteConfig.GetQuaIcon(next.qua);
                // Same requirement text as the resource card 3, but the building name is looked up
                // by a different id.
                _txtTime3T.text = Lang.Get("Lv.") + next.building_level + " " + Cfg.Building.GetBuildingName(6) + " " + Lang.Get("免费体验");

                // Free start or gold purchase for the tech maxRes level, chosen by HasFreeTime
                // with the tech talent type.
                if (Uinfo.Instance.Talent.HasFreeTime(Const.TalentQuaType.TECH, maxRes.id))
                {
					_txtTime2T.text = Lang.Get ("可免费启用");
                    _btnUse2T.gameObject.SetActive(true);
                    _btnUse2T.SetListener(() =>
                    {
                        Uinfo.Instance.Talent.EmployTalent(cur.id, () =>
                            {
                                // Tech starts refresh _D_TechCenter's second tab, not the command
                                // center's.
                                if (DialogManager.IsDialogShown("_D_TechCenter"))
                                {

                                    var d = DialogManager.GetInstanceOfDialog<_D_TechCenter>();
                                    d._tab2.OnShow();
                                }
                                Close();
                            });

                    });
                    _btnBuy2T.gameObject.SetActive(false);

                }
                else
                {
					_txtTime2T.text = Lang.Get ("可雇佣");
                    _btnUse2T.gameObject.SetActive(false);
                    _btnBuy2T.gameObject.SetActive(true);
                    _btnBuy2T.SetListener(() =>
                    {
                        var dialog = Alert.YesNo(string.Format(Lang.Get("是否花费{0}氪晶雇佣智能机器人？"), cur.need_gold));
                        dialog.SetYesCallback(() =>
                        {
                            // Same check-then-deduct order as the resource purchase. Gold is
                            // subtracted only in EmployTalent's callback.
                            if (new ItemGold(cur.need_gold).CheckWithFalseHandle())
                            {

                                Uinfo.Instance.Talent.EmployTalent(cur.id, () =>
                                {
                                    Uinfo.Instance.Player.AddGold(-cur.need_gold);
                                    if (DialogManager.IsDialogShown("_D_TechCenter"))
                                    {
                                        var d = DialogManager.GetInstanceOfDialog<_D_TechCenter>();
                                        d._tab2.OnShow();
                                    }
                                    Close();
                                });
                            }
                            dialog.Close();

                        });

                    });





                }

            }
            else if (info.end_ts - TimeManager.ServerTimestamp > 0 && dataR.GetData(info.id).level == maxRes.level)
            {//体验 ，01
                _needRefT = true;
                _01T.SetActive(true);
                _01FreeT.SetActive(false);
                _03T.SetActive(false);

                var cur = dataR.GetData(info.id);
                var next = dataR.GetData(info.id + 1);
                _txtName1T.text = Lang.Get("Lv.") + cur.level + " " + Lang.Get("智能机器人");
                _txtName1T.color = _ColorConfig.GetQuaColor(cur.qua);

                if (cur.buff % 3600 == 0)
                {
                    _txtInc1T.text = string.Format(Lang.Get("科技研究进度加快{0}小时"), cur.buff / 3600);
                }
                else
                {
                    _txtInc1T.text = string.Format(Lang.Get("科技研究进度加快{0}小时{1}分钟"), cur.buff / 3600, cur.buff % 3600 / 60);
                }

                _imgIconQua1T.sprite = SpriteConfig.GetQuaIcon(cur.qua);
                // Read by the tick handler for the tech countdown and for its expiry refresh.
                _lastTimeT = info.end_ts;
                _txtTime1T.text = Lang.Get("剩余时间") + " " + GLobal.TimeFormat((float)(_lastTimeT - TimeManager.ServerTimestamp));

                _txtName2T.text = Lang.Get("Lv.") + next.level + " " + Lang.Get("智能机器人");
                _txtName2T.color = _ColorConfig.GetQuaColor(next.qua);
                if (next.buff % 3600 == 0)
                {
                    _txtInc2T.text = string.Format(Lang.Get("科技研究进度加快{0}小时"), next.buff / 3600);
                }
                else
                {
                    _txtInc2T.text = string.Format(Lang.Get("科技研究进度加快{0}小时{1}分钟"), next.buff / 3600, next.buff % 3600 / 60);
                }
                _imgIconQua2T.sprite = SpriteConfig.GetQuaIcon(next.qua);
                _txtTime2T.text = string.Format(Lang.Get("科研中心 {0} 级可免费体验"), next.building_level);


                _btnUse2T.gameObject.SetActive(false);
                _btnBuy2T.gameObject.SetActive(false);

            }
            else if (info.end_ts - TimeManager.ServerTimestamp > 0 && dataR.GetData(info.id).level < maxRes.level)
            {
                _needRefT = true;
                _01T.SetActive(true);
                _01FreeT.SetActive(false);
                _03T.SetActive(true);

                var cur = dataR.GetData(info.id);//当前等级
                var dataU = dataR.GetData(maxRes.id);//最高等级
                var next = dataR.GetData(maxRes.id + 1);//展示待解锁
                _txtName1T.text = Lang.Get("Lv.") + cur.level + " " + Lang.Get("智能机器人");
                _txtName1T.color = _ColorConfig.GetQuaColor(cur.qua);
                if (cur.buff % 3600 == 0)
                {
                    _txtInc1T.text = string.Format(Lang.Get("科技研究进度加快{0}小时"), cur.buff / 3600);
                }
                else
                {
                    _txtInc1T.text = string.Format(Lang.Get("科技研究进度加快{0}小时{1}分钟"), cur.buff / 3600, cur.buff % 3600 / 60);
                }
                _imgIconQua1T.sprite = SpriteConfig.GetQuaIcon(cur.qua);
                _lastTimeT = info.end_ts;
                _txtTime1T.text = Lang.Get("剩余时间") + " " + GLobal.TimeFormat((float)(_lastTimeT - TimeManager.ServerTimestamp));


                _txtName2T.text = Lang.Get("Lv.") + dataU.level + " " + Lang.Get("智能机器人");
                _txtName2T.color = _ColorConfig.GetQuaColor(dataU.qua);

                if (dataU.buff % 3600 == 0)
                {
                    _txtInc2T.text = string.Format(Lang.Get("科技研究进度加快{0}小时"), dataU.buff / 3600);
                }
                else
                {
                    _txtInc2T.text = string.Format(Lang.Get("科技研究进度加快{0}小时{1}分钟"), dataU.buff / 3600, dataU.buff % 3600 / 60);
                }

                _imgIconQua2T.sprite = SpriteConfig.GetQuaIcon(dataU.qua);

				_txtTime2T.text = Lang.Get ("可免费启用");
                _btnUse2T.gameObject.SetActive(true);
                _btnUse2T.SetListener(() =>
                {
                    // As on the resource side, this employs the maxRes level, not the running one.
                    Uinfo.Instance.Talent.EmployTalent(dataU.id, () =>
                        {
                            if (DialogManager.IsDialogShown("_D_TechCenter"))
                            {

                                var d = DialogManager.GetInstanceOfDialog<_D_TechCenter>();
                                d._tab2.OnShow();
                            }
                            Close();
                        });

                });

                _btnBuy2T.gameObject.SetActive(false);

                _txtName3T.text = Lang.Get("Lv.") + next.level + " " + Lang.Get("智能机器人");
                _txtName3T.color = _ColorConfig.GetQuaColor(next.qua);

                if (next.buff % 3600 == 0)
                {
                    _txtInc3T.text = string.Format(Lang.Get("科技研究进度加快{0}小时"), next.buff / 3600);
                }
                else
                {
                    _txtInc3T.text = string.Format(Lang.Get("科技研究进度加快{0}小时{1}分钟"), next.buff / 3600, next.buff % 3600 / 60);
                }


                _imgIconQua3T.sprite = SpriteConfig.GetQuaIcon(next.qua);
                // Last write for the tech panel. Nothing sets _lastTimeT in this layout's card 3;
                // only card 01's countdown is tracked.
                _txtTime3T.text = string.Format(Lang.Get("科研中心 {0} 级可免费体验"), next.building_level);
            }
        }
    }
}
