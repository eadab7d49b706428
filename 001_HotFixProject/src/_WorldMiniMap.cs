/*
 * Draws a minimap of the player's current galaxy area. Init caches icon templates from the UI
 * group, wires the background button and events, and runs a first Refresh. Refresh clears old
 * icons and sends two getWorldInfoByPos requests: request 1 fills player castles through
 * AddPlanet, and request 2 fills NPC castles through AddPlanetNPC. Every icon and the root offset
 * go through WorldPosToScenePosBase with the same area centre and constants, so they share one
 * coordinate space. MoveRoot then shifts the root so the camera's world position sits at the
 * parent's origin.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

/// <summary>
/// One entry of a getWorldInfoByPos reply; both request types use it.
/// </summary>
internal class P_MiniMapUnit
{
    public int castle_id;
    public int state;
    public int land_lv;
}

public class _WorldMiniMap
{
    /// <summary>
    /// These three values are passed together to every WorldPosToScenePosBase call; COS and SIN are
    /// the approximate cosine and sine of 30 degrees.
    /// </summary>
    private readonly float _unitSize = 6;
    private readonly float COS = 0.866f;
    private readonly float SIN = 0.5f;

    ObjectGroup UI;

    Transform _root;
    private List<GameObject> _itemList;
    int _myBaseId;

    GameObject _item_me;
    Dictionary<string, GameObject> ITEM_POOL;
    /// <summary>
    /// Scratch values shared by MoveRoot, AddPlanet and AddPlanetNPC. _center is only set inside
    /// the RPC replies and keeps its default until the first reply arrives.
    /// </summary>
    private WorldVector2 _viewPos = new WorldVector2();
    private Vector3 _localPosV3 = new Vector3();
    private Vector3 _localScaleV3 = new Vector3();
    private WorldVector2 _midPos = new WorldVector2();
    private WorldVector2 _newPos = new WorldVector2();
    private WorldVector2 _center = new WorldVector2();


    public void Init(ObjectGroup _ui)
    {
        UI = _ui;
        _root = UI.Get<Transform>("Root");
        _item_me = UI.Get<GameObject>("Image_me");

        _itemList = new List<GameObject>();
        ITEM_POOL = new Dictionary<string, GameObject>();

        string _name;
        // Loads the templates cityicon_00 to cityicon_12 with zero-padded names. These are the
        // same names GetPlanetIconName_player builds.
        for (int i = 0; i <= 12; i++)
        {
            if (i < 10)
            {
                _name = "cityicon_0" + i;

            }
            else
            {
                _name = "cityicon_" + i;
            }

            ITEM_POOL.Add(_name, UI.Get<GameObject>(_name));
        }

        // These are the NPC templates cityicon_100 to cityicon_103. AddPlanetNPC looks them up as
        // "cityicon_10" + state, so state must be 0 to 3 or the dictionary indexer throws.
        for (int i = 100; i <= 103; i++)
        {
            _name = "cityicon_" + i;
            ITEM_POOL.Add(_name, UI.Get<GameObject>(_name));
        }

        UI.Get<UnityEngine.UI.Button>("BG").onClick.AddListener(delegate ()
        {
            _GameSceneManager.Instance.SwitchScene("Galaxy");
        });

        // Runs before the listeners are added, so the map is drawn once even if no event fires.
        Refresh();

        EventCenter.Instance.EntryGalaxyArea.AddListener(delegate (int data)
        {
            Refresh();
        });
        EventCenter.Instance.WorldCameraMove.AddListener(delegate ()
        {
            MoveRoot();
        });

        EventCenter.Instance.Logout.AddListener(ClearAll);
    }

    void MoveRoot()
    {
        _viewPos.SetValue(WorldPosition.Inst.GetX(), WorldPosition.Inst.GetY());
        // Converts the camera's world position into the root's local space. Negating it moves that
        // point to the parent's origin.
        _viewPos = WorldPosition.WorldPosToScenePosBase(_viewPos.ToFloat(), _center.ToFloat(), _unitSize, COS, SIN);
        _localPosV3.x = -_viewPos.x;
        _localPosV3.y = -_viewPos.y;
        _localPosV3.z = 0;
        _root.localPosition = _localPosV3;
    }

    float _localScaleF;
    GameObject _newP;
    void AddPlanet(int id, int state, int land_lv)
    {
        // The player's own base uses the _item_me template and is neither renamed nor rescaled.
        // _myBaseId is set in the reply just before this loop.
        if (id == _myBaseId)
        {
            _newP = GameObject.Instantiate(_item_me);
        }
        else
        {
            _newP = GameObject.Instantiate(ITEM_POOL[GetPlanetIconName_player(state, land_lv)]);
            _newP.name = "player_" + id + "_" + state;

            // For example, land_lv 10 gives 0.9 × 0.8 = 0.72.
            _localScaleF = GetPlanetIconScale(land_lv) * 0.8f;
            _localScaleV3.x = _localScaleF;
            _localScaleV3.y = _localScaleF;
            _localScaleV3.z = _localScaleF;

            _newP.transform.localScale = _localScaleV3;
        }

        // Passing false keeps the local scale set above instead of preserving world scale.
        _newP.transform.SetParent(_root, false);
        _itemList.Add(_newP.gameObject);
        // The castle id itself gives the world coordinate, which then goes through the same
        // conversion that MoveRoot uses.
        _midPos.SetValue(id);
        _newPos = WorldPosition.WorldPosToScenePosBase(_midPos.ToFloat(), _center.ToFloat(), _unitSize, COS, SIN);
        _localPosV3.x = _newPos.x;
        _localPosV3.y = _newPos.y;
        _localPosV3.z = 0;
        _newP.transform.localPosition = _localPosV3;
        _newP.gameObject.SetActive(true);
    }

    void AddPlanetNPC(int id, int state)
    {
        // For example, state 2 selects cityicon_102.
        _newP = GameObject.Instantiate(ITEM_POOL["cityicon_10" + state]);
        _newP.name = "npc_" + id + "_" + state;
        _newP.transform.localScale = ITEM_POOL["cityicon_10" + state].transform.localScale;
        _newP.transform.SetParent(_root, false);
        _itemList.Add(_newP.gameObject);
        _midPos.SetValue(id);
        _newPos = WorldPosition.WorldPosToScenePosBase(_midPos.ToFloat(), _center.ToFloat(), _unitSize, COS, SIN);
        _localPosV3.x = _newPos.x;
        _localPosV3.y = _newPos.y;
        _localPosV3.z = 0;
        _newP.transform.localPosition = _localPosV3;
        _newP.gameObject.SetActive(true);
    }
    void ClearAll()
    {
        // Only clones in _itemList are destroyed; the templates in ITEM_POOL stay. The null check
        // covers a Logout that arrives before Init.
        if (_itemList != null && _itemList.Count > 0)
        {
            for (int i = 0; i < _itemList.Count; i++)
            {
                GameObject.Destroy(_itemList[i]);
            }
            _itemList.Clear();
        }
    }
    void Refresh()
    {
        ClearAll();
        // The two replies are independent. Each one recomputes _center and _myBaseId and calls
        // MoveRoot, so either may arrive first.
        Rpc.Send("getWorldInfoByPos", Json.ToJsonString(1, WorldPosition.Inst.GetNowAreaIndex()), delegate (List<P_MiniMapUnit> data)
        {
            // The centre is the world position of the area's centre planet, offset by half a unit
            // on each axis.
            _center = WorldVector2.Plus(WorldPosition.PlanetId_to_WorldPos(WorldUtils.GetAreaCenterPlanetId(WorldPosition.Inst.GetNowAreaIndex())), new WorldVector2(0.5f, 0.5f));
            _myBaseId = Uinfo.Instance.Player.Info.castle_id;

            for (int i = 0; i < data.Count; i++)
            {
                AddPlanet(data[i].castle_id, data[i].state, data[i].land_lv);
            }
            MoveRoot();
        });
        Rpc.Send("getWorldInfoByPos", Json.ToJsonString(2, WorldPosition.Inst.GetNowAreaIndex()), delegate (List<P_MiniMapUnit> data)
        {
            _center = WorldVector2.Plus(WorldPosition.PlanetId_to_WorldPos(WorldUtils.GetAreaCenterPlanetId(WorldPosition.Inst.GetNowAreaIndex())), new WorldVector2(0.5f, 0.5f));
            _myBaseId = Uinfo.Instance.Player.Info.castle_id;

            for (int i = 0; i < data.Count; i++)
            {
                // Clamping turns a -1 into 0, so that entry maps to cityicon_100.
                data[i].state = Mathf.Max(0, data[i].state);//第一个状态为-1
                AddPlanetNPC(data[i].castle_id, data[i].state);
            }
            MoveRoot();
        });
    }

    /// <summary>
    /// Levels 0–6 give 1.1, 7–12 give 0.9 and 13–18 give 0.8; negative or higher levels give 0.7.
    /// </summary>
    private float GetPlanetIconScale(int land_lv)
    {
        if (land_lv >= 0 && land_lv <= 6)
        {

            return 1.1f;
        }
        else if (land_lv > 6 && land_lv <= 12)
        {
            return 0.9f;
        }
        else if (land_lv > 12 && land_lv <= 18)
        {
            return 0.8f;
        }
        else
        {
            return 0.7f;

        }
    }

    /// <summary>
    /// The state gives a base (Empire 0, Union 4, Republic 8, anything else 0) and the land level
    /// adds 1 to 4. For example, Union at level 15 gives 7, which is cityicon_07. The result always
    /// falls between 1 and 12.
    /// </summary>
    private string GetPlanetIconName_player(int ustate, int land_lv)
    {
        string _name;
        int iconType;

        switch (STATE_Utils.GetState(ustate))
        {
            case PLANET_STATE.Empire:
                iconType = 0;
                break;
            case PLANET_STATE.Union:
                iconType = 4;
                break;
            case PLANET_STATE.Republic:
                iconType = 8;
                break;
            default:
                iconType = 0;
                break;

        }


        if (land_lv >= 0 && land_lv <= 6)
        {
            iconType += 1;

        }
        else if (land_lv > 6 && land_lv <= 12)
        {
            iconType += 2;
        }
        else if (land_lv > 12 && land_lv <= 18)
        {
            iconType += 3;
        }
        else
        {
            iconType += 4;

        }


        // Zero-pads single digits to match the keys loaded in Init.
        if (iconType < 10)
        {
            _name = "cityicon_0" + iconType;
        }
        else
        {
            _name = "cityicon_" + iconType;
        }
        return _name;
    }

}
