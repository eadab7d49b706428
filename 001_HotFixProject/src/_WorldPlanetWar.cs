/*
 * A slide-in sidebar listing planet battles near the player's base. Init creates the list, loads
 * it once, and reloads it on push opcode 2026 and on PlanetWarFinish, which a row broadcasts when
 * its countdown ends. Each reload asks the server for the battles and rebuilds one PlanetWarItem
 * per entry. Clicking a row closes the sidebar. Open and Close slide the panel between x = -175
 * and an off-screen x.
 */
using UnityEngine;

using UnityEngine.UI;
using DG.Tweening;
using System.Collections.Generic;
public class _WorldPlanetWar {
    ObjectGroup UI;
    Transform transform;
    ListView _list;

    Button _btnleft;
    List<P_WorldPlanetWar> info;
    /// <summary>
    /// Sets the off-screen offset. With _mod at 0, the hidden x is -175 - 400 = -575.
    /// </summary>
    private int _mod = 0;

    #region 单例
    public static _WorldPlanetWar _inst;
    public static _WorldPlanetWar Inst
    {
        get
        {
            if (_inst == null)
                _inst = new _WorldPlanetWar();
            return _inst;
        }
    }
    #endregion
    public void Init(ObjectGroup _ui)
    {
        UI = _ui;
        transform = UI.transform;
        // The ListView creates PlanetWarItem rows under the ScrollView transform.
        _list = ListView.Create<PlanetWarItem>(UI.Get<Transform>("ScrollView"));
        _btnleft = UI.Get<Button>("ClosePlanetWar");
        Refresh();

        EventCenter.Instance.Push.AddListener(delegate(int opcade, string data)
        {
            if (opcade == 2026)
            {
                Refresh();
            }
        });
        EventCenter.Instance.PlanetWarFinish.AddListener(Refresh);

        _btnleft.onClick.AddListener(() =>
        {
            ClosePlanetWar();
        });

    }

    private void Refresh()
    {
        // The request sends the player's base area index as a one-element JSON array.
        Rpc.Send<List<P_WorldPlanetWar>>("getWorldPosCastleBattleInfo", Json.ToJsonString(new object[] { WorldPosition.GetPlayerBaseAreaIndex() }), delegate(List<P_WorldPlanetWar> data)
        {
            info = data;
            // The list is cleared inside the reply, so the old rows stay visible until new data
            // arrives.
            _list.Clear();
            for (int i = 0; i < info.Count; i++)
            {
                PlanetWarItem _item = _list.AddItem<PlanetWarItem>();
                P_WorldPlanetWar _info = info[i];
                // Each row's callback closes the sidebar after the row has set the world target.
                _item.Refresh(_info, delegate()
                {
                    ClosePlanetWar();
                });
            }

        });
    }


    /// <summary>
    /// 打开侧边栏
    /// </summary>
    public void OpenPlanetWar()
    {
        transform.gameObject.SetActive(true);
        UI.transform.DOKill();

        // The panel starts off-screen at -575 and slides to -175 over 0.25 seconds.
        UI.transform.localPosition = new Vector3(-175 - 400 * (_mod + 1), 0, 0);

        UI.transform.DOLocalMoveX(-175, 0.25f);

        Game.Instance.AudioManager.PlaySound(AudioType.Ui, 85);
    }

    /// <summary>
    /// 关闭侧边栏
    /// </summary>
    public void ClosePlanetWar(bool isPlaySound = true)
    {
        if (isPlaySound)
        {
            Game.Instance.AudioManager.PlaySound(AudioType.Ui, 86);
        }
        // Killing the tween also drops a pending open or close OnComplete, so reopening during a
        // close keeps the panel active.
        UI.transform.DOKill();
        // The panel slides back to -575 over 0.15 seconds, then is deactivated.
        UI.transform.DOLocalMoveX(-175 - 400 * (_mod + 1), 0.15f).OnComplete(() =>
        {
            transform.gameObject.SetActive(false);
        });

    }
}
