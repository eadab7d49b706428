/// <summary>
/// Drives one ship's attack presentation. Initialize caches the weapon nodes (children of the first
/// child), the hit nodes (children of the second child) and an audio source, then Refresh reads the
/// ship type from config and rebuilds the weapon list and fire mode. Fire plays a type-specific
/// sound, then fires each weapon through the shared effect system with the fire mode's timing. It
/// passes onHit to at most one shot, so the caller is called back once per volley. Plane and
/// missile weapons aim at the defender's hit node with the same index. The transform property must
/// be set before Initialize.
/// </summary>
public class BattleShip : BattleComponent
{

    /// <summary>
    /// Plane fly-target offsets, one row per pair of weapons: weapon index / 2 selects the row, so
    /// three rows cover weapon indices 0 to 5.
    /// </summary>
    private static readonly UnityEngine.Vector3[] _offset = new UnityEngine.Vector3[]
    {
        new UnityEngine.Vector3(-1.72f, 0, 0.92f),
        new UnityEngine.Vector3(-1.56f, 0, -0.39f),
        new UnityEngine.Vector3(-1.08f, 0, -1.54f),
    };

    private BattleShip.FireMode _shipFireMode;
    private UnityEngine.Transform[] _weaponNodes;
    private Weapon[] _weapons;
    private UnityEngine.AudioSource _audioSource;
    private BattleShipProperty _property;

    public BattleShipProperty ShipProperty
    {
        get
        {
            if (_property == null)
            {
                // Fetched lazily from the sibling slot and cached until OnRemoved clears it.
                _property = GetSibling<BattleShipProperty>((int)BattleShipComp.Property);
            }

            return _property;
        }
    }

    public UnityEngine.Transform[] HitPosition { get; private set; }

    public int ShipType { get; private set; }

    public P_ShipFightingInfo Info { get; private set; }

    public bool IsDieing { get; set; }

    public int AimedCount { get; set; }

    public void Initialize(P_ShipFightingInfo info)
    {
        IsDieing = false;
        AimedCount = 0;
        // Weapon nodes must be read before Refresh, because SetupWeapon sizes the weapon array
        // from them.
        InitWeaponNodes();
        InitHitNodes();
        InitAudioSource();
        Refresh(info);
    }

    /// <summary>
    /// 初始化音源节点
    /// </summary>
    private void InitHitNodes()
    {
        // The order of these children matters, because GetWeaponFireTarget indexes them by the
        // attacking ship's weapon index.
        UnityEngine.Transform trans = transform.GetChild(1);
        int childCnt = trans.childCount;
        HitPosition = new UnityEngine.Transform[childCnt];
        for (int i = 0; i < childCnt; i++)
        {
            HitPosition[i] = trans.GetChild(i);
            //打击目标对象上添加音源组件
            var audioSrc = HitPosition[i].GetComponent<UnityEngine.AudioSource>();
            if (audioSrc == null)
            {
                // A hit node without an audio source gets one, with playOnAwake turned off so it
                // stays silent when the node activates.
                audioSrc = HitPosition[i].gameObject.AddComponent<UnityEngine.AudioSource>();
            }
            //initial yield attack sound state
            audioSrc.playOnAwake = false;
        }

    }

    /// <summary>
    /// 初始化开火点
    /// </summary>
    private void InitWeaponNodes()
    {
        // Nodes are kept in sibling order, which decides both firing order and the direction given
        // to each weapon.
        UnityEngine.Transform trans = transform.GetChild(0);
        int childCnt = trans.childCount;
        _weaponNodes = new UnityEngine.Transform[childCnt];
        for (int i = 0; i < childCnt; ++i)
        {
            UnityEngine.Transform wp = trans.GetChild(i);
            _weaponNodes[i] = wp;
        }
    }

    /// <summary>
    /// init attack sound
    /// </summary>
    private void InitAudioSource()
    {
        _audioSource = transform.gameObject.GetComponent<UnityEngine.AudioSource>();
        if (_audioSource == null)
        {
            // The ship's own source plays the fire sound, and it is created if the ship object has
            // none.
            _audioSource = transform.gameObject.AddComponent<UnityEngine.AudioSource>();
        }
        //initial yield attack sound state
        _audioSource.playOnAwake = false;

    }

    public void Refresh(P_ShipFightingInfo shipInfo)
    {
        Info = shipInfo;
        // The ship type from config decides weapon effect, fire mode and fire sound, so both steps
        // below depend on it.
        ShipType = Cfg.Ship.GetShipType(shipInfo.ship_id);
        SetupWeapon();
        InitFireMode();
    }

