/*
 * Moves the galaxy camera with a mouse or touch drag, either panning or orbiting a target, as
 * chosen by _mode. Update follows one drag from button-down to button-up and hands the pointer
 * movement since the last frame to DoMove or DoRotate. After each pan and after a reset, the
 * registered callback runs so the caller can refresh what is in view.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class _CameraMove_Galaxy : MonoBehaviour
{
    enum CameraMode
    {
        Move,
        Rotate,
    }

    System.Action _updateCall;


    [SerializeField]
    private int _pos_max_X;
    [SerializeField]
    private int _pos_min_X;
    [SerializeField]
    private int _pos_max_Z;
    [SerializeField]
    private int _pos_min_Z;


    #region 触摸滑动
    private bool _touching;
    private Vector3 _lastPosition;
    [SerializeField]
    [Tooltip("相机移动灵敏度，越小越灵敏")]
    float Sen = 5;
    private EventSystem _eventSystem;
    [SerializeField]
    CameraMode _mode;
    [SerializeField]
    Transform _target;
    [SerializeField]
    Transform _cameraTransform;
    [SerializeField]
    float _rotateSpeed = 10;
    Vector3 _defaultPos = new Vector3(-3,0,18);
    #endregion
    #region 方法
    public void SetDefaultPos() {
    }
    public void ResetToDefaultPos() {

        _cameraTransform.localPosition = _defaultPos;
        if (_updateCall != null)
        {
            _updateCall.Invoke(); //更新视野内行星更新
        }
    }
    public void SetUpdateCall(System.Action call) {
        _updateCall = call;
    }
    #endregion

    private void Start()
    {

        _eventSystem = EventSystem.current;
        if (_cameraTransform == null)
        {
            _cameraTransform = transform;
        }
    }
    private void Update()
    {
        // A drag cannot start over a UI element, but once started it goes on even when the pointer
        // passes over UI.
        if (!_touching)
        {
            // 何かを押した時
            if (_eventSystem != null && _eventSystem.IsPointerOverGameObject()) return;
        }
        if (Input.GetMouseButtonDown(0))
        {
            _touching = true;
            _lastPosition = Input.mousePosition;
        }
        else if (Input.GetMouseButtonUp(0))
        {
            _touching = false;
        }
        else if (_touching)
        {
            OnTouchMove();
        }
    }

    void OnTouchMove()
    {
        if (_mode == CameraMode.Move)
        {
            DoMove();
        }
        else
        {
            DoRotate();
        }
    }
    void DoRotate()
    {
        var offset = Input.mousePosition - _lastPosition;
        _lastPosition = Input.mousePosition;
        var delta = offset.x;
        
        // Orbits by rotating the target, reading the camera's stored local offset back in world
        // space, then restoring the target's rotation, so only the camera moves. Example: a 50
        // pixel drag with _rotateSpeed 10 turns 5 degrees.
        Vector3 camLocalPosition = _target.InverseTransformVector(_cameraTransform.position - _target.position);
        var angle = delta * _rotateSpeed / 100;
        var ea = _target.eulerAngles;
        ea.y += angle;
        _target.eulerAngles = ea;
        var f = _target.TransformDirection(camLocalPosition);
        ea.y -= angle;
        _target.eulerAngles = ea;
        _cameraTransform.position = _target.position + f;
        _cameraTransform.LookAt(_target);
    }

    void DoMove()
    {
        var offset = Input.mousePosition - _lastPosition;
        // Pixel deltas are divided by Sen, so a larger Sen moves less. The camera moves against
        // the drag.
        var deltaX = offset.x / Sen;
        var deltaY = offset.y / Sen;
        _lastPosition = Input.mousePosition;

        Vector3 pos = _cameraTransform.position;
        ////横向
        pos -= _cameraTransform.right * deltaX;
        ////纵向
        Vector3 dir = _cameraTransform.forward * deltaY;
        dir.y = 0; //压平消除相机角度影响
        pos -= dir;
        // x is clamped to the set bounds and z is pinned to the default z.
        pos.x = Mathf.Max(_pos_min_X, Mathf.Min(_pos_max_X, pos.x));
        pos.z = _defaultPos.z;
        _cameraTransform.position = pos;


        if (_updateCall != null) {
            _updateCall.Invoke(); //更新视野内行星更新
        }
    }
}
