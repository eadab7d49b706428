/*
 * Loops a marker along a straight xz segment: RunBabyRun stores start, unit direction and length,
 * and Update advances the distance at _speed and wraps it. The y position is never changed, and a
 * zero-length route parks the marker at start.
 */
using UnityEngine;

/// <summary>
/// 舰队航线上的光点：RunBabyRun(起点, 终点, 偏移) 后从起点+偏移处沿 xz 平面匀速跑向终点，
/// 到终点后回到起点重新跑（超出的距离带过去），多个光点按间隔排开形成流动效果。
/// </summary>
public class _LightPotRunner : MonoBehaviour
{
    [SerializeField]
    private float _speed = 5f;

    private Vector2 _start;
    private Vector2 _direct;
    private float _length;
    private float _pos;
    private bool _running;

    public void RunBabyRun(Vector2 start, Vector2 end, float offset)
    {
        _start = start;
        Vector2 d = end - start;
        _length = d.magnitude;
        _direct = _length > 0 ? d / _length : Vector2.zero;
        // Offsets space markers along one route: with length 10, an offset of 12 starts at 2.
        _pos = _length > 0 ? offset % _length : 0;
        _running = true;
        Apply();
    }

    void Update()
    {
        if (!_running || _length <= 0) return;
        _pos += _speed * Time.deltaTime;
        if (_pos > _length)
        {
            _pos %= _length;
        }
        Apply();
    }

    void Apply()
    {
        Vector2 p = _start + _direct * _pos;
        transform.position = new Vector3(p.x, transform.position.y, p.y);
    }
}
