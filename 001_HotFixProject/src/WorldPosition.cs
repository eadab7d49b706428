/*
 * Keeps one shared world-map center position and converts between world and scene coordinates. The
 * instance is created on first access to Inst, and Init zeroes both the anchor and the center.
 * Each SetPosition overload clamps both axes into 1 to 500 and then broadcasts WorldCameraMove;
 * the planet-id overload first turns the id into a world position. Conversions and area lookups
 * delegate to WorldPositionCul, passing the unit-scaled cosine and sine plus the anchor, and the
 * static helpers only wrap its float-array results in WorldVector2.
 */
using UnityEngine;

/// VPos 的cos sin值是用来 把primtive配置信息 转为真实2d坐标 的。
public class WorldPosition {
    private static WorldPosition _inst;

    public static WorldPosition Inst {
        get {
            if(_inst == null) {
                _inst = new WorldPosition();
                _inst.Init();
            }

            return _inst;
        }
    }

    /// <summary>
    /// Scaled by UNIT_SIZE once, when the field initializers run at construction; every conversion
    /// below uses this same pair.
    /// </summary>
    private float COS = WorldConfig.UNIT_SIZE * WorldConfig.COS;
    private float SIN = WorldConfig.UNIT_SIZE * WorldConfig.SIN;

    private WorldVector2 _anchor;
    private WorldVector2 _position;             // 中心

    private void Init() {
        _anchor = WorldVector2.zero;
        _position = WorldVector2.zero;
    }

    /// 世界坐标
    public WorldVector2 Position() {
        return new WorldVector2(_position.ToFloat());
    }

    public float GetX() {
        return _position.x;
    }

    public float GetY() {
        return _position.y;
    }

    /// <summary>
    /// Clamps rather than rejects: nx = 0 becomes 1, nx = 612 becomes 500, and 250.7 stays as is.
    /// </summary>
    public void SetPosition(float nx, float ny) {
        _position.x = Mathf.Max(1.0f, Mathf.Min(500f, nx));
        _position.y = Mathf.Max(1.0f, Mathf.Min(500f, ny));

        EventCenter.Instance.WorldCameraMove.Broadcast();
    }

    public void SetPosition(WorldVector2 NewPos) {
        _position.x = Mathf.Max(1.0f, Mathf.Min(500f, NewPos.x));
        _position.y = Mathf.Max(1.0f, Mathf.Min(500f, NewPos.y));

        EventCenter.Instance.WorldCameraMove.Broadcast();
    }

    public void SetPosition(int NewCid) {
        SetPosition(PlanetId_to_WorldPos(NewCid));
    }

    /// <summary>
    /// The int casts truncate toward zero, so a center of (12.9, 3.2) gives "12,3".
    /// </summary>
    public string Position_string() {
        return ((int)_position.x).ToString() + "," + ((int)_position.y).ToString();
    }

    public WorldVector2 WorldPosToScenePos(WorldVector2 itemPos) { // 世界 to 真实, 随unit_size变化。 地图大小和主堡在屏幕上大小随之变化
        return new WorldVector2(WorldPositionCul.WorldPosToScenePos(itemPos.ToFloat(), COS, SIN, _anchor.ToFloat()));
    }

    /// <summary>
    /// Scratch outputs shared by the _float conversions; each result lands here before it is copied
    /// to the caller's out parameters, so these hold the last conversion made.
    /// </summary>
    float outx=0.0f;
    float outy=0.0f;
    public void WorldPosToScenePos_float(WorldVector2 itemPos, out float x, out float y) { // 世界 to 真实, 随unit_size变化。 地图大小和主堡在屏幕上大小随之变化
        WorldPositionCul.WorldPosToScenePos_float(itemPos.ToFloat(), COS, SIN, _anchor.ToFloat(), out outx, out outy);
        x = outx;
        y = outy;
    }

    public void WorldPosToScenePos_float(float wx,float wy, out float x, out float y) { // 世界 to 真实, 随unit_size变化。 地图大小和主堡在屏幕上大小随之变化
        WorldPositionCul.WorldPosToScenePos_float(wx,wy, COS, SIN, _anchor.ToFloat(), out outx, out outy);
        x = outx;
        y = outy;
    }

    public WorldVector2 ScenePosToWorldPos(WorldVector2 scenePos) { // 真实 to 世界.  随unit_size变化
        return new WorldVector2(WorldPositionCul.ScenePosToWorldPos(scenePos.ToFloat(), COS, SIN, _anchor.ToFloat()));
    }

    public void ScenePosToWorldPos_float(WorldVector2 scenePos, out float x, out float y) { // 真实 to 世界.  随unit_size变化
        WorldPositionCul.ScenePosToWorldPos_float(scenePos.ToFloat(), COS, SIN, _anchor.ToFloat(), out outx, out outy);
        x = outx;
        y = outy;
    }

    /// 主堡世界所在区域 左下角 1  右下角 2  右上角 3 左上角 4
    public int GetPlayerAreaIndex() {
        return WorldPositionCul.GetAreaIndex(Uinfo.Instance.Player.Info.castle_id);
    }

    /// <summary>
    /// Maps the current center to a planet id and then to its area, while GetPlayerAreaIndex starts
    /// directly from the castle id.
    /// </summary>
    public int GetNowAreaIndex() {
        return WorldPositionCul.GetAreaIndex(WorldPositionCul.WorldPosToPlanetId(_position.ToFloat()));
    }

    /// <summary>
    /// Goes through the castle's world position and the float-array overload of GetAreaIndex, not
    /// the id overload that GetPlayerAreaIndex uses.
    /// </summary>
    public static int GetPlayerBaseAreaIndex() {
        WorldVector2 pos = PlanetId_to_WorldPos( GetPlayerPlanetId ());
        return WorldPositionCul.GetAreaIndex(pos.ToFloat());
    }

    public static int GetPlayerPlanetId() {
        return Uinfo.Instance.Player.Info.castle_id;

    }

    //for 位置偏移

    public static bool CheckPositionOutRange(WorldVector2 pos) {
        // Uses the same 1 to 500 bounds as the SetPosition clamp; the bounds count as inside, so
        // (1, 500) returns false and (0.5, 10) returns true.
        if(pos.x < 1.0f || pos.x > 500f || pos.y < 1.0f || pos.y > 500f) {
            return true;
        }

        return false;
    }

    public static WorldVector2 PlanetId_to_WorldPos(int Cid) { // 获取主堡类建筑的世界坐标
        return new WorldVector2(WorldPositionCul.PlanetId_to_WorldPos(Cid));
    }

    public static WorldVector2 WorldPosToScenePosBase(float[] itemPos, float[] center, float unitSize, float COS, float SIN) {
        return new WorldVector2(WorldPositionCul.WorldPosToScenePosBase(itemPos, center, unitSize, COS, SIN));
    }

    public static WorldVector2 LocalPosToWorldPos_Base(float[] _localPos, float[] _centerPos, float _unitSize, float COS, float SIN) {
        return new WorldVector2(WorldPositionCul.LocalPosToWorldPos_Base(_localPos, _centerPos, _unitSize, COS, SIN));
    }

    public float[] mathToMap_delta(float[] d) { // 不想暴露sin cos +-
        return WorldPositionCul.mathToMap_delta(d, COS, SIN);
    }
}
