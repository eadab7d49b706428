/*
 * Moves the map view every frame in one of two modes: an eased scroll toward a target planet
 * requested through WorldTrigger, or a fading slide after a drag is released. Both modes, and
 * touch drags from WorldTouchHandler, go through Move, which clamps the position to the bounds of
 * the current area and tells the world to redraw. Freeze stops both modes and is called before
 * each new scroll and on each touch down. Init must run to register Update with the behaviour
 * manager.
 */
using UnityEngine;

/// <summary>
/// 处理地图移动
/// </summary>
public class WorldMove : IUpdate
{
    private _World myWorld;

    /// <summary>
    /// True while an eased scroll toward move_target is in progress.
    /// </summary>
    private bool move_to;
    private float _scrollTime = 0.5f;
    private WorldVector2 move_startPos = new WorldVector2();
    private WorldVector2 move_target = new WorldVector2();
    private bool inertia_state;
    /// <summary>
    /// Seconds over which a released slide slows to zero.
    /// </summary>
    private float slideTime = 1.2f;
    private WorldVector2 inertia_speed = new WorldVector2();
    private float inertia_ts;

    public WorldVector2 areaCenter = new WorldVector2();

    private float mapx;
    private float mapy;
    private float area_x;
    private float area_y;
    private float delta_time;

    private float disX;
    private float disY;
    private float map_x;
    private float map_y;
    private float dx;
    private float dy;
    public int AreaIndex;
    private int max_x;
    private int max_y;
    private int min_x;
    private int min_y;
    private float my;
    private float mx;

    /// <summary>
    /// Distance on each axis under which a scroll counts as arrived.
    /// </summary>
    private static float P_SIZE = 0.001f;

    private void init()
    {
        move_to = false;
        move_target = new WorldVector2()
        {
            x = 1f,
            y = 1f
        };
    }
    private void initInertiaState()
    {
        inertia_state = false;
        inertia_ts = Time.time;
        inertia_speed = new WorldVector2()
        {
            x = 0,
            y = 0
        };
    }

    public bool hasInertia()
    {
        return inertia_state;
    }
    public void Freeze()
    {
        inertia_state = false;
        move_to = false;
    }
    public void setInertiaState(bool state, WorldVector2 speed)
    {
        inertia_state = state;
        inertia_speed = speed;
        inertia_ts = Time.time;
    }

	/// <summary>
	/// Accepts a target only inside the current 100-unit cell. Otherwise the view just stops,
	/// because Freeze has already run.
	/// </summary>
	private void ScrollToPos(WorldVector2 tgtPos)
    {
        Freeze();
        mapx = tgtPos.x;
        mapy = tgtPos.y;
        // Cell centre. For example, x = 234 gives ceil(2.34) = 3, then (3 − 1) × 100 + 50.5 =
        // 250.5, so targets with x from 201 to 300 are accepted.
        area_x = (Mathf.Ceil(WorldPosition.Inst.Position().x / 100) - 1) * 100 + 50.5f;
        area_y = (Mathf.Ceil(WorldPosition.Inst.Position().y / 100) - 1) * 100 + 50.5f;
        if (Mathf.Abs(mapx - area_x) <= 49.5f && Mathf.Abs(mapy - area_y) <= 49.5f)
        {
            move_startPos.x = WorldPosition.Inst.Position().x;
            move_startPos.y = WorldPosition.Inst.Position().y;
            move_target.x = mapx;
            move_target.y = mapy;
            move_to = true;
        }
        
        // The scroll duration is read again from WorldTrigger on every scroll request.
        _scrollTime = WorldTrigger.Inst.GetscrollTime();
    }


    /// <summary>
    /// mono ,frame update
    /// </summary>
    public void Update()
    {
        if (WorldTrigger.Inst.CheckNextTargetPos_scroll())
        {
            WorldVector2 w = WorldPosition.PlanetId_to_WorldPos(WorldTrigger.Inst.GetNextTargetPos_scroll());
            ScrollToPos(w);
        }
        dx = 0;
        dy = 0;
        if (move_to)
        {
            delta_time = Time.deltaTime;
            map_x = WorldPosition.Inst.GetX();
            map_y = WorldPosition.Inst.GetY();
            disX = move_target.x - map_x;
            disY = move_target.y - map_y;
            // Stops only when both axes are within P_SIZE.
            if (Mathf.Abs(disX) < P_SIZE && Mathf.Abs(disY) < P_SIZE)
            {
                move_to = false;
            }
            else
            {
                // Each frame covers the fraction deltaTime / _scrollTime of the remaining gap, so
                // the motion slows as it nears the target. For example, a gap of 10 with deltaTime
                // 0.016 and _scrollTime 0.5 moves 0.32.
                dx = (move_target.x - map_x) * (delta_time / _scrollTime);
                dy = (move_target.y - map_y) * (delta_time / _scrollTime);
                // A frame longer than _scrollTime would overshoot, so the step is capped at the
                // remaining distance.
                if (Mathf.Abs(dx) > Mathf.Abs(disX)) dx = disX;
                if (Mathf.Abs(dy) > Mathf.Abs(disY)) dy = disY;
            }
        }
        else if (inertia_state)
        {
            var dt = Time.time - inertia_ts;
            if (dt < slideTime)
            {
                // The speed is negated, because it holds the drag delta and the view moves
                // opposite to the drag. It decays linearly per frame. For example, speed 0.3 at
                // 0.6 s gives 0.3 × 0.5 = 0.15.
                dx = -inertia_speed.x * (1 - dt / slideTime);
                dy = -inertia_speed.y * (1 - dt / slideTime);
            }
            else
            {
                inertia_state = false;
            }
        }
        if (dx != 0 || dy != 0) Move(dx, dy);
    }

    public GameObject gameObject
    {
        get { return myWorld.GetGameObject(); }
    }

    /// <summary>
    /// 轴向偏移
    /// </summary>
    public void Move(float dx, float dy)
    {
        // The area and its bounds are recomputed on every move from the current position.
        AreaIndex = WorldPositionCul.GetAreaIndex(WorldPosition.Inst.Position().ToFloat());
        areaCenter.SetValue(WorldPositionCul.PlanetId_to_WorldPos(WorldUtils.GetAreaCenterPlanetId(AreaIndex)));
        // Allowed range is centre − 49 to centre + 50 on each axis.
        max_x = (int)areaCenter.x + 50;
        max_y = (int)areaCenter.y + 50;
        min_x = (int)areaCenter.x - 49;
        min_y = (int)areaCenter.y - 49;
        mx = WorldPosition.Inst.Position().x + dx;
        my = WorldPosition.Inst.Position().y + dy;
        mx = Mathf.Max(min_x, Mathf.Min(max_x, mx));
        my = Mathf.Max(min_y, Mathf.Min(max_y, my));
        WorldPosition.Inst.SetPosition(mx, my);
        myWorld.MoveWorld();
    }
    public void Init(_World world)
    {
        myWorld = world;
        init();
        initInertiaState();
        // Registration is what makes Update run each frame.
        JDBehaviourManager.RegisterUpdateBehaviour(this);
    }
}
