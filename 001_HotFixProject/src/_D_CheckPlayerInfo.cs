/*
 * Shows another player's profile, opened from a chat message (P_Chat). OnShow first clears the
 * view and fills name, level and state from the message. It then requests "getTargetPlayerInfo"
 * and, in the callback, fills power, area, portrait and official rank. It also shows either one
 * planet row (home base only) or two rows (home base plus first colony), and each row's label
 * jumps to that planet on the world map. The send-message button needs commander level 30. The
 * block button toggles the sender on the blacklist and relabels itself when the change completes.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Reply of "getTargetPlayerInfo"; a null cqr means the player has no colonies, and only cqr[0] is
/// ever shown.
/// </summary>
class P_TargetPlayer
{
    public P_PlayerInfo uinfo;
    public P_TargetPlayerPlanet castle;
    public P_TargetPlayerPlanet[] cqr;
}

[System.Serializable]
class P_TargetPlayerPlanet
{
    public int world_pos;
    public int planet_id;
    public int land_type;
    public int land_lv;
}

public class _D_CheckPlayerInfo : Dialog
{
    private Button _btnSendMsg;
    private Image _imgPlayer;
    private Text _txtName;
    private Text _txtLevel;
    private Text _txtPower;
    private Text _txtState;
    private Text _txtArea;
    private Transform[] _itemPlanets;
    private Text[] _txtPlanets;
    private Button[] _BtnPlanets;
    private P_TargetPlayer _playerInfo;
    private P_Chat _playerMsg;
    private GameObject playerBase;
    private Image _imgPlanet;
    private Button _blockMsg;
    private Text _blockText;

    public override bool IsFullScreen()
    {
        return false;
    }

    protected override void InitRef()
    {
        // Three planet slots: Planet0 is used when there is no colony; Planet1 (home) and Planet2
        // (colony) are used otherwise.
        this._itemPlanets = new Transform[3];
        this._txtPlanets = new Text[3];
        this._BtnPlanets = new Button[3];
        var con = this.Find("GameObject");
        this._btnSendMsg = con.Find<Button>("_btnSendMsg");
        this._blockMsg = con.Find<Button>("_btnBlockMsg");
        this._blockText = con.Find<Text>("_btnBlockMsg/Text");
        this._imgPlayer = con.Find<Image>("Head/_imgPlayer");
        this._txtName = con.FindText("Text/_txtName");
        this._txtLevel = con.FindText("Text/_txtLevel");
        this._txtPower = con.FindText("Text/_txtPower");
        this._txtState = con.FindText("Text/_txtState");
        this._txtArea = con.FindText("Text/_txtArea");
        this._itemPlanets[0] = con.Find<Transform>("Planet0");
        this._itemPlanets[1] = con.Find<Transform>("Planet1");
        this._itemPlanets[2] = con.Find<Transform>("Planet2");
        this._txtPlanets[0] = con.Find<Text>("Planet0/Text");
        this._txtPlanets[1] = con.Find<Text>("Planet1/Text");
        this._txtPlanets[2] = con.Find<Text>("Planet2/Text");
        // The buttons sit on the same "PlanetN/Text" objects as the labels, so the label itself is
        // the click target.
        this._BtnPlanets[0] = con.Find<Button>("Planet0/Text");
        this._BtnPlanets[1] = con.Find<Button>("Planet1/Text");
        this._BtnPlanets[2] = con.Find<Button>("Planet2/Text");
        // Only Planet2 has this sprite; the colony is drawn as a sprite while the home base is a
        // spawned 3D prefab.
        this._imgPlanet = con.Find<Image>("Planet2/Image");
    }

    protected override void OnCreate()
    {
        this._btnSendMsg.onClick.AddListener(()=> {
            // The button becomes visible only after the reply arrives, so _playerInfo is already
            // set when this handler can run.
            if (Uinfo.Instance.Player.Info.ulevel < 30) {
                Alert.Ok(string.Format(Lang.Get("需要指挥官{0}级才能发送消息"), 30));
                return;
            }
            var dialog = DialogManager.Show<_D_Tips_SendMail>();
            dialog.OnShow(this._playerMsg.uid, this._playerInfo.uinfo.uname, this._playerMsg.ustate);
        });
        this._blockMsg.onClick.AddListener(() =>
        {
            this.BlockMsg();
        });
    }

    /// <summary>
    /// Listeners are removed so that showing the dialog again does not stack several jump handlers
    /// on one label.
    /// </summary>
    private void CleanInfo()
    {
        this._btnSendMsg.gameObject.SetActive(false);
        this._imgPlayer.gameObject.SetActive(false);
        this._txtArea.text = "";
        this._txtName.text = "";
        this._txtLevel.text = "";
        this._txtPower.text = "";
        this._txtState.text = "";
        this._BtnPlanets[0].onClick.RemoveAllListeners();
        this._BtnPlanets[1].onClick.RemoveAllListeners();
        this._BtnPlanets[2].onClick.RemoveAllListeners();
        this._itemPlanets[0].gameObject.SetActive(false);
        this._itemPlanets[1].gameObject.SetActive(false);
        this._itemPlanets[2].gameObject.SetActive(false);
    }

    public void OnShow(P_Chat _msg)
    {
        CleanInfo();
        this._playerMsg = _msg;
        this._btnSendMsg.gameObject.SetActive(false);
        this._imgPlayer.gameObject.SetActive(false);
        this.RefreshBlock();
        int state = _msg.ustate;
        string stateName = GameText.GetStateName(state);
        this._txtName.text = _msg.uname;
        // The official-rank part stays empty until the reply fills it in.
        this._txtState.text = string.Format(Lang.Get("{0}官职：{1}"), stateName, "");
        this._txtLevel.text = string.Format("Lv：{0}", _msg.ulevel);

        //请求数据
        Rpc.Send("getTargetPlayerInfo", Json.ToJsonString(_msg.uid), (P_TargetPlayer data) =>
        {
            JDDebug.Dump(data);
            this._playerInfo = data;
            // The portrait id is stored on _playerMsg, the object BlockChatUid later receives.
            this._playerMsg.uphoto = data.uinfo.uphoto;
            this._itemPlanets[0].gameObject.SetActive(false);
            int castleLv = data.castle.land_lv;
            // Without colonies the home base goes into slot 0; otherwise cqr[0] is read, so a
            // non-null array must contain at least one entry.
            if (data.cqr == null)
            {
                //没有殖民地
                this._itemPlanets[0].gameObject.SetActive(true);
                this._txtPlanets[0].text = string.Format("{0}{1}", WorldPositionCul.PlanetId_to_WorldPos_String(data.castle.planet_id), _msg.uname);
                this._BtnPlanets[0].onClick.AddListener(() => JumpToPos(data.castle.planet_id));
                this.SetBaseImg(this._itemPlanets[0], castleLv, state);
            }
            else
            {
                //有殖民地
                this._itemPlanets[1].gameObject.SetActive(true);
                this._itemPlanets[2].gameObject.SetActive(true);
                this._txtPlanets[1].text = string.Format("{0}{1}", WorldPositionCul.PlanetId_to_WorldPos_String(data.castle.planet_id), _msg.uname);
                this._BtnPlanets[1].onClick.AddListener(() => JumpToPos(data.castle.planet_id));
                this.SetBaseImg(this._itemPlanets[1], castleLv, state);
                this._txtPlanets[2].text = string.Format("{0}{1}", WorldPositionCul.PlanetId_to_WorldPos_String(data.cqr[0].planet_id), Cfg.CastleName.GetPlanetName(data.cqr[0].planet_id));
                this._BtnPlanets[2].onClick.AddListener(() => JumpToPos(data.cqr[0].planet_id));
                var split = data.cqr[0];
                this._imgPlanet.sprite = WorldUtils.GetPlanetIcon(split.land_type, split.land_lv, data.uinfo.ustate, split.planet_id);
            }
            this._txtPower.text = Lang.Get("战力") + ":" + data.uinfo.upower;
            this._txtArea.text = string.Format(Lang.Get("所在星区：{0}"), Cfg.CastleName.GetAreaName(data.castle.world_pos));
            this._imgPlayer.sprite = Cfg.Role.GetBodyIcon(data.uinfo.uphoto);
            // uchief is used as an index into Constans.ChiefName, so it must be inside that
            // array's range.
            this._txtState.text = string.Format(Lang.Get("{0}官职：{1}"), stateName, Constans.ChiefName[data.uinfo.uchief]);
            this._imgPlayer.gameObject.SetActive(true);
            this._btnSendMsg.gameObject.SetActive(true);
        }, true, false);
    }

    private void SetBaseImg(Transform parent, int castleLv, int state)
    {
        string planetName = this.GetPlayerPlanet(state, castleLv);
        // Only one spawned prefab exists at a time; the previous one is destroyed before a new one
        // is made.
        if (playerBase != null)
        {
            Destroy(playerBase);
        }

        // Passing false keeps the prefab's local transform relative to the slot, and ResetGoState
        // then overrides it.
        playerBase = Instantiate(AssetBundleLoader.Load<GameObject>("Planets/" + planetName), parent, false);
        this.ResetGoState(playerBase.transform);
        playerBase.AddComponent<EffectOrderUtil>().MeshType = MeshTypeFliter.ParticleRenderer;
        playerBase.SetActive(true);
        // Moves the prefab and all its children to the UICam3D layer so that camera renders it.
        EffectExtension.SetLayerToChildren(playerBase, (int)GameLayerType.UICam3D);
    }

    private void RefreshBlock()
    {
        if (Uinfo.Instance.BlackList.IsBlocked(this._playerMsg.uid)) this._blockText.text = Lang.Get("移除黑名单");
        else this._blockText.text = Lang.Get("加入黑名单");
    }

    private void ResetGoState(Transform trans)
    {
        // Fixed placement and scale for the slot; child rotations are zeroed so every prefab faces
        // the same way.
        trans.localPosition = new Vector3(-5.0f, 17.0f, 0.0f);
        trans.localScale = new Vector3(10.0f, 10.0f, 1.0f);
        for (int i = 0; i < trans.childCount; i++)
        {
            trans.GetChild(i).localEulerAngles = Vector3.zero;
        }
    }

    private void JumpToPos(int cid)
    {
        // All dialogs close and the world target is set before any scene switch; if the World
        // scene is already loaded, only the target changes.
        DialogManager.CloseAllDialog();
        WorldTrigger.Inst.SetNextTargetPos(cid);
        if (_GameSceneManager.Instance.CurrentScene.Name != "World")
        {
            _GameSceneManager.Instance.SwitchScene("World");
        }
    }

    private string GetPlayerPlanet(int state, int castleLv)
    {
        string name = "PFB_world_player_";
        // Builds the prefab name from state and level, e.g. Republic at castle level 10 gives
        // "PFB_world_player_REPUBLIC02"; unknown states fall back to EMPIRE.
        switch (STATE_Utils.GetState(state))
        {
            case PLANET_STATE.Empire: name += "EMPIRE"; break;
            case PLANET_STATE.Republic: name += "REPUBLIC"; break;
            case PLANET_STATE.Union: name += "UNITY"; break;
            default: name += "EMPIRE"; break;
        }
        if (castleLv >= 0 && castleLv <= 6)
        {
            name += "01";
        }
        else if (castleLv > 6 && castleLv <= 12)
        {
            name += "02";
        }
        else if (castleLv > 12 && castleLv <= 18)
        {
            name += "03";
        }
        else
        {
            // Levels above 18 and any negative level both end up here.
            name += "04";
        }
        return name;
    }


    private void BlockMsg()
    {
        // Both branches pass RefreshBlock as the callback, so the label updates only after the
        // blacklist change completes.
        if (Uinfo.Instance.BlackList.IsBlocked(this._playerMsg.uid))
            Uinfo.Instance.BlackList.UnblockChatUid(this._playerMsg.uid, this.RefreshBlock);
        else Uinfo.Instance.BlackList.BlockChatUid(this._playerMsg, this.RefreshBlock);
    }


}
