using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Task bar of the main menu: the ship that the current main-line mission unlocks (from the
/// ship pre-unlock table), with its icon and the mission; tapping it previews the ship. Hidden
/// when the current main mission unlocks no ship. Refreshed when missions change.
/// </summary>
public class _ShipPreUnlock : JDBehaviour
{
    private Image _imgShip;
    private Text _textDesc;
    private Button _btn;
    private int _shipId;

    public override void Awake()
    {
        _imgShip = transform.Find<Image>("Ship/Icon", true);
        _textDesc = transform.FindText("Text", true);
        _btn = transform.GetComponent<Button>();
        _btn.onClick.SetListener(() =>
        {
            if (_shipId != 0)
            {
                DialogManager.Show<_D_ShipDisplay>().OnShowPreview(_shipId);
            }
        });
        EventCenter.Instance.MissionRefresh.AddListener(list => Refresh());
        EventCenter.Instance.MissionGotReward.AddListener(mid => Refresh());
        Refresh();
    }

    private void Refresh()
    {
        if (!gameObject)
        {
            return;
        }
        _shipId = 0;
        int mainMission = 0;
        foreach (P_Mission m in Uinfo.Instance.Mission.MissionList.mission)
        {
            if (m.gtype == MissionType.Main)
            {
                mainMission = m.tid;
                break;
            }
        }
        if (mainMission != 0)
        {
            foreach (int shipId in Cfg.Ship.PlayerData.Keys)
            {
                if (Cfg.ShipPreUnlockMission.GetMission(shipId) == mainMission)
                {
                    _shipId = shipId;
                    break;
                }
            }
        }
        gameObject.SetActive(_shipId != 0);
        if (_shipId != 0)
        {
            _imgShip.sprite = Cfg.Ship.GetShipIcon(_shipId, 0);
            _textDesc.text = string.Format(Lang.Get("完成任务\"{0}\"解锁{1}"), Cfg.Mission.GetName(mainMission), Cfg.Ship.GetShipName(_shipId));
        }
    }
}
