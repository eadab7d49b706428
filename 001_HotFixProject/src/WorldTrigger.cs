/*
 * Holds world-scene flags and pending requests that one part of the code sets and another later
 * consumes. Many readers return the stored value and reset it in the same call, so each request is
 * acted on once. Pending planet ids use 0 for none, and the per-TriggerType dictionary holds only
 * 0 or 1. The instance is created on first access, and Init loads the auto-ship-soldier flag.
 */
using System;
using System.Collections.Generic;

public enum TriggerType {
    Building,
    
    /// <summary>
    /// 触发节点状态请求刷新
    /// </summary>
    PlanetStateChanged,    
}

///作用: 控制世界场景何时加载物件，何时回收 ( _world_sign) 、攻击士兵船加载回收。
public class WorldTrigger {
    private static WorldTrigger _inst;

	/// <summary>
	/// First access creates the instance and runs Init, which may send an RPC for the auto-ship
	/// flag.
	/// </summary>
	public static WorldTrigger Inst{
		get{
			if(_inst == null) {
				_inst = new WorldTrigger();
				_inst.Init();
			}
			return _inst;
		}
	}

    /// <summary>
    /// Stays 1.0 until a scroll target is set; the one-argument scroll overload sets 0.5.
    /// </summary>
    private float _scrollTime = 1.0f;

    private bool _inAnimation;

    private bool _quitWorldClick;
    private bool _autoShipSoldier;

    private bool _checkExUI;

    private int _nextFocus;

    private bool _click;

    private int _focus;
    // 刚刚进入游戏的特殊处理
    private bool _skipWorldEnter = false;

    private int _nextPlanetId_scroll = 0;
    private int _nextPlanetId = 0;
    private Action _acAfterJump;

    private Dictionary<TriggerType, int> _triggers = new Dictionary<TriggerType, int>();

    private bool _worldUpdate;
    private bool _worldTransition;

	private void Init() {
        RefreshAutoShipSoldier();
    }

    public bool CheckSceneInAnimation() {
        return _inAnimation;
    }

    public void SetSceneInAnimation(bool x) {
        _inAnimation = x;
    }

    public void SetQuitClick() {
        _quitWorldClick = true;
    }

    public bool CheckQuitClick() {
        bool r = _quitWorldClick;
        _quitWorldClick = false;
        return r;
    }

    public bool AutoShipSoldier() {
        return _autoShipSoldier;
    }

    public void SetAutoShipSoldier(bool x) {
        _autoShipSoldier = x;
    }

    /// <summary>
    /// Returns without calling a when Uinfo.Instance is null. Without tech 15001 the flag is
    /// cleared and a runs at once; otherwise the flag comes from the getAutoGiveSoldier reply, true
    /// only when it is exactly 1, and a runs inside that callback.
    /// </summary>
    public void RefreshAutoShipSoldier(Action a = null) {
        if(Uinfo.Instance == null)
            return;

        if(Uinfo.Instance.Tech.HasFinished(15001) == false) {
            _autoShipSoldier = false;
            if(a != null)
                a();
        } else {
            Rpc.Send<int>("getAutoGiveSoldier", null, (int data) => {
                _autoShipSoldier =  data == 1;
                if(a != null)
                    a();
            });
        }
    }

    public bool CheckExUI() {
        bool r = _checkExUI;
        _checkExUI = false;
        return r;
    }

    public void SetCheckExUI() {
        _checkExUI = true;
    }

    public void SetNextFocus(int pid, bool click = false) {
        _nextFocus = pid;
        _click = click;
    }

    /// <summary>
    /// Only positive ids count as pending; 0, the cleared value, and negatives read as none.
    /// </summary>
    public bool HasNextFocus() {
        return _nextFocus > 0;
    }

    public bool CheckFocusClick() {
        bool r = _click;
        _click = false;
        return r;
    }

    /// <summary>
    /// Keeps the handed-out id in _focus, then clears the pending one.
    /// </summary>
    public int GetNextFocus() {
        _focus = _nextFocus;
        _nextFocus = 0;
        return _focus;
    }

    //刚刚进入游戏的特殊处理
    public void SkipWorldEnter() {
        _skipWorldEnter = true;
    }

    public bool CheckSkipWorldEnter() {
        bool r = _skipWorldEnter;
        _skipWorldEnter = false;
        return r;
    }

    public Action GetAcAfterJump() {
        Action ac = _acAfterJump;
        _acAfterJump = null;
        return ac;
        
    }

    public int GetNextTargetPos() {
        int pid = _nextPlanetId;
        _nextPlanetId = 0;
        return pid;
    }

    public int GetNextTargetPos_scroll() {
        int pid = _nextPlanetId_scroll;
        _nextPlanetId_scroll = 0;
        return pid;
    }

    public void SetAcAfterJump(Action ac) {
        _acAfterJump = ac;
    }

    public void SetNextTargetPos(int pid) {
        _nextPlanetId = pid;
    }

    /// <summary>
    /// Scrolls over 0.5 and also queues a focus on the same planet without a click.
    /// </summary>
    public void SetNextTargetPos_scroll(int pid) {
        SetNextTargetPos_scroll(pid, 0.5f);

        SetNextFocus(pid, false);
    }

    /// <summary>
    /// Clears any pending direct jump, so a scroll request replaces it; SetNextTargetPos does not
    /// clear a pending scroll in return.
    /// </summary>
    public void SetNextTargetPos_scroll(int pid, float time) {
        _nextPlanetId_scroll = pid;
        _scrollTime = time;
        _nextPlanetId = 0;
    }

    public bool CheckNextTargetPos() {
        return _nextPlanetId > 0;
    }

    public bool CheckNextTargetPos_scroll() {
        return _nextPlanetId_scroll > 0;
    }

    public float GetscrollTime() {
        return _scrollTime;
    }

    public void SetWorldUpdate(bool x) {
        _worldUpdate = x;
    }

    public bool CheckWorldUpdate() {
        return _worldUpdate;
    }

    public void SetWorldTransition() {
        _worldTransition = true;
    }

    public void SetWorldTransition(bool x) {
        _worldTransition = x;
    }

    public bool CheckWorldTransition() {
        return _worldTransition;
    }


    /// <summary>
    /// Flags are not counted: setting the same type twice before a read still leaves 1.
    /// </summary>
    public void SetTrigger(TriggerType type) {
        if(CheckTrigger(type) == 0) {
            _triggers[type] = 1;
        }
    }

    /// <summary>
    /// A missing type is inserted with 0, so even a plain query adds a dictionary entry.
    /// </summary>
    public int CheckTrigger(TriggerType type) {
        if(!_triggers.ContainsKey(type)) {
            _triggers.Add(type, 0);
        }
        return _triggers[type];
    }

    /// <summary>
    /// Read and reset: after two SetTrigger calls, the first GetTrigger returns 1 and the next
    /// returns 0.
    /// </summary>
    public int GetTrigger(TriggerType type) {
        int x = CheckTrigger(type);
        _triggers[type] = 0;
        return x;
    }


}
