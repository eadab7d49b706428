/*
 * Stores a weapon's firing setup and forwards each shot to the matching weapon system on
 * _BattleEffectSystem.Instance. SetController only records settings. Firing happens in Fire, which
 * OnEnable calls once the weapon is configured and outside code may call again later.
 */
using UnityEngine;

/// <summary>
/// 舰船展示用的武器：SetController 配好后，在武器节点激活时自动开一次火，之后每次 Fire 再开火。
/// 发射交给 _BattleEffectSystem.Instance 的武器系统。
/// </summary>
public class WeaponController : MonoBehaviour
{
    private WeaponEffectType _type;
    private Transform _target;
    private Transform _planeTarget;
    private int _level = 1;
    private WeaponDirection _direction;
    private bool _isShowRotate;
    /// <summary>
    /// Stays false until SetController runs, so enabling an unconfigured weapon or calling Fire
    /// early does nothing.
    /// </summary>
    private bool _configured;

    /// <summary>
    /// autoPos 为 false 时把武器放到本地坐标 (x, y, z)；isShowRotate 时开火前朝向目标
    /// </summary>
    public void SetController(WeaponEffectType type, Transform target, Transform planeTarget, int level, float x, float z,
        WeaponDirection direction, bool isShowRotate, bool autoPos)
    {
        _type = type;
        _target = target;
        _planeTarget = planeTarget;
        _level = level;
        _direction = direction;
        _isShowRotate = isShowRotate;
        if (!autoPos)
        {
            // Only x and z are applied; the current local y is kept.
            transform.localPosition = new Vector3(x, transform.localPosition.y, z);
        }
        // Configuring an object that is already active does not fire; the first shot comes from
        // the next OnEnable or an explicit Fire.
        _configured = true;
    }

    void OnEnable()
    {
        if (_configured)
        {
            Fire();
        }
    }

    public void Fire()
    {
        var sys = _BattleEffectSystem.Instance;
        // The shot is skipped without error when the effect system or the target is missing.
        if (!_configured || sys == null || _target == null)
        {
            return;
        }
        if (_isShowRotate)
        {
            transform.LookAt(_target);
        }
        switch (_type)
        {
            case WeaponEffectType.Cannno:
                sys.CannonSystem.Fire(transform, _target, _level, null, true);
                break;
            case WeaponEffectType.Missile:
                sys.MissileSystem.Fire(_direction, transform, _target, _level, sys.MissileAcc, null);
                break;
            case WeaponEffectType.Laser:
                sys.LaserSystem.Fire(transform, _target, _level, null);
                break;
            case WeaponEffectType.AdvanceLaser:
                sys.AdvanceLaserSystem.Fire(transform, _target, _level, null);
                break;
            case WeaponEffectType.Plane:
                // The plane gets the offset from the target to the plane target, or zero when
                // there is none.
                var via = _planeTarget != null ? _planeTarget.position - _target.position : Vector3.zero;
                sys.PlaneSystem.Fire(_direction, transform, via, _target, _level, sys.PlaneAcc, null, true);
                break;
        }
    }
}
