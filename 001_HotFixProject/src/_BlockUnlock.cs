/*
 * Tracks whether each city ground block is unlocked and drives one _BlockUnlockItem per block. It
 * compares the player's current main mission with a per-block unlock mission, using each mission's
 * show sequence. A block whose mission comes earlier is unlocked, one whose mission matches
 * becomes clickable and plays its unlock timeline on click, and one whose mission comes later
 * stays locked. The constructor builds the items, and Start publishes the instance, subscribes to
 * mission rewards and sets the first states. Update must be called every frame to advance the
 * running unlock timelines.
 */
using System.Collections.Generic;
using UnityEngine;

public class _BlockUnlock {
    public enum BlockId {
        Main,
        Port,
        WareHouse,
        Factory,
        Res,
        GalaxyCenter
    }

    /// <summary>
    /// Indexed by (int)BlockId. Slot 0 (Main) is never filled, the status loops start at 1, and the
    /// set and play methods return early for Main.
    /// </summary>
    _BlockUnlockItem[] _blocks;
    List<JDTimeLine> _timeLines;
    /// <summary>
    /// Mission ids whose show sequence gates each block. UpdateStatus and UpdateStatusInit pass the
    /// id to Cfg.Mission.GetMissionShowSeq to get that sequence.
    /// </summary>
    Dictionary<BlockId, int> UnlockMids = new Dictionary<BlockId, int>() {
        { BlockId.Main, 0},
        { BlockId.Port, 678},
        { BlockId.WareHouse, 420},
        { BlockId.Factory, 320},
        { BlockId.Res, 30},
        { BlockId.GalaxyCenter, 10091},
    };
    /// <summary>
    /// Only Main starts as true. UpdateStatus skips every block already marked true, so an unlocked
    /// block is not re-evaluated after later rewards.
    /// </summary>
    Dictionary<BlockId, bool> IsUnlocked = new Dictionary<BlockId, bool>() {
        { BlockId.Main, true},
        { BlockId.Port, false},
        { BlockId.WareHouse, false},
        { BlockId.Factory, false},
        { BlockId.Res, false},
        { BlockId.GalaxyCenter, false},
    };
    Dictionary<BlockId, Vector3> EffectPos = new Dictionary<BlockId, Vector3>() {
        { BlockId.Main, Vector3.zero },
        { BlockId.Port, new Vector3(-56.6f, 0, -57.1f)},
        { BlockId.WareHouse, new Vector3(70.6f, 0, -19.7f)},
        { BlockId.Factory, new Vector3(0, 0, -8.5f)},
        { BlockId.Res, new Vector3(0, 0, 60)},
        { BlockId.GalaxyCenter, new Vector3(-38.3f, 0, -92f)},
    };
    
    public static _BlockUnlock Instance;

    void InitEvents() {
        EventCenter.Instance.MissionGotReward.AddListener(OnMissionGotReward);
    }

    public _BlockUnlock(Transform root) {
        _blocks = new _BlockUnlockItem[6];
        _timeLines = new List<JDTimeLine>();
        var g = root.Find("Scene/Ground");
        var m = root.Find("Scene/Meteorite");

        // The slot indices match the enum values Port through GalaxyCenter, which lets (int)id
        // select the right item.
        _blocks[1] = new _BlockUnlockItem(g.Find("Ground_port"), m, "port");
        _blocks[2] = new _BlockUnlockItem(g.Find("Ground_warehouse"), m, "warehouse");
        _blocks[3] = new _BlockUnlockItem(g.Find("Ground_factroy"), m, "factroy");
        _blocks[4] = new _BlockUnlockItem(g.Find("Ground_res"), m, "res");
        _blocks[5] = new _BlockUnlockItem(g.Find("Ground_galaxycenter"), m, "galaxycenter");
    }

    public void Start() {
        Instance = this;
        InitEvents();
        UpdateStatusInit();
    }

    void OnMissionGotReward(int mid) {
        UpdateStatus();
    }

