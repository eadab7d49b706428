/*
 * Battle entity for one ship, giving access to its ship, UI and property components and resolving
 * the attacks it fires. DoAttack raises the defender's AimedCount, keeps an AttackInfo built from
 * fireInfo, and hands atkInfo.OnHit to the ship's Fire as the hit callback. Each Update then polls
 * those infos for IsHit, applies the hit through OnHittedByAtk and returns the info to the
 * AttackInfo pool. The death effect starts only when the target is dead and no shots aimed at it
 * remain in flight. Components made through the overridden CreateComponent get this unit as owner,
 * and InternalDestroy tears down the ship and UI GameObjects before the base cleanup.
 */
using UnityEngine;
using System;
using System.Collections.Generic;


public class BattleUnit : Entity {

    public BattleShip ShipObject {
        get {
            return GetComponent<BattleShip>(BattleEntityComponentId.Ship);
        }
    }

    public BattleShipUI ShipUI
    {
        get
        {
            return GetComponent<BattleShipUI>(BattleEntityComponentId.ShipUI);
        }
    }

    public BattleShipProperty ShipProperty
    {
        get
        {
            return GetComponent<BattleShipProperty>(BattleEntityComponentId.ShipProperty);
        }
    }

    /// <summary>
    /// Attacks fired by this unit that have not yet been resolved; an entry stays here until Update
    /// sees IsHit set on it.
    /// </summary>
    private readonly List<AttackInfo> _atkInfos = new List<AttackInfo>();

    public void DoAttack(BattleUnit defShip, int[] fireInfo)
    {
        var defShipObj = defShip.ShipObject;
        // AimedCount counts shots still travelling toward the defender; OnHittedByAtk lowers it
        // again, and a dead ship only shows its death once it is back to zero.
        defShipObj.AimedCount += 1;

        // fireInfo is read later by AttackFireIndex for Damage, TargetUuid and DmgType.
        var atkInfo = AttackInfo.CreateAttackInfo(fireInfo, null);
        _atkInfos.Add(atkInfo);

        ShipObject.Fire(defShipObj, atkInfo.OnHit);
    }

    /// <summary>
    /// Resolves one landed attack. The target is looked up again by TargetUuid in the battle rather
    /// than kept from DoAttack. Example: a shot for 30 lands on a target that AddHp leaves dead,
    /// with AimedCount 1, so AimedCount drops to 0 and the death effect starts; had AimedCount been
    /// 2, the death would wait for the second shot.
    /// </summary>
    private void OnHittedByAtk(AttackInfo atkInfo)
    {
        var fireInfo = atkInfo.FireInfo;
        var damage = fireInfo[(int)AttackFireIndex.Damage];
        var uuid = fireInfo[(int)AttackFireIndex.TargetUuid];
        var target = _Battle.Instance.GetShipByUuid(uuid);
        var targetShip = target.ShipObject;

        // Lowered before the death check, so the last shot in flight is the one that triggers the
        // death.
        targetShip.AimedCount -= 1;
        target.ShipProperty.AddHp(-damage, fireInfo[(int)AttackFireIndex.DmgType]);

        // A target with a ScatterRelay is passed the same fireInfo after its own damage is
        // applied.
        if (target.HasComponent(BattleEntityComponentId.ScatterRelay)) {

            var scatterRelay = target.GetComponent<ScatterRelay>(BattleEntityComponentId.ScatterRelay);
            scatterRelay.OnHittedBy(fireInfo);
        }
        
        if (target.ShipProperty.IsDead() &&
            targetShip.AimedCount == 0) {

            targetShip.IsDieing = true;
            ShowShipDie(targetShip);
        }
    }

    /// <summary>
    /// Scatter damage is always applied as DmgType.Normal. AimedCount is not changed here, so while
    /// direct shots are still flying the death is left for the last of them to trigger.
    /// </summary>
    public void OnHittedByScatter (int[] fireInfo) {

        var shipProp = ShipProperty;
        var ship = ShipObject;
        shipProp.AddHp(-fireInfo[(int)ScatterInfo.Damage], (int)DmgType.Normal);

        if (shipProp.IsDead() &&
            ship.AimedCount == 0) {

            ship.IsDieing = true;
            ShowShipDie(ship);
        }
    }

    public void Update()
    {
        if (HasComponent(BattleEntityComponentId.ShipUI)) {
            GetComponent<BattleShipUI>(BattleEntityComponentId.ShipUI).Update();
        }

        if (HasComponent(BattleEntityComponentId.ScatterRelay))
        {
            GetComponent<ScatterRelay>(BattleEntityComponentId.ScatterRelay).Update();
        }

        // Walks backward so RemoveAt(i) does not shift entries that have not been visited yet.
        for (var i = _atkInfos.Count - 1; i >= 0; i--)
        {
            var info = _atkInfos[i];
            if (info.IsHit)
            {
                OnHittedByAtk(info);
                // Returned to the pool only after OnHittedByAtk has finished reading its FireInfo.
                AttackInfo.PushAttackInfo(info);
                _atkInfos.RemoveAt(i);
            }
        }
    }

