/*
 * Shows the player's account panel (icon, name, UID and whether a login channel is bound) and
 * drives binding, unbinding and switching of accounts. Binding and switching both call the SDK's
 * SwitchChannelAccountInGame after placing a different handler in
 * SDKCallback.OnChannelAccountChange. Each handler reads the User.login_*_temp fields, so those
 * must hold the new channel login by the time the SDK calls it. A successful bind or unbind
 * updates the permanent User.login_* fields and calls RefreshUI through OnAccountStateChange,
 * while a switch logs out of the game instead.
 */
using UnityEngine;
using UnityEngine.UI;

public class _D_Account : Dialog
{    
     Image _userIcon;
 Text _textName;
 Text _textUid;
 Text _textBindingState;
 Button _btnBinding;
 Button _btnUnbinding;
 Button _btnChangeAccount;  

    protected override void InitRef()
    {
        _userIcon = transform.FindImage("Main/Main/UserIcon", true);
        _textName = transform.FindText("Main/Main/Name", true);
        _textUid = transform.FindText("Main/Main/Uid", true);
        _textBindingState = transform.FindText("Main/Main/Text_BindingState", true);
        _btnBinding = transform.FindButton("Main/Main/Binding", true);
        _btnUnbinding = transform.FindButton("Main/Main/Binded", true);
        _btnChangeAccount = transform.FindButton("Main/Button/ChangeAcc", true);
    }

    public override bool IsFullScreen()
    {
        return false;
    }

    protected override void OnCreate()
    {
        InitButton();
    }

    /// <summary>
    /// Wires the three buttons once. The unbind path, and the switch path for an unbound account,
    /// first ask for confirmation, and each yes callback closes its alert before going on.
    /// </summary>
    void InitButton()
    {
        _btnBinding.onClick.AddListener(delegate()
        {
            DialogManager.Show<_D_SelectChannel>().OnShow(BindingAccount);       
        });

        _btnUnbinding.onClick.AddListener(delegate()
        {
            _AlertYesNo alert = Alert.YesNo(Lang.Get("解绑帐号可能导致游戏进度丢失,是否确认?"));
            alert.SetYesButonText(Lang.Get("解绑"));
            alert.SetYesCallback(delegate()
            {
                alert.Close();
                UnbindingAccount();
            });
        });

        _btnChangeAccount.onClick.AddListener(delegate ()
        {
            // An empty login_channel means no channel is bound, the same test RefreshUI uses to
            // choose which binding button is visible.
            if (string.IsNullOrEmpty(User.login_channel))
            {
                _AlertYesNo alert = Alert.YesNo(Lang.Get("当前帐号尚未绑定,切换帐号将导致游戏进度丢失,是否确认?"));
                alert.SetYesCallback(delegate ()
                {
                    alert.Close();
                    DialogManager.Show<_D_SelectChannel>().OnShow(SwitchAccountInGame);     
                });
            }
            else
            {
                DialogManager.Show<_D_SelectChannel>().OnShow(SwitchAccountInGame);   
            }
        });

    }

    public void OnShow()
    {
        RefreshUI();
    }

    private void RefreshUI()
    {
        _textUid.text = string.Format("UID:{0}", User.Uid);
        _userIcon.sprite = Cfg.Role.GetBodyIcon(Uinfo.Instance.Player.Info.uphoto);
        _textName.text = Uinfo.Instance.Player.Info.uname;

        //若已绑定 则展示帐号和解绑按钮。     
        if (string.IsNullOrEmpty(User.login_channel))
        {
            // Unbound state: only the bind button is active, so unbinding cannot be started from
            // this panel while login_channel is empty.
            _textBindingState.text = Lang.Get("未绑定帐号");
            _textBindingState.color = new Color(0.6f, 1f, 1f);
            _btnBinding.gameObject.SetActive(true);
            _btnUnbinding.gameObject.SetActive(false);
        }
        else
        {
            // The localized pattern gets the channel string itself as {0}.
            _textBindingState.text = string.Format(Lang.Get("已绑定{0}帐号"), User.login_channel);
            _textBindingState.color = new Color(0.0f, 1.0f, 0.4f);
            _btnBinding.gameObject.SetActive(false);
            _btnUnbinding.gameObject.SetActive(true);
        }
    }

