/*
 * Small dialog with two buttons: one opens the head-frame dialog, the other opens the blacklist
 * dialog.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

//芯片和黑名单界面
public class _D_ChatSetting : Dialog
{
    //更换头像
    private Button _headFrame;
    //黑名单
    private Button _blackList;

    protected override void InitRef()
    {
        this._headFrame = this.transform.Find<Button>("Main/Btn_head");
        this._blackList = this.transform.Find<Button>("Main/Btn_black");
    }

    public override bool IsFullScreen()
    {
        return false;
    }

    protected override void OnCreate()
    {
        // Each click creates the target dialog through DialogManager.Show and then calls that
        // dialog's own OnShow to fill it.
        this._headFrame.onClick.AddListener(() =>
        {
            var dialog = DialogManager.Show<_D_HeadFrame>();
            dialog.OnShow();
        });

        this._blackList.onClick.AddListener(() =>
        {
            var dialog = DialogManager.Show<_D_Blacklist>();
            dialog.OnShow();
        });
    }

    public void OnShow()
    {

    }
}