    private void InitFireMode()
    {
        // A new FireMode on each refresh, so an interval from an earlier ship type never carries
        // over.
        _shipFireMode = new FireMode();
        //param: "1: 巡洋舰：齐射    2: 战列舰：顺序射击    3: 航母：导弹    4: 驱逐舰：齐射    5: 战列航母：顺序射击"
        switch (ShipType)
        {
            //FireModeType.AllInOne:
            case 1:
            case 3:
            case 4:
                // AllInOne leaves FireInterval at zero because every weapon fires in the same
                // call.
                _shipFireMode.Type = FireModeType.AllInOne;
                break;
            //FireModeType.OneByOne:
            case 2:
                _shipFireMode.Type = FireModeType.OneByOne;
                // Weapon i starts after i * 0.15 s, so six weapons span 0 to 0.75 s.
                _shipFireMode.FireInterval = 0.15f;
                break;
            //FireMode.TwoByTwo:
            case 5:
                _shipFireMode.Type = FireModeType.TwoByTwo;
                // A pair starting at index i waits i * 0.1 s, so pairs at indices 0, 2 and 4 fire
                // at 0, 0.2 and 0.4 s.
                _shipFireMode.FireInterval = 0.1f;
                break;
            default:
                // Any other ship type ends Refresh with an exception, after SetupWeapon has
                // already rebuilt the weapons.
                throw new System.Exception("Undefined shipFireMode, shipType = " + ShipType);
        }
    }

    public UnityEngine.Transform transform { get; set; }

    private WeaponEffectType GetShipWeaponType()
    {
        // Starts as an out-of-range value, which a ship type outside 1 to 5 keeps; DoFire then
        // throws on it.
        WeaponEffectType wpType = (WeaponEffectType)(-1);
        //区分战舰类型：普通，战列，航母，驱逐，战列航母
        switch (ShipType)
        {
            //普通战舰
            case 1:
                wpType = WeaponEffectType.Cannno;
                break;
            //战列战舰
            case 2:
                wpType = WeaponEffectType.Missile;
                break;
            //航母
            case 3:
                wpType = WeaponEffectType.Laser;
                break;
            //驱逐
            case 4:
                wpType = WeaponEffectType.AdvanceLaser;
                break;
            //战列航母
            case 5:
                wpType = WeaponEffectType.Plane;
                break;
        }
        return wpType;
    }

    private void SetupWeapon()
    {
        WeaponEffectType wpType = GetShipWeaponType();

        // Index parity sets direction, so even indices get WeaponDirection value 0 and odd indices
        // value 1.
        _weapons = new Weapon[_weaponNodes.Length];
        for (int i = 0; i < _weaponNodes.Length; i++)
        {
            UnityEngine.Transform wpEft = _weaponNodes[i];
            Weapon wp = new Weapon()
            {
                Direction = (WeaponDirection)(i % 2),
                Transform = wpEft,
                Type = wpType
            };
            _weapons[i] = wp;
        }
    }

    private void DoFire(int weaponIndex, BattleShip defShip, System.Action onHit)
    {
        // The weapon type picks which effect system animates the shot; that system receives onHit,
        // which is null for every shot but one.
        Weapon weapon = _weapons[weaponIndex];
        UnityEngine.Transform target = GetWeaponFireTarget(weaponIndex, defShip);
        var effectSys = _BattleEffectSystem.Instance;
        switch (weapon.Type)
        {
            //cannon
            case WeaponEffectType.Cannno:
                effectSys.CannonSystem.Fire(weapon.Transform, target, Info.EffectLevel, onHit, true);
                break;
            //missile
            case WeaponEffectType.Missile:
                effectSys.MissileSystem.Fire(weapon.Direction, weapon.Transform, target, Info.EffectLevel, effectSys.MissileAcc, onHit);
                break;
            //laser
            case WeaponEffectType.Laser:
                effectSys.LaserSystem.Fire(weapon.Transform, target, Info.EffectLevel, onHit);
                break;
            case WeaponEffectType.AdvanceLaser:
                effectSys.AdvanceLaserSystem.Fire(weapon.Transform, target, Info.EffectLevel, onHit);
                break;
            //plane
            case WeaponEffectType.Plane:
                // Planes get a separate fly-to offset built from weapon side and pair, besides the
                // final target.
                var flyTarget = GetPlaneFlyVector(defShip.transform, weapon.Direction, weaponIndex);
                var flyAcc = effectSys.PlaneAcc;
                effectSys.PlaneSystem.Fire(weapon.Direction, weapon.Transform, flyTarget, target, Info.EffectLevel, flyAcc, onHit, true);
                break;
            default:
                throw new System.Exception("Undefined WeaponEffectType of battleShip fire: " + weapon.Type);
        }
    }

    private UnityEngine.Vector3 GetPlaneFlyVector(UnityEngine.Transform target, WeaponDirection weaponDirection, int weaponIndex)
    {
        // Offsets cover indices 0 to 5 (three rows times two sides); index 6 or higher throws.
        if (weaponIndex + 1 > _offset.Length * 2)
        {
            throw new System.Exception("Undefined planeWeapon flyTarget offset, weaponIndex = " + weaponIndex);
        }

        // Left mirrors x, and z is negated. Example: index 3 on the right side uses row 1, (-1.56,
        // 0, -0.39), and gives (-1.56, 0, 0.39).
        int side = weaponDirection == WeaponDirection.Left ? -1 : 1;
        UnityEngine.Vector3 flyTarget = UnityEngine.Vector3.zero;

        UnityEngine.Vector3 offset = _offset[weaponIndex / 2];
        flyTarget.x += side * offset.x;
        flyTarget.z -= offset.z;

        return flyTarget;
    }

