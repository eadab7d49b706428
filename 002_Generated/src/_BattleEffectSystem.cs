/*
 * Drives battle weapon visuals. Each WeaponSystem only binds an effect type and starts the shared
 * Shoot coroutine on its owner. Shoot shows an optional fire effect, then moves a pooled bullet
 * frame by frame toward a possibly moving target. It then returns the bullet to the pool, shows a
 * hit effect and calls onHit. Weapon effects come from and go back to _BattlePreload.Instance;
 * when that is gone they are skipped, but the shot still travels and onHit still fires. Explosions
 * are handed out by ShowExplosionEffect and recycled by a timed coroutine.
 */
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// 战斗武器特效（场景里 BattleRuntime 上的组件）：各武器系统从 _BattlePreload 的池里取开火、弹道、
/// 命中特效，弹道飞到目标后播命中特效并回调 onHit；爆炸特效播完放回池。Instance 在 Awake 里设置。
/// </summary>
public class _BattleEffectSystem : MonoBehaviour
{
    /// <summary>
    /// 一种武器的发射。飞机/导弹带加速度，飞机先飞到目标旁的 flyTarget 偏移点再飞向目标。
    /// </summary>
    public class WeaponSystem
    {
        private readonly _BattleEffectSystem _owner;
        private readonly WeaponEffectType _type;

        public WeaponSystem(_BattleEffectSystem owner, WeaponEffectType type)
        {
            _owner = owner;
            _type = type;
        }

        // 炮、激光
        public void Fire(Transform from, Transform target, int level, Action onHit, bool showFire = true)
        {
            // Passes no fly target and zero acceleration, so the bullet flies straight at the
            // starting speed.
            _owner.StartCoroutine(_owner.Shoot(_type, from, null, target, level, 0, onHit, showFire));
        }

        // 导弹
        public void Fire(WeaponDirection direction, Transform from, Transform target, int level, float acc, Action onHit)
        {
            _owner.StartCoroutine(_owner.Shoot(_type, from, null, target, level, acc, onHit, true));
        }

        // 飞机
        public void Fire(WeaponDirection direction, Transform from, Vector3 flyTarget, Transform target, int level, float acc, Action onHit, bool showFire)
        {
            _owner.StartCoroutine(_owner.Shoot(_type, from, flyTarget, target, level, acc, onHit, showFire));
        }
    }

    public static _BattleEffectSystem Instance { get; private set; }

    [SerializeField, Tooltip("弹道初速度")]
    private float _bulletSpeed = 20f;
    [SerializeField, Tooltip("开火/命中特效显示时间")]
    private float _effectLife = 1f;
    [SerializeField, Tooltip("爆炸特效显示时间")]
    private float _explosionLife = 2f;

    public float MissileAcc = 30f;
    public float PlaneAcc = 15f;

    public WeaponSystem CannonSystem { get; private set; }
    public WeaponSystem MissileSystem { get; private set; }
    public WeaponSystem LaserSystem { get; private set; }
    public WeaponSystem AdvanceLaserSystem { get; private set; }
    public WeaponSystem PlaneSystem { get; private set; }

    void Awake()
    {
        // All five systems run their coroutines on this component. Deactivating its GameObject or
        // destroying it stops every shot in flight, and their onHit callbacks never run.
        Instance = this;
        CannonSystem = new WeaponSystem(this, WeaponEffectType.Cannno);
        MissileSystem = new WeaponSystem(this, WeaponEffectType.Missile);
        LaserSystem = new WeaponSystem(this, WeaponEffectType.Laser);
        AdvanceLaserSystem = new WeaponSystem(this, WeaponEffectType.AdvanceLaser);
        PlaneSystem = new WeaponSystem(this, WeaponEffectType.Plane);
    }

    void OnDestroy()
    {
        // Clears the static only while it still points here, so a newer instance that already ran
        // Awake keeps its registration.
        if (Instance == this)
        {
            Instance = null;
        }
    }

    /// <summary>
    /// 在 position 播放爆炸，返回的粒子停止（isPlaying 为 false）后特效已放回池
    /// </summary>
    public ParticleSystem ShowExplosionEffect(ShipExpolsionEffectType type, Vector3 position)
    {
        Transform t = _BattlePreload.Instance.GetShipExplosionEffect(type);
        t.position = position;
        // GetComponentInChildren also checks the root itself; a ParticleSystem is added only when
        // none exists anywhere below, so Play always has a target.
        var ps = t.GetComponentInChildren<ParticleSystem>();
        if (ps == null)
        {
            ps = t.gameObject.AddComponent<ParticleSystem>();
        }
        ps.Play();
        StartCoroutine(RecycleExplosion(t, type, ps));
        return ps;
    }

