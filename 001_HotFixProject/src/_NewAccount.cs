using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// First naming of a new account after the opening cutscene: the name field starts with the
/// server's recommended name, the dice button asks for another random one, and confirm sends the
/// first (free, type 0) naming. OnNewAccountCreateFinish runs once the server accepts the name.
/// </summary>
public class _NewAccount
{
    public Action OnNewAccountCreateFinish;

    private readonly InputField _inputName;
    private readonly Text _textReward;

    public _NewAccount(Transform trs)
    {
        _inputName = trs.Find<InputField>("Panel/InputName", true);
        _textReward = trs.FindText("Panel/TextReward", true);
        Button btnRand = trs.FindButton("Panel/BtnRandName", true);
        Button btnConfirm = trs.FindButton("Panel/BtnConfirm", true);

        P_Recomend info = User.Recomend != null ? User.Recomend.Info : null;
        _inputName.text = info != null ? info.name : "";
        // Someone recommended this player: the crystal reward is shown.
        _textReward.gameObject.SetActive(info != null && info.state == 1);
        if (info != null && info.state == 1)
        {
            _textReward.text = string.Format(Lang.Get("获得推荐奖励{0}氪晶"), info.rewardKr);
        }

        btnRand.onClick.SetListener(() =>
        {
            User.Recomend.RequestRankName(name => _inputName.text = name);
        });
        btnConfirm.onClick.SetListener(Confirm);
    }

    private void Confirm()
    {
        string name = _inputName.text == null ? "" : _inputName.text.Trim();
        if (string.IsNullOrEmpty(name))
        {
            MessageManager.Show(Lang.Get("请输入名字"));
            return;
        }
        Rpc.SendWithTouchBlocking<ChangeNameInfo>("changeUserName", Json.ToJsonString(name, 0, 1), data =>
        {
            User.IsNewAccount = false;
            if (OnNewAccountCreateFinish != null)
            {
                OnNewAccountCreateFinish();
            }
        });
    }
}
