/*
 * Full-screen dialog for building type 26 with one registered tab. On show, it chooses the tab
 * from the building level and fills in the unlock notes.
 */
using UnityEngine;
using UnityEngine.UI;

public class _D_StarMeeting : BuildingDialog {

    private Button _btnTab2;
    private _StarMeeting tab2;
    private Text _note2, _note3;

    protected override void InitRef() {
        _btnTab2 = transform.Find<Button>("Btn_Tap/Btn_Tab2", true);
        _note2 = transform.Find<Text>("Tab2/Text_note2", true);
        _note3 = transform.Find<Text>("Tab2/Text_note3", true);
        tab2 = transform.Find("Tab2").gameObject.AddBehaviour<_StarMeeting>();
    }

    protected override void OnCreate() {
        base.OnCreate();
        RegisterTab(tab2, _btnTab2);
        UpdateBuildingTitleLv();
        helpType = HelpType.StarMeeting;
    }

    public override bool IsFullScreen() {
        return true;
    }

    public override int GetBuildingType() {
        return 26;
    }

    /// <summary>
    /// The tab parameter is ignored: tab 1 opens when the building is at its configured maximum
    /// level, otherwise tab 0.
    /// </summary>
    public void OnShow(int tab = -1) {

        var buildtype = GetBuildingType();
        var maxLv = Cfg.Building.GetMaxBuildingLv(buildtype);
        var lv = Uinfo.Instance.Building.GetBuildingLv(buildtype);
        if (lv == maxLv) SwitchTab(1);
        else SwitchTab(0);

        // The two notes give unlock levels 2 and 3.
        _note2.text = string.Format(Lang.Get("星际议会{0}级开启"), 2);
        _note3.text = string.Format(Lang.Get("星际议会{0}级开启"), 3);
    }
}