    public void AddScatterInfo(int[] scatterInfo, int[] relatedInfo)
    {
        // The ScatterRelay is created and registered the first time scatter info arrives.
        if (!HasComponent(BattleEntityComponentId.ScatterRelay))
        {
            AddComponent(BattleEntityComponentId.ScatterRelay,
                this.CreateComponent<ScatterRelay>(BattleEntityComponentId.ScatterRelay));
        }

        var scatterRelay = GetComponent<ScatterRelay>(BattleEntityComponentId.ScatterRelay);
        scatterRelay.AddScatterInfo(scatterInfo, relatedInfo);
        
    }

    /// <summary>
    /// Destroyer maps to M and Cruiser to L; every other ship type falls back to E.
    /// </summary>
    private ShipExpolsionEffectType ShipTypeToExplosionEffectType(int shipType)
    {
        if (shipType == ShipType.Destroyer)
            return ShipExpolsionEffectType.M;

        if (shipType == ShipType.Cruiser)
            return ShipExpolsionEffectType.L;

        return ShipExpolsionEffectType.E;
    }

    /// <summary>
    /// Coroutine that yields one frame at a time while the explosion effect is playing, then hides
    /// the ship.
    /// </summary>
    private System.Collections.IEnumerator DoShowShipDie(BattleShip ship)
    {
        var etype = ShipTypeToExplosionEffectType(ship.ShipType);
        var pa = _BattleEffectSystem.Instance.ShowExplosionEffect(etype, ship.transform.position);

        while (pa.isPlaying)
            yield return null;

        ship.HideShip();
    }

    public void ShowShipDie(BattleShip ship)
    {
        // The coroutine is started against the ship's own GameObject.
        JDCoroutine.Instance.StartCoroutine(ship.transform.gameObject, DoShowShipDie(ship));
    }


    /// <summary>
    /// Accepts only BattleComponent types and throws on anything else. It sets owner, which
    /// components such as BuffList use for ComponentModified.
    /// </summary>
    public override T CreateComponent<T>(int index)
    {
        var entity = base.CreateComponent<T>(index);

        var component = entity as BattleComponent;
        if (component == null)
            throw new Exception("BattleEntity can only create BattleComponent");

        component.owner = this;
        return component as T;
    }

    /// <summary>
    /// Returns the registered component, or creates, registers and returns a new one; BuffList and
    /// ShipShield below follow the same pattern.
    /// </summary>
    public StealthMat GetOrCreateStealthComponent() {

        if (!HasComponent(BattleEntityComponentId.Stealth)) {

            var stealthMat = CreateComponent<StealthMat>(BattleEntityComponentId.Stealth);
            AddComponent(BattleEntityComponentId.Stealth, stealthMat);

            return stealthMat;
        }

        return GetComponent<StealthMat>(BattleEntityComponentId.Stealth);
    }

    public BuffList GetOrCreateBuffComponent()
    {
        if (!HasComponent(BattleEntityComponentId.BuffList))
        {
            var mat = CreateComponent<BuffList>(BattleEntityComponentId.BuffList);
            AddComponent(BattleEntityComponentId.BuffList, mat);

            return mat;
        }

        return GetComponent<BuffList>(BattleEntityComponentId.BuffList);
    }

    public ShipShiled GetOrCreateShieldComponent()
    {
        if (!HasComponent(BattleEntityComponentId.ShipShield))
        {
            var mat = CreateComponent<ShipShiled>(BattleEntityComponentId.ShipShield);
            AddComponent(BattleEntityComponentId.ShipShield, mat);

            return mat;
        }

        return GetComponent<ShipShiled>(BattleEntityComponentId.ShipShield);
    }



    /// <summary>
    /// Unlike the GetOrCreate methods, this one and the two after it do not call AddComponent, so
    /// registering the returned component is left to the caller.
    /// </summary>
    public BattleShip CreateBatteShip (Transform t, P_ShipFightingInfo shipInfo) {

        var ship = CreateComponent<BattleShip>(BattleEntityComponentId.Ship);
        ship.transform = t;
        ship.Initialize(shipInfo);

        return ship;
    }

    public BattleShipUI CreateShipUI(GameObject go) {
        var shipUI = CreateComponent<BattleShipUI>(BattleEntityComponentId.ShipUI);
        shipUI.gameObject = go;
        shipUI.Initialize();

        return shipUI;
    }
    
    public BattleShipProperty CreateShipProperty(P_ShipFightingInfo info)
    {
        var shipProperty = CreateComponent<BattleShipProperty>(BattleEntityComponentId.ShipProperty);
        shipProperty.Info = info;
        shipProperty.Initialize();

        return shipProperty;
    }

    /// <summary>
    /// Destroys the ship and UI GameObjects and clears their references before removing those
    /// components. Base cleanup runs last.
    /// </summary>
    public override void InternalDestroy()
    {
        if (HasComponent(BattleEntityComponentId.Ship)) {
            JDBehaviour.Destroy(ShipObject.transform.gameObject);
            ShipObject.transform = null;
            RemoveComponent(BattleEntityComponentId.Ship);
        }

        if (HasComponent(BattleEntityComponentId.ShipUI)) {
            UnityEngine.Object.Destroy(ShipUI.gameObject);
            ShipUI.gameObject = null;
            RemoveComponent(BattleEntityComponentId.ShipUI);
        }

        base.InternalDestroy();
    }
}
