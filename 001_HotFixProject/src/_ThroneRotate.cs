/*
 * Turns the throne hall into a carousel of three reusable card slots under a transform that
 * rotates about the world up axis. Each step is 120 degrees per config entry, so entry n is
 * centred at n * 120. Dragging sets the angle directly and builds a velocity. Update lets that
 * velocity decay, eases toward the aimed entry, keeps the cards' own rotation fixed, and orders
 * and fades them by depth. Show must come first, since it measures slot depths and sets the angle
 * limit.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class _ThroneRotate : JDBehaviour, IUpdate
{
    Transform[] _list;
    _ThroneItem[] _listInfo;
    Quaternion _rotation;
    public Action<int, bool> BtnSet;
    int _dataCount;
    EventTrigger _trigger;
    public override void Awake()
    {
        base.Awake();
        _list = new Transform[]
        {
            transform.Find("list (0)"), 
            transform.Find("list (1)"),
            transform.Find("list (2)"),
        };
        _images = new Image[]
        {
            _list[0].Find<Image>("Bg", true), 
            _list[1].Find<Image>("Bg", true), 
            _list[2].Find<Image>("Bg", true)
        };
        _listInfo = new _ThroneItem[]
        {
            new _ThroneItem(_list[0]), 
            new _ThroneItem(_list[1]),
            new _ThroneItem(_list[2]),
        };
        // World rotation is captured once. Update reapplies it to every slot, so the cards keep
        // facing the same way while the parent turns.
        _rotation = transform.rotation;
        EventTrigger trigger = gameObject.GetComponent<EventTrigger>();
        if (trigger == null)
            trigger = gameObject.AddComponent<EventTrigger>();
        // add listen
        EventTrigger.Entry entry = new EventTrigger.Entry()
        {
            eventID = EventTriggerType.Drag
        };
        // the event add
        entry.callback.AddListener((data) => { OnDrag((PointerEventData)data); });
        trigger.triggers.Add(entry);
        // begin drag
        entry = new EventTrigger.Entry()
        {
            eventID = EventTriggerType.BeginDrag
        };
        entry.callback.AddListener((data) => { OnBeginDrag((PointerEventData)data); });
        trigger.triggers.Add(entry);
        // end drag
        entry = new EventTrigger.Entry()
        {
            eventID = EventTriggerType.EndDrag
        };
        entry.callback.AddListener((data) => { OnEndDrag((PointerEventData)data); });
        trigger.triggers.Add(entry);
        // pdown
        entry = new EventTrigger.Entry()
        {
            eventID = EventTriggerType.PointerDown
        };
        entry.callback.AddListener((data) => { OnPointerDown((PointerEventData)data); });
        trigger.triggers.Add(entry);
        // pup
        entry = new EventTrigger.Entry()
        {
            eventID = EventTriggerType.PointerUp
        };
        entry.callback.AddListener((data) => { OnPointerUp((PointerEventData)data); });
        trigger.triggers.Add(entry);
        _first = true;
    }

    int _velocity;
    float _posY;
    Image[] _images;

    float _diff;
    public void Update()
    {
        // Each frame the velocity is scaled by 0.9, clamped to the angle range and truncated to an
        // int, so 5 decays through 4, 3, 2, 1, 0. While dragging it decays without turning the
        // wheel.
        if (_velocity != 0)
        {
            float t = (float)(_velocity) * 0.9f;
            _velocity = (int)RegularAngle(t);
            if (!_dragging)
            {
                _angle += _velocity;
                transform.Rotate(Vector3.up, _velocity, Space.World);
                SetAlpha();
            }
            CalculateIndex();

            // Once inertia stops, aim at the entry nearest the current angle.
            if (_velocity == 0)
            {
                IndexToAim();
            }
        }
        // With no drag and no inertia, the angle moves halfway to the aim each frame until within
        // 0.2 degrees. From 100 toward 120 it goes 110, 115, 117.5.
        if ((!_dragging) && (_velocity == 0) && (System.Math.Abs(_aimAngle - _angle) > 0.2))
        {
            float temp = (_aimAngle + _angle) / 2;
            transform.localEulerAngles = new Vector3(0, temp, 0);
            SetAlpha();
            _angle = temp;
            CalculateIndex();
        }
        for (int i = 0; i < _list.Length; i++)
        {
            _list[i].rotation = _rotation;
        }
        SetLayer();
    }

    void SetAlpha()
    {
        for (int i = 0; i < _images.Length; ++i)
        {
            // Alpha falls linearly with depth. A card at the reference z recorded in Show is
            // opaque, and one two slot gaps deeper is transparent.
            float a = 1 - (_list[i].position.z - _posY) / (_diff * 2);
            _images[i].color = new Color(1, 1, 1, a);
        }
    }
    /// <summary>
    /// Finds the slots with the smallest and largest world z. The smallest becomes the last sibling
    /// so it draws on top, and the largest the first so it draws behind.
    /// </summary>
    void SetLayer()
    {
        float max = 0;
        float min = 0;
        int minN = 0;
        int maxN = 0;
        for (int i = 0; i < _list.Length; ++i)
        {
            if (i == 0)
            {
                max = _list[i].position.z;
                min = _list[i].position.z;
                continue;
            }
            if (_list[i].position.z > max)
            {
                max = _list[i].position.z;
                maxN = i;
            }
            if (_list[i].position.z < min)
            {
                min = _list[i].position.z;
                minN = i;
            }
        }
        _list[minN].SetAsLastSibling();
        _list[maxN].SetAsFirstSibling();
    }

    bool _first;
    public void Show(P_MeetingInfo info)
    {
        if (_first)
        {
            // The depth reference and slot gap are measured once, from the first layout.
            _diff = Mathf.Abs(_list[0].position.z - _list[1].position.z);
            _posY = _list[0].position.z;
            _first = false;
        }
        _info = info;
        _dataCount = Cfg.ThroneHall.GetCount();
        // The angle can reach the last entry plus 30 degrees. With 5 entries the limit is 630, and
        // CalculateIndex then gives (630 + 60) / 120 = 5.
        _maxAngle = _dataCount * 120 + 30;
        _lv = Uinfo.Instance.State.Info.throne_lv;
        _tid = _info.tid;
        RefreshIndexData(_info.tid);

        // Snaps to the entry without easing, since SetRotation sets the aim equal to the angle.
        SetRotation();
        SetLayer();
        SetAlpha();

        _velocity = 0;
    }

    public void Refresh(P_MeetingInfo info)
    {
        _info = info;
        _lv = Uinfo.Instance.State.Info.throne_lv;
        RefreshIndexData(_info.tid);
        // When progress moved to another entry, the wheel eases to it. RefreshIndexData has
        // already set _index.
        if (_tid != _info.tid)
        {
            IndexToAim();
            _tid = _info.tid;
        }
    }

    void SetRotation()
    {
        transform.eulerAngles = new Vector3(0, _index * 120, 0);
        _angle = _index * 120;
        _aimAngle = _angle;
    }

    void RefreshIndexData(int index)
    {
        // Ids past the last entry show the last one, and 0 shows the first.
        if (index > _dataCount)
        {
            ShowData(_dataCount);
            return;
        }
        if (index == 0)
        {
            ShowData(1);
            return;
        }
        ShowData(index);
    }

    void ShowData(int index)
    {
        // BtnSet is called unconditionally, so it must be assigned before Show. Slot index % 3
        // holds the current entry and the other two slots hold its neighbours. Entry 4 uses slot
        // 1, with entry 3 in slot 0 and entry 5 in slot 2.
        _index = index;
        var data = Cfg.ThroneHall.GetData(index);
        BtnSet(0, true);
        BtnSet(1, true);
        _listInfo[index % 3].SetVisible(true);
        _listInfo[index % 3].Refresh(data, _info, _lv);
        // At the first entry the previous slot is hidden and BtnSet 0 is switched off. At the last
        // entry the next slot is hidden and BtnSet 1 is switched off.
        if (index == 1)
        {
            _listInfo[(index - 1) % 3].SetVisible(false);
            _listInfo[(index + 1) % 3].SetVisible(true);
            BtnSet(0, false);
            BtnSet(1, true);
            var d = Cfg.ThroneHall.GetData(index + 1);
            _listInfo[(index + 1) % 3].Refresh(d, _info, _lv);
        }
        else if (index == _dataCount)
        {
            _listInfo[(index - 1) % 3].SetVisible(true);
            _listInfo[(index + 1) % 3].SetVisible(false);
            BtnSet(0, true);
            BtnSet(1, false);
            var d = Cfg.ThroneHall.GetData(index - 1);
            _listInfo[(index - 1) % 3].Refresh(d, _info, _lv);
        }
        else
        {
            _listInfo[(index - 1) % 3].SetVisible(true);
            _listInfo[(index + 1) % 3].SetVisible(true);
            var d = Cfg.ThroneHall.GetData(index - 1);
            _listInfo[(index - 1) % 3].Refresh(d, _info, _lv);

            var d1 = Cfg.ThroneHall.GetData(index + 1);
            _listInfo[(index + 1) % 3].Refresh(d1, _info, _lv);
        }
    }
    #region 事件刷新相关方法
    public void OnPointerDown(PointerEventData eventData)
    {
        _velocity = 0;
        _dragging = true;
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        _dragging = false;
        // If inertia is still running, Update sets the aim once it dies out.
        if (_velocity == 0)
            IndexToAim();
    }
    public void OnBeginDrag(PointerEventData eventData)
    {
        // The value -1 makes the next drag event only record the starting x.
        _lastX = -1;
        _dragging = true;
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        _dragging = false;
        if (_velocity == 0)
            IndexToAim();
    }

    float _lastX;
    float _angle;
    float _aimAngle;
    bool _dragging;
    float _maxAngle;
    /// <summary>
    /// 拖拽
    /// </summary>
    /// <param name="eventData">Event data.</param>
    public void OnDrag(PointerEventData eventData)
    {
        if (_lastX == -1)
        {
            _lastX = eventData.position.x;
            return;
        }

        float x = eventData.position.x - _lastX;
        // Every four pixels of horizontal movement turn one degree, opposite to the pointer.
        // Moving 40 px to the right gives -10 degrees before clamping.
        float angle = -x / 4;
        angle = RegularAngle(angle);
        _angle += angle;
        _aimAngle = _angle;

        transform.Rotate(Vector3.up, angle, Space.World);
        SetAlpha();

        _lastX = eventData.position.x;

        float a = angle * 2;

        // Velocity averages twice the step with the old velocity. A step of -10 from rest gives
        // (-20 + 0) / 2 = -10.
        _velocity = (int)((a + _velocity) / 2);
        CalculateIndex();
    }

    /// <summary>
    /// Returns the step that keeps _angle between 90 and _maxAngle, cutting it short at either
    /// limit. At an angle of 100, a step of -25 becomes -10.
    /// </summary>
    float RegularAngle(float angle)
    {
        if (_angle + angle < 90)
        {
            return 90 - _angle;
        }
        if (_angle + angle > _maxAngle)
        {
            return _maxAngle - _angle;
        }
        return angle;
    }
    /// <summary>
    /// 计算最终居中的id
    /// </summary>
    void CalculateIndex()
    {
        // Rounds to the nearest multiple of 120, so the switch happens halfway between entries. An
        // angle of 170 gives 230 / 120 = 1, and 190 gives 2.
        int a = ((int)(_angle) + 60) / 120;
        if (a != _index)
        {
            RefreshIndexData(a);
        }
    }

    void IndexToAim()
    {
        _aimAngle = _index * 120;
    }
    #endregion
    #region 提供给按钮使用的方法
    int _index;
    public void LeftClick()
    {
        // The buttons stop at the first and last entries. Update then eases the wheel to the new
        // aim.
        if (_index <= 1)
        {
            return;
        }
        _index--;
        RefreshIndexData(_index);
        IndexToAim();
    }
    public void RightClick()
    {
        if (_index >= _dataCount)
        {
            return;
        }
        _index++;
        RefreshIndexData(_index);
        IndexToAim();
    }
    int _lv;
    P_MeetingInfo _info;
    int _tid;
    #endregion
}
