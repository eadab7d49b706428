/*
 * Converts castle ids to grid coordinates and back, maps grid offsets to rotated scene offsets and
 * back, and answers range and area queries on a grid of cells 1..500 split into 25 square areas of
 * 100 by 100. An id packs a position as 1000000 + x*1000 + y, so PlanetId_to_WorldPos undoes
 * WorldPosToPlanetId and XY_to_CastleId for x and y in 0..999. The scene methods turn a grid
 * offset onto diagonal screen axes, and the ScenePos and LocalPos methods solve those equations in
 * reverse. Intermediate values live in static fields, so concurrent calls would overwrite each
 * other's values.
 */
using System.Collections.Generic;
using UnityEngine;

public static class WorldPositionCul
{
    /// <summary>
    /// Scratch vectors for DisPoint2Line_2; their values mean nothing between calls.
    /// </summary>
    static Vector2 vec1;
    static Vector2 vec2;
    static Vector2 vecProj;
    //计算点到线段所在直线距离的平方
    public static float DisPoint2Line_2(float pointx, float pointy, float[] linePoint1, float[] linePoint2)
    {
        // The squared distance comes from Pythagoras: |point - start|² minus the squared length of
        // that vector's projection on the line. Example: point (3,4) and line (0,0)-(10,0) give 25
        // - 9 = 16, a distance of 4. The infinite line is used, so a point beyond either end is
        // not measured to the endpoint.
        dpv0.Set(pointx, pointy);
        dpv1.Set(linePoint1[0], linePoint1[1]);
        dpv2.Set(linePoint2[0], linePoint2[1]);
        vec1 = dpv0 - dpv1;       //求点到线段起点的向量
        vec2 = dpv2 - dpv1;       //求出线向量
        vecProj = (Vector2)Vector3.Project(vec1, vec2); //求出vec1在vec2上的投影向量

        return Mathf.Pow(Vector3.Magnitude(vec1), 2) - Mathf.Pow(Vector3.Magnitude(vecProj), 2);
    }
    static Vector2 dpv0 = new Vector2();
    static Vector2 dpv1 = new Vector2();
    static Vector2 dpv2 = new Vector2();


    public static void CheckPosList_DisPoint2Line_2(List<int> posListstart, List<int> posListsend, float pointx, float pointy, List<float> rangeList)
    {
        // Results line up by index with the start list, so posListsend must hold at least as many
        // ids as posListstart.
        rangeList.Clear();
        for (int i = 0; i < posListstart.Count; i++)
        {
            rangeList.Add(DisPoint2Line_2(pointx, pointy, PlanetId_to_WorldPos(posListstart[i]), PlanetId_to_WorldPos(posListsend[i])));
        }
    }

    //根据城堡id计算坐标
    public static float[] PlanetId_to_WorldPos(int Cid)
    {
        float[] result = new float[2];
        // Dividing by 1000 drops y, and % 1000 strips the leading 1000000. Example: 1250375 / 1000
        // = 1250, % 1000 = 250, and y = 1250375 % 1000 = 375.
        result[0] = Mathf.FloorToInt((float)(Cid / 1000)) % 1000;
        result[1] = Cid % 1000;
        return result;
    }

    //用于调试
    public static string PlanetId_to_WorldPos_String(int Cid)
    {
        float[] result = PlanetId_to_WorldPos(Cid);
        return "[" + result[0] + "," + result[1] + "]";
    }

    //根据坐标获取城堡id
    public static int WorldPosToPlanetId(float[] pos)
    {
        // The casts truncate, so a fractional position such as 250.7 maps to cell 250.
        int id = 1000000 + (int)pos[0] * 1000 + (int)pos[1];
        return id;
    }

    public static int WorldPosToPlanetId(Vector2 pos)
    {
        return WorldPosToPlanetId(new float[] { pos.x, pos.y });
    }

    //以目标点为World中心，计算物体的世界坐标偏量
    public static float[] WorldPosToScenePos(float[] itemPos, float COS, float SIN, float[] _anchor)
    {
        // Sums and differences of the offset from _anchor give diagonal scene axes: x is
        // COS*(dx+dy) and y is SIN*(dy-dx). Example: item (510,505), anchor (500,500), COS 1 and
        // SIN 0.5 give (15, -2.5).
        float[] result = new float[2];
        float xADD = itemPos[0] - _anchor[0];
        float yADD = itemPos[1] - _anchor[1];

        result[0] = COS * (xADD + yADD);
        result[1] = SIN * (-xADD + yADD);
        return result;
    }

    public static void WorldPosToScenePos_float(float[] itemPos, float COS, float SIN, float[] _anchor,out float x,out float y)
    {
        float xADD = itemPos[0] - _anchor[0];
        float yADD = itemPos[1] - _anchor[1];

        x = COS * (xADD + yADD);
        y = SIN * (-xADD + yADD);
    }
    public static void WorldPosToScenePos_float(float itemPosx,float itemPosy, float COS, float SIN, float[] _anchor, out float x, out float y)
    {
        float xADD = itemPosx - _anchor[0];
        float yADD = itemPosy - _anchor[1];

        x = COS * (xADD + yADD);
        y = SIN * (-xADD + yADD);
    }

