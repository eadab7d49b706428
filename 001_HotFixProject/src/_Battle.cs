using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Battle replay of the "Battle" scene. Initialize takes the scene root (camera "Camera", UI
/// "BattleUI", effect layers "Effects", ship slots "Ships/Atk/0.." and "Ships/Def/0.."). Show
/// fetches a battle report, switches to the Battle scene, builds one BattleUnit per ship and plays
/// the rounds: each fire record goes from the round's attacker to its target (the hit lowers the
/// target's hp, a dead ship explodes), splash records are relayed by the target's ScatterRelay.
/// When the rounds are done the previous scene comes back and the callback runs.
/// </summary>
public class _Battle
{
    private const float RoundInterval = 1.2f;

    public static _Battle Instance { get; private set; }

    public Transform BattleUI { get; private set; }
    public Camera camera { get; private set; }

    private Transform _root;
    private BattleEffectSystem _effects;
    private readonly Context<BattleUnit> _context = new Context<BattleUnit>();
    private readonly ExecutableSystems _systems = new ExecutableSystems();
    private readonly Dictionary<int, BattleUnit> _units = new Dictionary<int, BattleUnit>();
    private P_BattleReport _report;
    private int _round;
    private float _nextRoundTime;
    private bool _playing;
    private Action _onEnd;

    public _Battle()
    {
        Instance = this;
    }

    public void Initialize(Transform root)
    {
        Instance = this;
        _root = root;
        camera = root.Find<Camera>("Camera", true);
        BattleUI = root.Find("BattleUI");
        _effects = root.Find("Effects").gameObject.AddBehaviour<BattleEffectSystem>();
        _effects.InitExecutableSystems(_systems, _context);
        _systems.Activate();
    }

    /// <summary>
    /// Replays the report of a battle of player owner; isDefSide shows it from the defender's side.
    /// </summary>
    public void Show(int owner, string reportId, Action onEnd, bool isDefSide)
    {
        Rpc.SendWithTouchBlocking<P_BattleReport>("getBattleReport", Json.ToJsonString(owner, reportId), report =>
        {
            EventCenter.Instance.TryEnterBattle.Broadcast();
            _GameSceneManager.Instance.SwitchScene("Battle");
            Play(report, isDefSide, onEnd);
        });
    }

    private void Play(P_BattleReport report, bool isDefSide, Action onEnd)
    {
        Clear();
        _report = report;
        _onEnd = onEnd;
        // Own side on the left ("Atk" slots).
        AddShips(isDefSide ? report.def_ships : report.atk_ships, "Ships/Atk/");
        AddShips(isDefSide ? report.atk_ships : report.def_ships, "Ships/Def/");
        _round = 0;
        _nextRoundTime = Time.time + RoundInterval;
        _playing = true;
    }

    private void AddShips(List<P_ShipFightingInfo> ships, string slotPath)
    {
        if (ships == null || _root == null)
        {
            return;
        }
        for (int i = 0; i < ships.Count; i++)
        {
            P_ShipFightingInfo info = ships[i];
            Transform slot = _root.Find(slotPath + i);
            GameObject model = Cfg.Ship.GetShipObject4Show(info.ship_id);
            GameObject go = model != null ? UnityEngine.Object.Instantiate(model, slot) : new GameObject(info.ShipName);
            if (model == null) go.transform.SetParent(slot, false);

            var unit = new BattleUnit();
            unit.AddComponent(BattleEntityComponentId.ShipProperty, unit.CreateShipProperty(info));
            unit.AddComponent(BattleEntityComponentId.Ship, unit.CreateBatteShip(go.transform, info));
            GameObject uiModel = AssetBundleLoader.Load<GameObject>("pfb_BattleShipUI");
            GameObject ui = uiModel != null ? UnityEngine.Object.Instantiate(uiModel, BattleUI) : new GameObject("BattleShipUI");
            if (uiModel == null) ui.transform.SetParent(BattleUI, false);
            unit.AddComponent(BattleEntityComponentId.ShipUI, unit.CreateShipUI(ui));
            unit.GetOrCreateBuffComponent();
            _context.AddEntity(unit);
            _units[info.ship_uuid] = unit;
        }
    }

    public BattleUnit GetShipByUuid(int uuid)
    {
        BattleUnit unit;
        _units.TryGetValue(uuid, out unit);
        return unit;
    }

    public void Update()
    {
        foreach (var unit in _units.Values)
        {
            unit.Update();
        }
        if (_effects)
        {
            _effects.Update();
        }
        _systems.Execute();
        if (!_playing || Time.time < _nextRoundTime)
        {
            return;
        }
        if (_report.rounds == null || _round >= _report.rounds.Count)
        {
            Finish();
            return;
        }
        PlayRound(_report.rounds[_round++]);
        _nextRoundTime = Time.time + RoundInterval;
    }

    private void PlayRound(P_BattleRound round)
    {
        BattleUnit atk = GetShipByUuid(round.atk_uuid);
        if (atk == null || atk.ShipObject == null || atk.ShipObject.IsDieing)
        {
            return;
        }
        if (round.scatter != null)
        {
            foreach (int[] scatter in round.scatter)
            {
                BattleUnit main = GetShipByUuid(scatter.Length > 2 ? scatter[2] : 0);
                if (main != null && round.fire != null && round.fire.Count > 0)
                {
                    main.AddScatterInfo(scatter, round.fire[0]);
                }
            }
        }
        if (round.fire == null)
        {
            return;
        }
        foreach (int[] fire in round.fire)
        {
            BattleUnit def = GetShipByUuid(fire[(int)AttackFireIndex.TargetUuid]);
            if (def != null && def.ShipObject != null && !def.ShipObject.IsDieing)
            {
                atk.DoAttack(def, fire);
            }
        }
    }

    private void Finish()
    {
        _playing = false;
        EventCenter.Instance.CancelEnterBattle.Broadcast();
        _GameSceneManager.Instance.SwitchToLastScene();
        Clear();
        Action cb = _onEnd;
        _onEnd = null;
        if (cb != null)
        {
            cb();
        }
    }

    private void Clear()
    {
        if (_effects)
        {
            _effects.Clear();
        }
        foreach (var unit in _units.Values)
        {
            _context.RemoveEntity(unit);
            unit.InternalDestroy();
        }
        _units.Clear();
    }

    public void OnDestroy()
    {
        Clear();
        _systems.Deactivate();
        _systems.Clear();
        if (Instance == this)
        {
            Instance = null;
        }
    }

    /// <summary>Battle report: both sides' ships and the rounds in order.</summary>
    public class P_BattleReport
    {
        public int win;
        public List<P_ShipFightingInfo> atk_ships;
        public List<P_ShipFightingInfo> def_ships;
        public List<P_BattleRound> rounds;
    }

    /// <summary>One round: the attacker, its fire records (damage, target uuid, damage type) and
    /// splash records (damage, target uuid, uuid of the ship whose hit relays it).</summary>
    public class P_BattleRound
    {
        public int atk_uuid;
        public List<int[]> fire;
        public List<int[]> scatter;
    }
}
