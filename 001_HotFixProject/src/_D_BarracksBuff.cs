/*
 * Offers a purchase that shortens the time of each barracks recruitment. It compares recruit time
 * at the current and next level from the RobotFactoryUpgrade config. Then it shows either a cost
 * button or the commander level the purchase needs. With enough resource, a click sends
 * "upgradeBarrBuyTime", deducts the cost locally on reply, refreshes the three soldier queues and
 * reshows an open _D_RobotFactory. Without enough resource, it opens a jump confirmation.
 * TimeFormat renders the hour and minute text.
 */
using UnityEngine;
using UnityEngine.UI;

public class _D_BarracksBuff : Dialog
{
    private Text _txt01;
    private Text _txt02;
    private Text _cost;
    private Text _needLv;
    private Button _buy;
    private Image _image;

    protected override void InitRef()
    {
        _txt01 = transform.Find<Text>("Main/Main/Text_01/Text_01");
        _txt02 = transform.Find<Text>("Main/Main/Text_02/Text_02");
        _cost = transform.Find<Text>("Main/ButtonBuy/Text");
        _needLv = transform.Find<Text>("Main/Text_Free");

        _buy = transform.Find<Button>("Main/ButtonBuy");
        _image = transform.Find<Image>("Main/ButtonBuy/Image");
    }

    public void OnShow(int BuildingType)
    {
        // The level is read from Soldier1's barr_time_lv whatever BuildingType is passed in.
        var cfgBuildingLevel = Uinfo.Instance.Produce.Soldier1.barr_time_lv;
        var cfg = Cfg.RobotFactoryUpgrade;
        var curCfg = cfg.GetData(cfgBuildingLevel);
        var nextCfg = cfg.GetNextLvData(cfgBuildingLevel);
        _txt01.text = Lang.Get("当前每次募兵时间") + ":" + TimeFormat(curCfg.total_ts);
        _txt02.text = Lang.Get("加时后每次募兵时间") + ":\n<Color=#00ff00ff>" + TimeFormat(nextCfg.total_ts) + "</Color>";
        _image.sprite = Cfg.Item.GetItemIcon2(cfg.GetUpgradeCostItem(cfgBuildingLevel));
        
        int nextLevel = cfg.GetUpgradeUlv(cfgBuildingLevel);
        // The buy button appears only once the player's level reaches the level GetUpgradeUlv
        // returns for the current upgrade level.
        if (Uinfo.Instance.Player.Info.ulevel >= nextLevel)
        {
            _buy.gameObject.SetActive(true);
            _needLv.gameObject.SetActive(false);
            _cost.text = GLobal.NumFormat((long)cfg.GetUpgradeCost(cfgBuildingLevel));
            // A cost item id of 1 selects metal and any other id selects crystal. The balance is a
            // number captured here, so the click compares the cost against the balance from when
            // OnShow ran.
            var rescount = cfg.GetUpgradeCostItem(cfgBuildingLevel) == 1 ? Uinfo.Instance.Res.Info.num_metal : Uinfo.Instance.Res.Info.num_crystal;
            var resType = cfg.GetUpgradeCostItem(cfgBuildingLevel);
            _buy.onClick.SetListener(() =>
            {
                if (rescount >= cfg.GetUpgradeCost(cfgBuildingLevel))
                {
                        //加时
                        Rpc.SendWithTouchBlocking<P_None>("upgradeBarrBuyTime", null, (databack) =>
                        {

                            // Runs only after the server replies; the cost is negated and applied
                            // to the resource type cast from the same item id.
                            Uinfo.Instance.Res.AddRes((ResType)resType, -cfg.GetUpgradeCost(cfgBuildingLevel));
                            MessageManager.Show(Lang.Get("加时成功"));
                            // This is null when the robot factory dialog is not open, so every
                            // reshow below checks for null first.
                            var dia = DialogManager.GetInstanceOfDialog<_D_RobotFactory>();

                            // Building types 21, 22 and 23 pick which soldier queue's refresh
                            // reshows the factory dialog; the other two queues refresh with no
                            // callback. Any other type refreshes nothing.
                            if (BuildingType == 21)
                            {
                                Uinfo.Instance.Produce.Soldier1.Refresh(() => { if (dia != null) dia.OnShow(BuildingType, -1, 0); });
                                Uinfo.Instance.Produce.Soldier2.Refresh(null);
                                Uinfo.Instance.Produce.Soldier3.Refresh(null);
                            }
                            if (BuildingType == 22)
                            {
                                Uinfo.Instance.Produce.Soldier2.Refresh(() => { if (dia != null) dia.OnShow(BuildingType, -1, 0); });
                                Uinfo.Instance.Produce.Soldier1.Refresh(null);
                                Uinfo.Instance.Produce.Soldier3.Refresh(null);
                            }
                            if (BuildingType == 23)
                            {
                                Uinfo.Instance.Produce.Soldier3.Refresh(() => { if (dia != null) dia.OnShow(BuildingType, -1, 0); });
                                Uinfo.Instance.Produce.Soldier1.Refresh(null);
                                Uinfo.Instance.Produce.Soldier2.Refresh(null);
                            }

                            //提示标签,参考_D_RobotFactory.cs OnShow()函数对tip界面的处理
                            int uLv = Uinfo.Instance.Player.Info.ulevel;
                            // The tip on the factory dialog turns on when the player level reaches
                            // GetTipLv for Soldier1's level, as read at this moment.
                            int curLv = Uinfo.Instance.Produce.Soldier1.barr_time_lv;
                            var tipUlv = Cfg.RobotFactoryUpgrade.GetTipLv(curLv);
                            if (uLv >= tipUlv)
                            {
                                if (dia != null) dia._tip.SetActive(true);
                            }


                            Close();
                        });
                    }
                    else
                        {
                            // If the balance is short, the dialog opens the jump confirmation for
                            // that resource type and closes itself.
                            DialogManager.Show<_D_JumpConfirm>().DoRes((ResType)resType);
                            Close();
                        }
                });
        }
        else
        {
            _buy.gameObject.SetActive(false);
            _needLv.gameObject.SetActive(true);
            _needLv.text = string.Format(Lang.Get("需要指挥官等级{0}级开启"), nextLevel);
        }
    }
    public override bool IsFullScreen()
    {
        return false;
    }

    protected override void OnCreate()
    {
    }

    /// <summary>
    /// Hours appear only when there is at least one full hour; minutes always appear and seconds
    /// are dropped. Example: 5430 gives 1 hour and 30 minutes (1830 remains after the hour, and
    /// 1830/60 floors to 30); 90 gives only 1 minute.
    /// </summary>
    public string TimeFormat(float ts)
    {
        string result = "";
        int time = Mathf.FloorToInt(ts / 3600);
        if (time > 0)
        {
            result = time + Lang.Get("小时");
        }
        ts = ts % 3600;
        int min = Mathf.FloorToInt(ts / 60);
        result += min + Lang.Get("分钟");
        return result;
    }
}