    ///根据坐标计算所在区域的序列号
    static public int GetAreaIndex(float[] pos)
    {
        // Areas are numbered row by row, five per row: x picks the row and y the column, each 100
        // cells wide and starting at 1. Example: (250,375) gives 5*2 + 3 = 13. Coordinates 1..500
        // give 0..24, and a coordinate of 0 or less gives a negative part.
        int area = (int)(5 * Mathf.Floor((pos[0] - 1) / 100) + Mathf.Floor((pos[1] - 1) / 100));
        return area;
    }
    ///根据坐标计算所在区域的序列号
    static public int GetAreaIndex(float posx,float posy)
    {
        int area = (int)(5 * Mathf.Floor((posx - 1) / 100) + Mathf.Floor((posy - 1) / 100));
        return area;
    }

    ///根据坐标计算所在区域的序列号
    static public int GetAreaIndex(int pos)
    {
        return GetAreaIndex(PlanetId_to_WorldPos(pos));
    } 
    public static int XY_to_CastleId(int x, int y)
    {
        int cid = 1000000 + x * 1000 + y;
        return cid;
    }

    /// <summary>
    /// Inverse of the rotation for a difference vector with no anchor. COS and SIN must be nonzero.
    /// </summary>
    public static float[] mathToMap_delta(float[] d, float COS, float SIN)
    {
        float[] result = new float[2];
        result[0] = 0.5f * ((d[0] / COS) - (d[1] / SIN));
        result[1] = 0.5f * ((d[0] / COS) + (d[1] / SIN));
        return result;
    }

    //根据目标点坐标计算世界坐标
    public static float[] ScenePosToWorldPos(float[] scenePos, float COS, float SIN, float[] _anchor)
    {
        float[] result = new float[2];
        //相对于世界中心位置的偏差
        float disX = scenePos[0];
        float disY = scenePos[1];
        //根据偏差和cos计算出偏差属于世界坐标的哪一方向上的偏差
        result[0] = ((disX / COS) - (disY / SIN)) / 2 + _anchor[0];
        result[1] = ((disX / COS) + (disY / SIN)) / 2 + _anchor[1];

        return result;
    }

    //根据目标点坐标计算世界坐标
    public static void ScenePosToWorldPos_float(float[] scenePos, float COS, float SIN, float[] _anchor, out float x, out float y)
    {
        //相对于世界中心位置的偏差
        float disX = scenePos[0];
        float disY = scenePos[1];
        //根据偏差和cos计算出偏差属于世界坐标的哪一方向上的偏差
        x = ((disX / COS) - (disY / SIN)) / 2 + _anchor[0];
        y = ((disX / COS) + (disY / SIN)) / 2 + _anchor[1];
    }

    public static float[] LocalPosToWorldPos_Base(float[] _localPos, float[] _centerPos, float _unitSize, float COS, float SIN)
    {
        float[] result = new float[2];
        //相对于世界中心位置的偏差
        float disX = _localPos[0];
        float disY = _localPos[1];
        //根据偏差和cos计算出偏差属于世界坐标的哪一方向上的偏差
        result[0] = ((disX / (COS * _unitSize)) - (disY / (SIN * _unitSize))) / 2 + _centerPos[0];
        result[1] = ((disX / (COS * _unitSize)) + (disY / (SIN * _unitSize))) / 2 + _centerPos[1];

        return result;
    }

    public static float[] WorldPosToScenePosBase(float[] itemPos, float[] center, float unitSize, float COS, float SIN)
    {
        float[] result = new float[2];
        float xADD = itemPos[0] - center[0];
        float yADD = itemPos[1] - center[1];

        result[0] = COS * unitSize * (xADD + yADD);
        result[1] = SIN * unitSize * (-xADD + yADD);
        return result;
    }

    public static float GetPositionDistance(float[] p1, float[] p2)
    {
        // Chebyshev distance, the larger of the two axis differences, so (1,1) to (4,3) is 3.
        return Mathf.Max(Mathf.Abs(p1[0] - p2[0]), Mathf.Abs(p1[1] - p2[1]));
    }