    void UpdateStatus() {
        for (int i = 1; i < _blocks.Length; i++) {
            var blockId = (BlockId)i;
            if (!IsUnlocked[blockId]) {
                // With no main mission the current sequence counts as 9999. Example: main show_seq
                // 12 and a block target of 10 gives unlocked, a target of 12 gives clickable, and
                // a target of 15 gives locked.
                var m = Uinfo.Instance.Mission.MissionList.main_mission;
                var mainMissionSeq = m == null ? 9999 :
                    Cfg.Mission.GetData(m.tid).show_seq;
                var mid = UnlockMids[blockId];
                var targetMissionSeq = Cfg.Mission.GetMissionShowSeq(mid, 9999);
                if (targetMissionSeq < mainMissionSeq) {
                    SetBlockUnlocked(blockId);
                } else if (targetMissionSeq == mainMissionSeq) {
                    SetBlockUnlockable(blockId);
                } else {
                    SetBlockLocked(blockId);
                }
            }
        }
    }

    /// <summary>
    /// Unlike UpdateStatus, this checks every block, including ones already marked unlocked. On a
    /// sequence match it shows the block unlocked straight away if the main mission is already
    /// finished, and makes it clickable only while the mission is unfinished.
    /// </summary>
    void UpdateStatusInit() {
        for (int i = 1; i < _blocks.Length; i++) {
            var m = Uinfo.Instance.Mission.MissionList.main_mission;
            var mainMissionSeq = m == null ? 9999 :
                Cfg.Mission.GetMissionShowSeq(m.tid);
            var blockId = (BlockId)i;            
            var mid = UnlockMids[(BlockId)i];
            var targetMissionSeq = Cfg.Mission.GetMissionShowSeq(mid);
            if (targetMissionSeq < mainMissionSeq) {
                SetBlockUnlocked(blockId);
            } else if (targetMissionSeq == mainMissionSeq) {
                if (m.finished == 0) {
                    SetBlockUnlockable(blockId);
                } else {
                    SetBlockUnlocked(blockId);
                }
            } else {
                SetBlockLocked(blockId);
            }
        }
    }

    public void Update() {
        // Iterates backwards so that RemoveAt does not shift entries that have not been visited
        // yet.
        for (int i = _timeLines.Count - 1; i >= 0; i--) {
            if (_timeLines[i] != null) {
                _timeLines[i].Update();
            } else {
                _timeLines.RemoveAt(i);
            }
        }
    }

    public void SetBlockUnlockable(BlockId id) {
        if (id == BlockId.Main) { return; }

        // Blocks that are already unlockable are skipped, so repeated rewards do not rebind the
        // click handler or stack effects.
        if (_blocks[(int)id].IsUnlockable()) { return; }

        _blocks[(int)id].SetBlockUnlockable(() => {
            PlayBlockUnlock(id);
        }, EffectPos[id]);
    }

    void PlayBlockUnlock(BlockId id) {
        if (id == BlockId.Main) { return; }

        AudioManager.Instace.PlaySound(AudioType.ST_BLOCKUNLOCK_2, 66);
        var timeLine = _blocks[(int)id].PlayBlockUnlock(() => {
            // The block is marked unlocked only when the item's timeline finishes. Then the server
            // is sent "missionUnlockSomeLand" with an empty array, and its reply is ignored.
            IsUnlocked[id] = true;
            Rpc.SendWithTouchBlocking("missionUnlockSomeLand", "[]", data => {
            });
        });
        // Kept in the list so that Update ticks this timeline each frame.
        _timeLines.Add(timeLine);
    }

    void SetBlockLocked(BlockId id) {
        if (id == BlockId.Main) { return; }
        IsUnlocked[id] = false;
        _blocks[(int)id].SetBlockLocked();
    }

    void SetBlockUnlocked(BlockId id) {
        if (id == BlockId.Main) { return; }
        IsUnlocked[id] = true;
        _blocks[(int)id].SetBlockUnlocked();
    }

    public GameObject FindBlockFr(BlockId id) {
        return _blocks[(int)id].GetBlockFr();
    }

    public void DoMoveToBlock(BlockId id) {
        // Main, or any id not listed below, leaves 0, and the method then returns without moving
        // the camera.
        int targetId = 0;
        switch (id) {
            case BlockId.Res:
                targetId = BuildingId.RES;
                break;
            case BlockId.Factory:
                targetId = BuildingId.FACTORY;
                break;
            case BlockId.Port:
                targetId = BuildingId.PORT;
                break;
            case BlockId.WareHouse:
                targetId = BuildingId.WAREHOUSE;
                break;
            case BlockId.GalaxyCenter:
                targetId = BuildingId.GALAXY_CENTER;
                break;
        }

        if (targetId == 0) {
            return;
        }

        _CityMoveHelper.Instance.MoveToTargetBuildingPos(targetId);
    }
}