    public void OnAccountStateChange()
    {
        RefreshUI();           

    }

    //进入游戏后，绑定帐号
    void BindingAccount(string channel)
    {      
        // The handler is assigned, not added, so it replaces the one SwitchAccountInGame sets. The
        // same SDK call therefore ends in binding or in switching, depending on which of the two
        // methods ran last.
        SDKCallback.OnChannelAccountChange = OnChannelBindingLoginCallBack;
        PlatformSdk.GetInstance().SwitchChannelAccountInGame(channel);
    }

    void OnChannelBindingLoginCallBack()
    {
        // Sends the temp id, session and channel. Element 0 of the reply equals 1 on success, and
        // element 1 then holds the account name at index 1. Otherwise element 1 is the error text
        // that gets translated for the alert.
        Rpc.SendWithTouchBlocking("bindingAccount", Json.ToJsonString(User.login_id_temp, User.login_session_temp, User.login_channel_temp), delegate (LitJson.JsonData data) {
            if ((int)data[0] == 1)
            {
                //绑定成功
                User.login_id = User.login_id_temp;
                User.login_account = data[1][1].ToString();
                User.login_session = User.login_session_temp;
                User.login_channel = User.login_channel_temp;

                User.login_id_temp = null;
                User.login_session_temp = null;
                User.login_channel_temp = null;

                MessageManager.Show(Lang.Get("帐号绑定成功"));

                OnAccountStateChange();
            }
            else
            {
                // The temp login is dropped on failure too. Pressing OK starts BindingAccount
                // again with the current login_channel.
                User.login_id_temp = null;
                User.login_session_temp = null;
                User.login_channel_temp = null;
                var alert = Alert.Ok(Lang.TranslateJsonString(data[1].ToString()));
                alert.SetCallback(delegate ()
                {
                    BindingAccount(User.login_channel);
                });
            }
        });
    }

    //进入游戏后，解绑帐号
    void UnbindingAccount()
    {
        // With no bound channel there is nothing to unbind, and the call returns without a
        // request.
        if (!string.IsNullOrEmpty(User.login_channel))
        {
            OnChannelUnbindingLoginCallBack();
        }
    }

    void OnChannelUnbindingLoginCallBack()
    {
        Rpc.SendWithTouchBlocking("unBindingAccount", Json.ToJsonString(User.login_id, User.login_session, User.login_channel), delegate (LitJson.JsonData data) {
            if ((int)data[0] == 1)
            {
                //注销渠道帐号
                PlatformSdk.GetInstance().LogoutChannelAccount(User.login_channel);

                User.login_id = null;
                User.login_account = null;
                User.login_session = null;
                User.login_channel = null;

                MessageManager.Show(Lang.Get("帐号解除绑定"));

                OnAccountStateChange();
            }
            else
            {
                // On failure the login fields stay as they were and only the translated server
                // message is shown.
                var alert = Alert.Ok(Lang.TranslateJsonString(data[1].ToString()));
            }
        });

    }

    void SwitchAccountInGame(string channel)
    {        
        SDKCallback.OnChannelAccountChange = OnSwitchAccountLoginCallback;
        PlatformSdk.GetInstance().SwitchChannelAccountInGame(channel);
    }

    /// <summary>
    /// Unlike binding, no server call is made here. The temp login becomes the active one,
    /// AutoEntryGame is set, and Game.Instance.Logout takes over.
    /// </summary>
    void OnSwitchAccountLoginCallback()
    {
        User.login_id = User.login_id_temp;
        User.login_session = User.login_session_temp;
        User.login_channel = User.login_channel_temp;

        User.login_id_temp = null;
        User.login_session_temp = null;
        User.login_channel_temp = null;

        User.AutoEntryGame = true;
        Game.Instance.Logout();
    }

}
