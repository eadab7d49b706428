/*
 * A list row for one planet battle. OnCreate caches child widgets and the player's state, then
 * subscribes to the per-second tick. Refresh fills the row from a P_WorldPlanetWar and sets what a
 * click does. On each tick, RefreshTime updates the remaining time and broadcasts PlanetWarFinish
 * once the battle's end time has passed.
 */
using UnityEngine;

using UnityEngine.UI;
public class PlanetWarItem : ListItem {
    #region ItemInfo
    Button ImageBg;
    Image PlanetIcon;
    Image CountryIcon;
    GameObject[] StateIcon;
    Text PlanetName;
    Text _txtTime;
    Text PlanetLv;
    int ustate;
    #endregion

    P_WorldPlanetWar _info;
    public override void OnCreate()
    {
        // The player's state is read once when the row is created; later Refresh calls compare
        // against this cached value.
        ustate = Uinfo.Instance.Player.Info.ustate;
        ImageBg = transform.Find<Button>("Imagebg",true);
        PlanetIcon = transform.Find<Image>("PlanetIcon", true);
        CountryIcon = transform.Find<Image>("CountryIcon", true);
        StateIcon = new GameObject[] { transform.Find("atkIcon").gameObject, transform.Find("defIcon").gameObject };
        PlanetName = transform.Find<Text>("PlanetName", true);
        _txtTime = transform.Find<Text>("Time", true);
        PlanetLv = transform.Find<Text>("PlanetLv", true);
        TimeManager.Instance.TimePassSecond += RefreshTime;
    }

    public void Refresh(P_WorldPlanetWar info, System.Action callback)
    {
        _info = info;

        PlanetIcon.sprite = WorldUtils.GetPlanetIcon(_info);
        CountryIcon.sprite = WorldUtils.GetStateIconMini(_info.def_state);
        // When the defender's state differs from the player's, atkIcon is shown; when it matches,
        // defIcon is shown.
        if (_info.def_state != ustate)
        {
            StateIcon[0].SetActive(true);
            StateIcon[1].SetActive(false);
        }
        else
        {
            StateIcon[1].SetActive(true);
            StateIcon[0].SetActive(false);
        }
        PlanetName.text = Cfg.CastleName.GetPlanetName(_info.planet_id);
        PlanetLv.text = string.Format(Lang.Get("Lv.{0}"), _info.land_lv);
        // Each Refresh replaces the button's listener.
        ImageBg.onClick.RemoveAllListeners();
        // A click first sets the world target to this planet and then runs the caller's callback,
        // if one was given.
        ImageBg.onClick.AddListener(() =>
        {
            WorldTrigger.Inst.SetNextTargetPos(_info.planet_id);
            if(callback != null)
            {
                callback();
            }
        });
    }

    void RefreshTime(long st)
    {
        // ListView destroys rows without telling them, so a destroyed row stops ticking here.
        if (gameObject == null)
        {
            TimeManager.Instance.TimePassSecond -= RefreshTime;
            return;
        }
        // A ts_start of 0 means no countdown is running, so the text is left alone.
        if (_info.ts_start != 0)
        {
            _txtTime.text = WorldUtils.getLastTime_HMS(_info.ts_end);
            if (_info.ts_end < st)
            {
                // Clearing ts_start makes this broadcast fire only once per battle, even though
                // ticks keep arriving.
                _info.ts_start = 0;
                EventCenter.Instance.PlanetWarFinish.Broadcast();
            }
        }
    }
}
