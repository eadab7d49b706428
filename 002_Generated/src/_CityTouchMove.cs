/*
 * Pans the city camera. Each frame, Update handles exactly one case in this order: a press that
 * starts a drag, a held drag that moves the camera by the pointer delta, the release, or else the
 * inertia glide. Every camera move passes through GetMoveFinalPos, so x stays in _min.x.._max.x
 * and z in _min.y.._max.y. StopMove cancels both a drag and any glide in progress.
 */
using System;
using UnityEngine;

/// <summary>
/// 主城拖动相机：按下/抬起时回调 OnTouchDown/OnTouchUp，拖动时在 xz 平面移动相机，松手后带惯性滑行。
/// 相机位置限制在 [_min, _max] 范围内（GetMoveFinalPos）。按在 UI 上的触摸不拖动相机。
/// </summary>
public class _CityTouchMove : MonoBehaviour
{
    public static _CityTouchMove Instance { get; private set; }

    [SerializeField]
    private Camera _camera;
    [SerializeField, Tooltip("每个屏幕像素对应的世界距离")]
    private float _dragScale = 0.05f;
    [SerializeField, Tooltip("惯性衰减（每秒）")]
    private float _damping = 5f;
    [SerializeField]
    private Vector2 _min = new Vector2(-50f, -50f);
    [SerializeField]
    private Vector2 _max = new Vector2(50f, 50f);

    public Action OnTouchDown;
    public Action OnTouchUp;

    private bool _dragging;
    private Vector3 _lastMouse;
    private Vector3 _velocity;

    void Awake()
    {
        Instance = this;
    }

    void OnDestroy()
    {
        if (Instance == this)
        {
            Instance = null;
        }
    }

    Camera Cam
    {
        get
        {
            // Falls back to Camera.main when no camera is assigned; if that is also null, Update
            // does nothing.
            if (_camera == null)
            {
                _camera = Camera.main;
            }
            return _camera;
        }
    }

    public void StopMove()
    {
        _velocity = Vector3.zero;
        _dragging = false;
    }

    /// <summary>
    /// 把相机目标位置限制在可移动范围内
    /// </summary>
    public Vector3 GetMoveFinalPos(Vector3 pos)
    {
        pos.x = Mathf.Clamp(pos.x, _min.x, _max.x);
        pos.z = Mathf.Clamp(pos.z, _min.y, _max.y);
        return pos;
    }

    void Update()
    {
        var cam = Cam;
        if (cam == null) return;

        // A press over UI starts no drag and fires no OnTouchDown. Because _dragging stays false,
        // the held and release branches are skipped too, and a glide already running carries on.
        if (Input.GetMouseButtonDown(0) && !GLobal.IsTouchOnUI())
        {
            _dragging = true;
            _velocity = Vector3.zero;
            _lastMouse = Input.mousePosition;
            if (OnTouchDown != null) OnTouchDown();
        }
        else if (_dragging && Input.GetMouseButton(0))
        {
            Vector3 delta = Input.mousePosition - _lastMouse;
            _lastMouse = Input.mousePosition;
            // The camera moves against the pointer so the ground follows it, and screen y maps to
            // world z. A 10-pixel drag to the right with _dragScale 0.05 shifts the camera 0.5
            // units toward -x.
            Vector3 move = new Vector3(-delta.x, 0, -delta.y) * _dragScale;
            cam.transform.position = GetMoveFinalPos(cam.transform.position + move);
            if (Time.deltaTime > 0)
            {
                // Velocity is only the last frame's move rate, so holding still before release
                // leaves no glide.
                _velocity = move / Time.deltaTime;
            }
        }
        else if (_dragging && Input.GetMouseButtonUp(0))
        {
            _dragging = false;
            if (OnTouchUp != null) OnTouchUp();
        }
        else if (!_dragging && _velocity != Vector3.zero)
        {
            cam.transform.position = GetMoveFinalPos(cam.transform.position + _velocity * Time.deltaTime);
            // Each frame the velocity loses the fraction _damping*deltaTime, capped at 1. At 60
            // fps with damping 5 it keeps about 92% per frame, until it drops under 0.01 and is
            // zeroed.
            _velocity = Vector3.Lerp(_velocity, Vector3.zero, Mathf.Min(1f, _damping * Time.deltaTime));
            if (_velocity.magnitude < 0.01f)
            {
                _velocity = Vector3.zero;
            }
        }
    }
}
