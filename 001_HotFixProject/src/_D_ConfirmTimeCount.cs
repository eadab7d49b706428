/*
 * Confirm/deny dialog with a live countdown. The message and time description are joined into one
 * format string, and its {0} is refilled with the remaining time every frame. Each button runs its
 * optional callback and then closes the dialog.
 */
using UnityEngine;
using UnityEngine.UI;

public class _D_ConfirmTimeCount : Dialog {

    private Button _btnConfirm;
    private Button _btnDeny;
    private System.Action _doConfirm;
    private System.Action _doDeny;

    private Text _txtInfo;
    private string _info;
    private long _endTs;

    protected override void InitRef()
    {
        _btnConfirm = UI.Get<Button>("_btnConfirm");
        _btnDeny = UI.Get<Button>("_btnDeny");
        _txtInfo = UI.Get<Text>("_txtInfo");
    }

    public void OnShow(string info, string tsDesc, long endTs, System.Action doConfirm, System.Action doDeny = null) {
        this._doConfirm = doConfirm;
        this._doDeny = doDeny;
        this._endTs = endTs;
        // The joined text is used as a format string, so {0} in either part receives the remaining
        // time, and any other literal brace would break string.Format.
        this._info = info + "\n\n" + tsDesc;
        this.RefreshText();
    }


    private void RefreshText(){
        this._txtInfo.text = string.Format(this._info, WorldUtils.getLastTime_HMS(this._endTs));
    }

    public override bool IsFullScreen()
    {
        return false;
    }

    protected override void OnCreate()
    {
        this._btnConfirm.GetComponentInChildren<Text>().text = Lang.Get("继续");
        this._btnConfirm.onClick.AddListener(() =>
        {
            // Both callbacks are optional, and the dialog closes after either button whether or
            // not a callback was given.
            if (this._doConfirm != null)
                this._doConfirm();

            this.Close();
        });
        this._btnDeny.onClick.AddListener(() =>
        {
            if (this._doDeny != null)
                this._doDeny();

            this.Close();
        });
    }

    /// <summary>
    /// Unity calls this every frame while the dialog is active, which keeps the countdown current.
    /// </summary>
    private void Update()
    {
        this.RefreshText();
    }
}
