/*
 * Extends the player planet page for the player's own planet with city entry, shield, ally-call
 * and summons broadcast buttons. Init fetches the widgets and wires the ally-call button, and
 * SetButtonClick wires the others. SetFunction decides whether ally-call shows, moves the shield
 * and city buttons to fit, and asks the server for summons info; the reply shows either the
 * current summons headcount or the daily usage. While a summons is active, each Update call
 * overwrites the office text with the time left until the summons ends.
 */
using UnityEngine;
using UnityEngine.UI;

public class _PlnDlg_me : _PlanetPage_player, IUpdate
{
    public override void Init(GameObject obj, _D_Top_Star a)
    {
        base.Init(obj, a);
        _btnGoin = UI.Get<Button>("_btnGoin");
        _btnShield = UI.Get<Button>("_btnShield");
        _btnCallAllies = UI.Get<Button>("_btnCallAllies");
        _btnBroadCall = UI.Get<Button>("_btnBroadCall");
        _btnCallAllies.gameObject.SetActive(false);
        // These are the layout for when ally-call is hidden; SetFunction repeats them or moves the
        // buttons to 0 and 142 when it shows.
        _btnShield.transform.localPosition = new Vector3(-84, 0, 0);
        _btnGoin.transform.localPosition = new Vector3(84, 0, 0);
        _textOffice = UI.Get<Text>("_textOffice");
        _textCallCount = UI.Get<Text>("_textCallCount");

        _btnCallAllies.onClick.AddListener(() =>
        {
            Close();
            DialogManager.Show<_D_CallAllies>().OnShow(GetPlanetInfo());
        });
    }

    private void GotoBase()
    {
        _GameSceneManager.Instance.SwitchScene(SceneType.City.ToString());
        Close();
    }
    public override void SetButtonClick()
    {
        base.SetButtonClick();

        _btnGoin.onClick.AddListener(GotoBase);

        _btnShield.onClick.AddListener(WorldUtils.PreparePlanetShield);

        _btnBroadCall.onClick.AddListener(() =>
        {
            // The sent message appears before the request is made, and the empty reply callback
            // ignores the server's answer.
            MessageManager.Show(Lang.Get("信息已发送"));
            Rpc.Send<P_None>("sendSummonsToChat", null, data =>
             {

             });
        });
    }

    public override void SetFunction()
    {
        base.SetFunction();
        // Ally-call needs both a map step of at least Northern and any chief value above None.
        if (WorldUtils.Inst.GetMapStep() >= (int)WorldMapType.Northern  && Uinfo.Instance.Player.Info.uchief > (int)Chief.None)
        {
            _btnCallAllies.gameObject.SetActive(true);
        }
        else
            _btnCallAllies.gameObject.SetActive(false);

        if (_btnCallAllies.gameObject.activeSelf)
        {
            _btnShield.transform.localPosition = new Vector3(0, 0, 0);
            _btnGoin.transform.localPosition = new Vector3(142, 0, 0);
        }
        else
        {
            _btnShield.transform.localPosition = new Vector3(-84, 0, 0);
            _btnGoin.transform.localPosition = new Vector3(84, 0, 0);
        }
        _textCallCount.text = " ";
        // uchief is used directly as an index into Constans.ChiefName.
        _textOffice.text = string.Format(Lang.Get("我的官职：") + "<Color=#ffcc00ff>{0}</Color>", Constans.ChiefName[Uinfo.Instance.Player.Info.uchief]);
        // The broadcast button stays hidden unless the summons reply finds an active summons.
        _btnBroadCall.gameObject.SetActive(false);
        Rpc.Send<P_SummonsInfo>("getSummonsInfo", Json.ToJsonString(), SumData =>
      {
          // The summons counts as active while the planet's sms_ets is later than server time; the
          // headcount shows remaining slots, so max_players 10 with sms_count 3 reads "7/10".
          if (GetPlanetInfo().sms_ets > TimeManager.ServerTimestamp)
          {
              _btnBroadCall.gameObject.SetActive(true);
              _textCallCount.text = string.Format(Lang.Get("本次召唤人数：") + "<Color=#ffff66ff>{0}/{1}</Color>", SumData.max_players - GetPlanetInfo().sms_count, SumData.max_players);
          }
          else
          {
              _textCallCount.text = string.Format(Lang.Get("每日召唤次数：") + "<Color=#00ff33ff>{0}/{1}</Color>", SumData.do_count, SumData.max_times);
          }
      });
    }

    Button _btnCallAllies;
    Button _btnBroadCall;
    Button _btnGoin;
    Button _btnShield;
    Text _textOffice;
    Text _textCallCount;

    /// <summary>
    /// While a summons is active this runs on every update and replaces the office label set in
    /// SetFunction with the remaining duration.
    /// </summary>
    public void Update()
    {
        if (GetPlanetInfo().sms_ets > TimeManager.ServerTimestamp)
        {
            _textOffice.text = string.Format(Lang.Get("本次召唤持续时间：") + "<Color=#00ff00ff>{0}</Color>", WorldUtils.getLastTime(GetPlanetInfo().sms_ets));
        }

    }
}
