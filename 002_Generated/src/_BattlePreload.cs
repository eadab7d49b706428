using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Scene-persistent singleton that pools weapon and ship-explosion effect instances. At Awake it
/// builds one pool per weapon prefab, addressed by a type/stage/level key from GetIndex, plus one
/// pool per explosion size. Callers take instances with GetEffect or GetShipExplosionEffect and
/// must return them with the matching Destroy method and the same key. When instances are taken,
/// the pools' get callbacks move them to the layer stored by SetWeaponEffectConfig.
/// </summary>
public class _BattlePreload : MonoBehaviour
{

    /// <summary>
    /// One inspector row holds up to three prefabs for a weapon type at one level. A null slot
    /// creates no pool for that stage.
    /// </summary>
    [Serializable]
    class WeaponEffectPfb
    {
        public WeaponEffectType Type;
        [Range(1, 5)]
        public int Level = 1;
        public Transform Fire;
        public Transform Bullet;
        public Transform Hit;
    }





    public static _BattlePreload Instance { get; private set; }

    [SerializeField, Tooltip("缓存池")]
    private Transform _poolRoot;
    [SerializeField, Tooltip("战舰爆炸特效")]
    private Transform[] _shipExplosions;
    [SerializeField, Tooltip("战舰文字UI位置偏移-攻方")]
    private Vector2[] _shipUiOffsetAtk;
    [SerializeField, Tooltip("战舰文字UI位置偏移-守方")]
    private Vector2[] _shipUiOffsetDef;
    [SerializeField, Tooltip("战舰血条填充sprite, 0 - hp>50%填充，1 - hp<=50%填充")]
    private Sprite[] _hpBarFillSprites;
    [SerializeField, Tooltip("武器特效pfb")]
    private WeaponEffectPfb[] _weaponEffectPfbs;

    private WeaponEffectConfig _weaponEffectConfig;
    /// <summary>
    /// Maps a prefab's instance id to the prefab, so CreatePoolElement can clone it from the id
    /// alone.
    /// </summary>
    private readonly Dictionary<int, Transform> _weaponPfbsDic = new Dictionary<int, Transform>();
    /// <summary>
    /// Keyed by GetIndex. Several keys share one pool when rows reuse the same prefab.
    /// </summary>
    private readonly Dictionary<int, Pool<Transform>> _weaponPools = new Dictionary<int, Pool<Transform>>();
    private Dictionary<ShipExpolsionEffectType, Pool<Transform>> _shipExplosionEffectPool;


    private void Awake()
    {
        // A later copy destroys itself, so only the first instance and its pools survive.
        if (Instance != null)
        {
            Destroy(gameObject);
            return;
        }

        Instance = this;
        DontDestroyOnLoad(Instance);
        InitPool();
    }

    private void OnEnable()
    {
        // Re-enabling reclaims Instance only when no live instance holds it.
        if (Instance == null) Instance = this;
    }

    private void ResetPoolElement(Transform t)
    {
        // A null element aborts with an exception instead of being pooled.
        if (t == null) throw new Exception("null weaponEffect tranform");

        t.gameObject.SetActive(false);
        // worldPositionStays is false, so the resets below are relative to the pool root.
        t.SetParent(GetPoolRoot(), false);
        t.localPosition = Vector3.zero;
        t.localRotation = Quaternion.identity;
        t.localScale = Vector3.one;
    }

    private Transform GetPoolRoot()
    {
        return _poolRoot;
    }

    /// <summary>
    /// Used as a pool's create callback. The id must already be registered by CreatePool, otherwise
    /// this throws.
    /// </summary>
    private Transform CreatePoolElement(int instanceId)
    {
        if (_weaponPfbsDic.ContainsKey(instanceId))
        {
            var pfb = _weaponPfbsDic[instanceId];
            pfb = Instantiate(pfb);
            ResetPoolElement(pfb);
            return pfb;
        }
        else
        {
            throw new Exception(string.Format("Undefined Weapong Effect, instanceId={0}", instanceId));
        }
    }

    private void CreatePool(Transform pfb, int index, int initSize, IDictionary<int, Pool<Transform>> poolDic)
    {
        var instanceId = pfb.GetInstanceID();
        // Deduplicates by prefab instance id within one InitPool run. A prefab used in several
        // rows or stages gets one pool, and every matching index points to it.
        if (poolDic.ContainsKey(instanceId))
        {
            _weaponPools[index] = poolDic[instanceId];
        }
        else
        {
            _weaponPfbsDic[instanceId] = pfb;

            Func<Transform> create = () => CreatePoolElement(instanceId);
            // On each take, the element and its children are moved to the preferred layer if its
            // layer differs.
            Action<Transform> get = (tr) =>
            {
                if (tr.gameObject.layer != _weaponEffectConfig.PreferredLayer)
                {
                    tr.gameObject.SetLayerToChildren(_weaponEffectConfig.PreferredLayer);
                }
            };
            Action<Transform> put = ResetPoolElement;
            var pool = PoolFactory.Create(create, get, put, initSize);

            pool.ExpandRule = PoolFactory.PoolExpandRule.One;
            _weaponPools[index] = pool;
            poolDic[instanceId] = pool;
        }
    }

