/*
 * Animates a fleet route as evenly spaced dots that travel from a start point to an end point,
 * showing an arrow only for dots near the focus. SetPath works in coordinates relative to the
 * start and creates or reuses one runner per 6 units of length. FrameUpdate moves each active
 * runner, wraps it to the start once it passes the end, and asks ShowArrow for a pooled clone of
 * the root's first child at its position. Runners and arrows are reused and never destroyed.
 */
using System.Collections.Generic;
using UnityEngine;



public class _FleetLine_new
{
    private Transform _Root;
    private GameObject[] _Arrow0;
    private GameObject _ligthPot;


    private Vector3 _arrowLookAt;
    private Vector2 _rootPos;
    private float dis = 6f;
    private List<_LightPotRunner_new> _lightPotList = new List<_LightPotRunner_new>();
    private float _speed = 5f;
    private float _frameDis;
    private Vector2 _startPos, _endPos;
    private Vector2 _direct = Vector2.zero;
    private List<_LightPotRunner_new> _visiblePots = new List<_LightPotRunner_new>();
    private List<Transform> _arrowObjs = new List<Transform>();

    private int _showRangeX = 60;
    private int _showRangeY = 110;
    // Use this for initialization
    public void Init(Transform root)
    {
        _Root = root;
        InitItem();
    }
    public GameObject gameObject
    {
        get
        {
            if (_Root != null)
            {
                return _Root.gameObject;
            }
            return null;
        }
    }
    private void InitItem()
    {
        // This first child is the template that ShowArrow clones for every arrow.
        _ligthPot = _Root.GetChild(0).gameObject;
    }
    public void SetPath(Vector3 pend, Vector3 pstart, float[] rootPos)
    {
        _rootPos = new Vector2(rootPos[0], rootPos[1]);
        float dis = Vector3.Distance(pstart,pend);
        // Example: a path 20 units long gives floor(20/6) = 3 runners at 0, 6 and 12 units, each
        // plus one frame's step.
        int showInstance = Mathf.FloorToInt(dis / this.dis);

        _startPos = Vector3.zero;
        // Positions use the xz plane relative to pstart, so _startPos is the origin and _endPos is
        // the offset to the end.
        _endPos = new Vector2(pend.x,pend.z) - new Vector2(pstart.x, pstart.z);
        _direct = _endPos - _startPos;
        _direct.Normalize();


        Vector3 endVec = new Vector3(_endPos.x, 0, _endPos.y);
        Vector3 startVec = new Vector3(_startPos.x, 0, _startPos.y);

        _arrowLookAt = endVec - startVec;     

        for (int i = 0; i < _arrowObjs.Count; i++)
        {
            _arrowObjs[i].gameObject.SetActive(false);
            _arrowObjs[i].LookAt(_arrowLookAt);
        }

        for (int i = 0; i < showInstance; i++)
        {
            if (i >= _lightPotList.Count)
            {
                _LightPotRunner_new runner = new _LightPotRunner_new();
                _lightPotList.Add(runner);
            }
            _lightPotList[i].SetActive(true);

            ResetToStartPos(_lightPotList[i], i * this.dis);
        }
        // Runners beyond the needed count stay in the list but inactive, so a shorter path can
        // reuse them later.
        for (int i = showInstance; i < _lightPotList.Count; i++)
        {
            _lightPotList[i].SetActive(false);
        }

    }
    public void FrameUpdate(float[] world_focus)
    {
        float deltaTime = Time.deltaTime;
        Vector2 pos;
        float _deltaLen = 0;

        _visiblePots.Clear();

        for (int i = 0; i < _arrowObjs.Count; i++)
        {
            _arrowObjs[i].gameObject.SetActive(false);
        }
        for (int i = 0; i < _lightPotList.Count; i++)
        {

            if (!_lightPotList[i].isActive)
            {
                continue;
            }
            pos = _lightPotList[i]._pos;

            // A runner counts as past the end once it is farther from the start than the end is,
            // along either axis. Its distance past the end carries over: at (31,0) on a path
            // ending at (30,0), it restarts 1 unit plus one frame's step from the start.
            if (Mathf.Abs(pos.x - _startPos.x) > Mathf.Abs(_startPos.x - _endPos.x) || Mathf.Abs(pos.y - _startPos.y) > Mathf.Abs(_startPos.y - _endPos.y))
            {
                _deltaLen = Vector2.Distance(pos, _endPos);
                ResetToStartPos(_lightPotList[i], _deltaLen);
            }
            else
            {
                // An earlier dot's overshoot is not added here; this dot takes its normal step.
                SetPos(_lightPotList[i], deltaTime, 0f);
            }

            // world_focus is compared with runner positions, which are relative to the path start,
            // so it must use the same frame. Only runners within 60 by 110 units of it get an
            // arrow.
            if (Mathf.Abs(world_focus[0] - _lightPotList[i]._pos.x) < _showRangeX && Mathf.Abs(world_focus[1] - _lightPotList[i]._pos.y) < _showRangeY)
            {
                ShowArrow(_lightPotList[i]._pos);
            }
        }
    }

    public void ShowArrow(Vector2 pos)
    {
        int showIndex = -1;

        // Every arrow is turned off at the start of each frame, so the first inactive one is free.
        // A new clone is made only when all are in use.
        for (int i = 0; i < _arrowObjs.Count; i++)
        {
            if (!_arrowObjs[i].gameObject.activeSelf)
            {
                showIndex = i;
                break;
            }
        }

        if (showIndex < 0)
        {
            showIndex = _arrowObjs.Count;          
            _arrowObjs.Add(GameObject.Instantiate<GameObject>(_ligthPot).transform);
            _arrowObjs[showIndex].SetParent(_Root);
            _arrowObjs[showIndex].LookAt(_arrowLookAt);
        }
        _arrowObjs[showIndex].gameObject.SetActive(true);
        _arrowObjs[showIndex].localPosition = new Vector3(pos.x,0,pos.y);
    }


    private void SetPos(_LightPotRunner_new pot, float deltaTime, float deltaLen)
    {
        pot._pos += (_speed * deltaTime + deltaLen) * _direct;
    }

    private void ResetToStartPos(_LightPotRunner_new pot, float deltaLen)
    {
        pot._pos = _startPos;
        SetPos(pot, Time.deltaTime, deltaLen);
    }
}

class _LightPotRunner_new
{
    private bool _active;
    public Vector2 _pos = Vector2.zero;
    public bool isActive
    {
        get
        {
            return _active;
        }
    }
    public void SetActive(bool x)
    {
        _active = x;
    }
}