    /// <summary>
    /// hide ship model
    /// </summary>
    public void HideShip()
    {
        transform.gameObject.SetActive(false);
    }

    private UnityEngine.Transform GetWeaponFireTarget(int weaponIndex, BattleShip defShip)
    {
        // Cannon and laser weapons aim at the defender's root transform; plane and missile weapons
        // aim at the defender's hit node with the same index.
        UnityEngine.Transform target = defShip.transform;
        switch (GetShipWeaponType())
        {
            case WeaponEffectType.Plane:
            case WeaponEffectType.Missile:
                target = defShip.HitPosition[weaponIndex];
                break;
        }
        return target;
    }

    private void PlayFireSound()
    {
        // Without a game instance no sound plays; ship types not listed below play nothing either.
        if (Game.Instance == null)
        {
            return;
        }
        switch (ShipType)
        {
            //normal battle ship
            case 1:
                Game.Instance.AudioManager.PlaySound(_audioSource, 33, 0.3f);
                break;
            //advanced battle ship 
            case 3:
                Game.Instance.AudioManager.PlaySound(_audioSource, 32, 1f);
                break;
            //yield battle ship
            case 4:
                Game.Instance.AudioManager.PlaySound(_audioSource, 39, 1f);
                break;
            //special battle ship
            case 2:
                Game.Instance.AudioManager.PlaySound(_audioSource, 38, 0.9f);
                break;
            //advanced carrier
            case 5:
                Game.Instance.AudioManager.PlaySound(_audioSource, 105, 1f);
                break;
        }
    }

    public void Fire(BattleShip defShip, System.Action onHit)
    {
        // The sound plays once per Fire call, before any shot, whatever the fire mode.
        PlayFireSound();

        switch (_shipFireMode.Type)
        {
            case FireModeType.OneByOne:
                FireOneByOne(_shipFireMode.FireInterval, defShip, onHit);
                break;
            case FireModeType.TwoByTwo:
                FireTwoByTwo(_shipFireMode.FireInterval, defShip, onHit);
                break;
            case FireModeType.AllInOne:
                FireAllInOne(defShip, onHit);
                break;
            default:
                throw new System.Exception("undefined ShipFireMode: " + _shipFireMode.Type);
        }
    }

    private void FireAllInOne(BattleShip defShip, System.Action onHit)
    {
        for (int i = 0; i < _weapons.Length; ++i)
        {
            // Every weapon fires in the same frame; only the last carries onHit, so the callback
            // runs once.
            if (i == _weapons.Length - 1)
            {
                DoFire(i, defShip, onHit);
            }
            else
            {
                DoFire(i, defShip, null);
            }
        }
    }

    private void FireTwoByTwo(float fireInterval, BattleShip defShip, System.Action onHit)
    {
        for (int i = 0; i < _weapons.Length; ++i)
        {
            // The first pair fires at once and carries onHit; each branch advances i by an extra
            // step, so pair (i, i+1) is delayed by i * interval.
            if (i == 0)
            {
                DoFire(i, defShip, onHit);
                DoFire(i + 1, defShip, null);
                i++;
            }
            else
            {
                // The copy gives each delayed closure its own index, since the loop variable keeps
                // changing before the delay ends.
                var copy = i;
                JDCoroutine.Instance.StartCoroutine(transform.gameObject, JDCoroutine.Delay(i * fireInterval, () =>
                {
                    DoFire(copy, defShip, null);
                    DoFire(copy + 1, defShip, null);
                }));
                i++;
            }
        }
    }

    private void FireOneByOne(float fireInterval, BattleShip defShip, System.Action onHit)
    {
        for (int i = 0; i < _weapons.Length; ++i)
        {
            if (i == 0)
            {
                // With a single weapon, the immediate shot is also the last and carries onHit.
                DoFire(i, defShip, i == _weapons.Length - 1 ? onHit : null);
            }
            else
            {
                var copy = i;
                JDCoroutine.Instance.StartCoroutine(transform.gameObject, JDCoroutine.Delay(i * fireInterval, () =>
                {
                    // Only the last weapon, delayed by (n - 1) * interval, carries onHit, so the
                    // callback follows the final shot of the sequence.
                    if (copy == _weapons.Length - 1)
                    {
                        DoFire(copy, defShip, onHit);
                    }
                    else
                    {
                        DoFire(copy, defShip, null);
                    }
                }));
            }
        }
    }

    public override void OnRemoved()
    {
        // Drops the cached property so a later lookup fetches the sibling again.
        _property = null;
    }

    [System.Serializable]
    public class FireMode
    {
        public BattleShip.FireModeType Type;
        /// <summary>
        /// Delay step between shots or pairs, in seconds; zero for AllInOne.
        /// </summary>
        public float FireInterval;
    }

    public enum FireModeType
    {
        OneByOne = 0,
        TwoByTwo = 1,
        AllInOne = 2,
    }
}