    private void InitPool()
    {
        // Exists only for this call. It supports the deduplication in CreatePool and is cleared
        // once every row is processed.
        var poolDic = new Dictionary<int, Pool<Transform>>();
        for (var i = 0; i < _weaponEffectPfbs.Length; ++i)
        {
            var t = _weaponEffectPfbs[i];
            if (t.Fire != null)
            {
                var index = GetIndex(t.Type, WeaponEffectStage.Fire, t.Level);
                CreatePool(t.Fire, index, 1, poolDic);
            }
            if (t.Bullet != null)
            {
                var index = GetIndex(t.Type, WeaponEffectStage.Bullet, t.Level);
                CreatePool(t.Bullet, index, 1, poolDic);
            }
            if (t.Hit != null)
            {
                var index = GetIndex(t.Type, WeaponEffectStage.Hit, t.Level);
                CreatePool(t.Hit, index, 1, poolDic);
            }
        }
        poolDic.Clear();

        CreateShipExplosionEffectPool();
    }

    private void CreateShipExplosionEffectPool()
    {
        _shipExplosionEffectPool = new Dictionary<ShipExpolsionEffectType, Pool<Transform>>(3);
        // On take, this activates the instance, adds a non-autoplay AudioSource if one is missing,
        // and aligns the layer.
        Action<Transform> getEffectPoolElement = (tr) =>
        {
            tr.gameObject.SetActive(true);
            if (tr.GetComponent<AudioSource>() == null)
            {
                var source = tr.gameObject.AddComponent<AudioSource>();
                source.playOnAwake = false;
            }
            if (_weaponEffectConfig.PreferredLayer != tr.gameObject.layer)
            {
                tr.gameObject.SetLayerToChildren(_weaponEffectConfig.PreferredLayer);
            }
        };
        // Unlike ResetPoolElement, this leaves rotation as it was.
        Action<Transform> putEffectPoolElement = (tr) =>
        {
            tr.gameObject.SetActive(false);
            tr.SetParent(_poolRoot);
            tr.localPosition = Vector3.zero;
            tr.localScale = Vector3.one;
        };
        // Creates one pool with two initial instances per size. The enum value cast to int indexes
        // _shipExplosions, so that array needs a prefab at each such index.
        foreach (var type in new[] { ShipExpolsionEffectType.Small, ShipExpolsionEffectType.Middle, ShipExpolsionEffectType.Large })
        {
            Func<Transform> createMethod = () => Instantiate<Transform>(_shipExplosions[(int)type]);
            var pool = PoolFactory.Create(createMethod, getEffectPoolElement, putEffectPoolElement, 2);
            pool.ExpandRule = PoolFactory.PoolExpandRule.One;
            _shipExplosionEffectPool.Add(type, pool);
        }
    }

    /// <summary>
    /// vsSide 1 selects the attacker offsets and any other value the defender offsets. y is scaled
    /// by how much the aspect ratio exceeds 1334/750. At 750x1334 the factor is 0 and y is
    /// unchanged. At 1080x2340 it is 2.167 - 1.779 ≈ 0.388, so y grows by about 39%.
    /// </summary>
    public Vector2 GetShipUiOffset(int index, int vsSide)
    {
        var offset = vsSide == 1 ? _shipUiOffsetAtk[index] : _shipUiOffsetDef[index];
        var factor = (float)Screen.height / Screen.width - 1334f / 750;
        offset.y *= 1 + factor;
        return offset;
    }

    public Transform GetEffect(WeaponEffectType type, WeaponEffectStage etype, int effectLevel)
    {
        return GetWeaponPool(type, etype, effectLevel).Get();
    }

    public Transform GetShipExplosionEffect(ShipExpolsionEffectType type)
    {
        return _shipExplosionEffectPool[type].Get();
    }

    public void DestroyShipExplosionEffect(Transform t, ShipExpolsionEffectType type)
    {
        _shipExplosionEffectPool[type].Put(t);
    }

    public Sprite GetHpBarFillSprite(int index)
    {
        return _hpBarFillSprites[index];
    }

    /// <summary>
    /// When the requested level has no pool, this falls back to the level-1 pool for the same type
    /// and stage. It throws if that pool is missing too.
    /// </summary>
    private Pool<Transform> GetWeaponPool(WeaponEffectType effectType, WeaponEffectStage effectStage, int effectLevel)
    {
        var index = GetIndex(effectType, effectStage, effectLevel);
        if (_weaponPools.ContainsKey(index)) return _weaponPools[index];

        index = GetIndex(effectType, effectStage, 1);
        if (_weaponPools.ContainsKey(index)) return _weaponPools[index];

        throw new Exception(string.Format("Undefined weapon pool, {0} - {1} - {2}", effectType, effectStage, effectLevel));
    }

    public void DestroyEffect(ParticleEffect effect)
    {
        DestroyEffect(effect.Transform, effect.EffectType, effect.EffectStage, effect.Level);
    }

    /// <summary>
    /// Pass the same type, stage and level used in GetEffect. The same level fallback then finds
    /// the pool the instance came from.
    /// </summary>
    public void DestroyEffect(Transform t, WeaponEffectType type, WeaponEffectStage stage, int level)
    {
        GetWeaponPool(type, stage, level).Put(t);
    }

    public void SetWeaponEffectConfig(int layer)
    {
        _weaponEffectConfig = new WeaponEffectConfig() { PreferredLayer = layer };
    }

    /// <summary>
    /// Packs the values into one key, e.g. type 3, stage 2, level 4 gives 324. Keys stay distinct
    /// only while stage and level are below 10.
    /// </summary>
    private static int GetIndex(WeaponEffectType effectType, WeaponEffectStage effectStage, int effectLevel)
    {
        return (int)effectType * 100 + (int)effectStage * 10 + effectLevel;
    }
}