    //验证是否在万向打的范围中，POS按照实际值偏移（比如目标点[500,500]的坐标就是[0,0]）
    public static bool CheckPosInRange(float[] pos, float[] WorldPosFloat, int ExtraRange, float _longRange, float _shortRange)
    {
        return CheckPosInRange(pos[0], pos[1], WorldPosFloat[0], WorldPosFloat[1], ExtraRange, _longRange, _shortRange);
    }
    /// <summary>
    /// 判断某点是否在万向打的范围中，POS按照实际值偏移（比如目标点[500,500]的坐标就是[0,0]）
    /// </summary>
    public static bool CheckPosInRange(float x, float y, float WorldPosFloatx, float WorldPosFloaty, int ExtraRange, float _longRange, float _shortRange)
    {
        checkRangeWorldPos.Set(WorldPosFloatx, WorldPosFloaty);
        ExtraRange = 0;
        // The four corners bound a rectangle that lies along the scene axes. The tests reduce to
        // |dx+dy| <= 2*_shortRange and |dy-dx| <= 2*_longRange around the center. Example: center
        // (250,250), long 10 and short 5: (255,255) has a sum of 10 and passes, and (256,255) has
        // a sum of 11 and fails. Both coordinates must also lie strictly between 0 and 501.
        p0.Set(-(_longRange + ExtraRange) + checkRangeWorldPos.x, _longRange + ExtraRange + checkRangeWorldPos.y);
        p1.Set(_shortRange + ExtraRange + checkRangeWorldPos.x, _shortRange + ExtraRange + checkRangeWorldPos.y);
        p2.Set(-(_shortRange + ExtraRange) + checkRangeWorldPos.x, -(_shortRange + ExtraRange) + checkRangeWorldPos.y);
        p3.Set(_longRange + ExtraRange + checkRangeWorldPos.x, -(_longRange + ExtraRange) + checkRangeWorldPos.y);
        if (x > 0 && y > 0 && x < 501 && y < 501  && //判断坐标范围
            y <= x + (p0.y - p0.x) && //判断点是否在p0p1的左边
            y <= -x + (p1.y + p1.x) && //判断点是否在p1p2的左边
            y >= -x + (p2.x + p2.y) &&//判断点是否在p2p3的右边
            y >= x + (p3.y - p3.x))//判断点是否在p3p0的右边
        {
            return true;
        }
        return false;
    }
    static Vector2 checkRangeWorldPos = new Vector2();
    static Vector2 p0 = new Vector2();
    static Vector2 p1 = new Vector2();
    static Vector2 p2 = new Vector2();
    static Vector2 p3 = new Vector2();

    //获取区域极值
    static int areaX;
    static int areaY;
    static int cid;
    public static void GetAreaEdge(int areaIndex, out int maxX, out int minX, out int maxY, out int minY)
    {
        // Reverses GetAreaIndex by finding the area's center and spanning 100 cells, from
        // center-49 to center+50. Example: area 13 has center (250,350), x 201..300 and y
        // 301..400.
        areaX = Mathf.FloorToInt((float)(areaIndex / 5)) * 100 + 50;
        areaY = (areaIndex) % 5 * 100 + 50;
        maxX = areaX + 50;
        minX = areaX - 49;
        maxY = areaY + 50;
        minY = areaY - 49;
    }
    static int maxX;
    static int minX;
    static int maxY;
    static int minY;
    public static void WorldGetVisibleArea(float posx, float posy, float _longRange, float _shortRange, int SEE_RADIUS, List<int> _updateList)
    {
        // Only the area that holds the position is scanned, clipped to a square of SEE_RADIUS
        // around the position, so a range that crosses an area border is cut at that border.
        // Example: (250,375) with radius 30 scans x 220..280 and y 345..400.
        GetAreaEdge(WorldPositionCul.GetAreaIndex(posx, posy), out maxX, out minX, out maxY, out minY);
        _updateList.Clear();
        maxX = Mathf.Min(maxX, (int)posx + SEE_RADIUS);
        minX = Mathf.Max(minX, (int)posx - SEE_RADIUS);
        maxY = Mathf.Min(maxY, (int)posy + SEE_RADIUS);
        minY = Mathf.Max(minY, (int)posy - SEE_RADIUS);
        for (int x = minX; x <= maxX; x++)
        {
            for (int y = minY; y <= maxY; y++)
            {
                if (CheckPosInRange(x, y, posx, posy, 1, _longRange, _shortRange))
                {
                    cid = XY_to_CastleId(x, y);
                    _updateList.Add(cid);
                }
            }
        }
    }

    static float[] WorldPos = new float[2];
    static int maxX2;
    static int minX2;
    static int maxY2;
    static int minY2; 
    static float[] checkpos;
    public static void CheckListPosInRange(List<int> posList,float WorldPosX,float WorldPosY, int extraRange, float _longRange, float _shortRange, List<int> keyList)
    {
        keyList.Clear();
        // Collects the ids that are out of view: those outside the area that holds the world
        // position, or outside the range rectangle. This is the opposite of what
        // WorldGetVisibleArea keeps.
        GetAreaEdge(WorldPositionCul.GetAreaIndex(WorldPosX, WorldPosY), out maxX2, out minX2, out maxY2, out minY2);
        WorldPos[0] = WorldPosX;
        WorldPos[1] = WorldPosY;
        for (int i = 0; i < posList.Count; i++)
        {
            checkpos = PlanetId_to_WorldPos(posList[i]);
            if (checkpos[0] < minX2 || checkpos[0] > maxX2 || checkpos[1] < minY2 || checkpos[1] > maxY2 || //判断区域
                !CheckPosInRange(checkpos, WorldPos, extraRange, _longRange, _shortRange))
            {
                keyList.Add(posList[i]);
            }
        }
    }
}