    IEnumerator RecycleExplosion(Transform t, ShipExpolsionEffectType type, ParticleSystem ps)
    {
        // The particles are stopped after the fixed _explosionLife, whatever their own duration,
        // and only then is the object handed back to the pool.
        yield return new WaitForSeconds(_explosionLife);
        ps.Stop();
        // Unity's overloaded null check is also true when the pooled object was destroyed during
        // the wait.
        if (t != null && _BattlePreload.Instance != null)
        {
            _BattlePreload.Instance.DestroyShipExplosionEffect(t, type);
        }
    }

    IEnumerator Shoot(WeaponEffectType type, Transform from, Vector3? flyTarget, Transform target, int level, float acc, Action onHit, bool showFire)
    {
        // The muzzle position is copied once, so a shooter that moves after firing does not drag
        // the shot along.
        Vector3 pos = from.position;
        if (showFire)
        {
            ShowEffect(type, WeaponEffectStage.Fire, level, pos);
        }

        var bullet = GetEffect(type, WeaponEffectStage.Bullet, level);
        // Every shot starts at _bulletSpeed and gains acc units per second each second; with acc 0
        // the speed stays constant.
        float speed = _bulletSpeed;
        // 飞机先飞到偏移点（leg 0），再飞向目标（leg 1）
        for (int leg = flyTarget.HasValue ? 0 : 1; leg < 2 && target != null; leg++)
        {
            // Both legs re-read target.position every frame, so the bullet homes on a moving ship.
            // Without a fly target the loop starts at leg 1 and aims straight at the target. If
            // the target is destroyed mid-flight, both loops end, the hit effect is skipped and
            // onHit is still called.
            while (target != null)
            {
                Vector3 dest = leg == 0 ? target.position + flyTarget.Value : target.position;
                // Speed rises before the step is taken. At 60 fps (deltaTime about 0.0167),
                // starting at 20 with acc 30, the first frame uses speed 20.5 and moves about 0.34
                // units.
                speed += acc * Time.deltaTime;
                float step = speed * Time.deltaTime;
                Vector3 delta = dest - pos;
                // When the rest of the way fits in one step, the bullet snaps to dest and the leg
                // ends without yielding, so the next leg begins in the same frame.
                if (delta.magnitude <= step)
                {
                    pos = dest;
                    break;
                }
                pos += delta.normalized * step;
                if (bullet != null)
                {
                    bullet.Transform.position = pos;
                    bullet.Transform.LookAt(dest);
                }
                yield return null;
            }
        }
        // The bullet is returned before the hit effect and onHit, also when the target vanished
        // mid-flight.
        Recycle(bullet);

        // The hit effect goes to the target's current position, not to where the bullet last was.
        if (target != null)
        {
            ShowEffect(type, WeaponEffectStage.Hit, level, target.position);
        }
        if (onHit != null)
        {
            onHit();
        }
    }

    void ShowEffect(WeaponEffectType type, WeaponEffectStage stage, int level, Vector3 position)
    {
        var effect = GetEffect(type, stage, level);
        if (effect != null)
        {
            effect.Transform.position = position;
            StartCoroutine(RecycleLater(effect, _effectLife));
        }
    }

    /// <summary>
    /// Returns null instead of throwing when the pool is gone or has no effect for this type, stage
    /// and level, so callers need only a null check. A found effect is activated and wrapped with
    /// its type, stage and level, which DestroyEffect receives back later.
    /// </summary>
    ParticleEffect GetEffect(WeaponEffectType type, WeaponEffectStage stage, int level)
    {
        if (_BattlePreload.Instance == null)
        {
            return null;
        }
        Transform t;
        try
        {
            t = _BattlePreload.Instance.GetEffect(type, stage, level);
        }
        catch (Exception)
        {
            // 该武器没有配这一阶段的特效
            return null;
        }
        t.gameObject.SetActive(true);
        return new ParticleEffect(t, type, stage, level);
    }

    /// <summary>
    /// Fire and hit effects always live for the fixed _effectLife, however long their particles
    /// actually run.
    /// </summary>
    IEnumerator RecycleLater(ParticleEffect effect, float delay)
    {
        yield return new WaitForSeconds(delay);
        Recycle(effect);
    }

    void Recycle(ParticleEffect effect)
    {
        if (effect != null && effect.Transform != null && _BattlePreload.Instance != null)
        {
            _BattlePreload.Instance.DestroyEffect(effect);
        }
    }
}
