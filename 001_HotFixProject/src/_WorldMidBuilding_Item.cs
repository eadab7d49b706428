/*
 * Holds one prefab with its sight size, grid density and jitter for _WorldMidBuilding. GetObj
 * instantiates a fresh copy on every call, and the parameterless constructor leaves the prefab
 * null.
 */
using UnityEngine;
/// <summary>
/// 地图中型场景中物件的操作， 用于方便_WorldMidBuilding的操作
/// </summary>
public class _WorldMidBuilding_Item
{
    public _WorldMidBuilding_Item(GameObject Obj, WorldVector2 Size, int Density, int DeltaXY)
    {
        obj = Obj;
        size = Size;
        density = Density;
        deltaXY = DeltaXY;
    }
    public _WorldMidBuilding_Item()
    {

    }
    private int density;
    private int deltaXY;
    private GameObject obj;
    private WorldVector2 size;
    public GameObject GetObj()
    {
        return GameObject.Instantiate(obj);
    }
    public int GetDensity()
    {
        return density;
    }
    public int GetDeltaXY()
    {
        return deltaXY;
    }
    public WorldVector2 GetSize()
    {
        return size;
    }
}
