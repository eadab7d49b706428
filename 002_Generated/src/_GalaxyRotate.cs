/*
 * Spins the attached UI element around its z axis at _rzSpeed degrees per second, scaled by frame
 * time.
 */
using UnityEngine;

public class _GalaxyRotate : MonoBehaviour
{
    #region 数据变量

    // 图形载体
    private RectTransform _rectTsm;
    // 角速度
    [SerializeField]
    private float _rzSpeed;
    // 记录上一帧时间
    private float _lastFrameTime;
    // 上一帧Z角度
    private float _lastRz;

    #endregion

    #region エントリーメソッド

    // 実行順処理順01
    private void Start()
    {
        // RectTransform
        _rectTsm = this.gameObject.GetComponent<RectTransform>();
        // 上一帧Z角度
        _lastRz = _rectTsm.localRotation.z;
    }

    // 実行順処理順02
    private void Update()
    {       
        _lastRz += (Time.deltaTime * _rzSpeed);
        // Example: a speed of 30 over a 0.5 second frame turns 15 degrees.
        _rectTsm.Rotate(Vector3.forward * Time.deltaTime * _rzSpeed);
    }

    #endregion
}
