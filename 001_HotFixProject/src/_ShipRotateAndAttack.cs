/*
 * Plays a showcase animation for a ship model: it slides the ship in, fires its weapons, then
 * keeps turning the ship a full circle and firing after each turn. StartAnimation resets the pose
 * and builds the DOTween sequence. Shot attaches WeaponController components to the ship's Weapon
 * children on its first call and fires them on later calls. Clear stops the effect coroutines,
 * destroys those controllers and kills the stored sequence, so the next Shot builds fresh
 * controllers.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class _ShipRotateAndAttack:JDBehaviour
{
    private _BattleEffectSystem _effectSystem;
    private GameObject _ship;
    private GameObject _shipRoot;

    private Transform _fireTarget;
    private Transform _planeTarget1;
    private Transform _planeTarget2;

    private Sequence _rotateTweener;
    private float RotateTime = 10f;

    /// <summary>
    /// Start pose: the root is turned to -145 degrees yaw and the ship is offset to _originShipPos,
    /// from which ShipReachTween moves it to the origin.
    /// </summary>
    private Vector3 _rotateValue = new Vector3(0, -145, 0);
    private Vector3 _originShipPos = new Vector3(0.3f, 0.4f, -5);
    private Vector3 _targetShipPos = new Vector3(0, 0, 0);
    private float DelayTime3 = 2.5f;

    private float ShipReachTime = 1.5f;// 飞机到达指定位置需要1.5s
    private float ShotDelayTime = 2.5f;// 发射之后下次飞机开始动画的间隔2.5s

    private List<WeaponController> _weaponControllers = new List<WeaponController>();
    int _effectLevel = 1;

    private int _shipId;
    public override void Awake()
    {
        _effectSystem = UguiExtension.Find<_BattleEffectSystem>(transform, "BattleRuntime");
        _shipRoot = transform.Find("Ship").gameObject;
        _fireTarget = UguiExtension.Find<Transform>(transform, "FireTarget");
        _planeTarget1 = UguiExtension.Find<Transform>(transform, "PlaneTarget1");
        _planeTarget2 = UguiExtension.Find<Transform>(transform, "PlaneTarget2");
    }


    private void StartSequence()
    {
        // ShowShipRotateTween is called while this chain is being built, so the rotation sequence
        // it makes is created and stored first, then nested here. The outer assignment then leaves
        // _rotateTweener holding the whole chain. Timeline: a 1.5 s approach, then Shot, a 2.5 s
        // wait, and then the first rotation.
        _rotateTweener = DOTween.Sequence()
            .Append(ShipReachTween().OnComplete(()=>Shot()))//舰船移动到指定位置
            .AppendInterval(DelayTime3)
            .Append(ShowShipRotateTween());
    }

    private void ResetRotation()
    {
        _ship.transform.localPosition = _originShipPos;
        _shipRoot.transform.localEulerAngles = _rotateValue;
    }

    public void Clear()
    {
        _effectSystem.StopAllCoroutines();
        for (int i = 0; i < _weaponControllers.Count; i++)
        {
            Destroy(_weaponControllers[i]);
        }

        _weaponControllers.Clear();

        if (_rotateTweener != null)
        {
            _rotateTweener.Kill();
            _rotateTweener = null;
        }
    }

    public void StartAnimation(GameObject ship,int shipid)
    {
        _ship = ship;
        _shipId = shipid;
        ResetRotation();
        if (_ship != null)
        {
            StartSequence();
        }
    }

    //舰船移动到指定位置
    private Tweener ShipReachTween()
    {
        return _ship.transform.DOLocalMove(_targetShipPos, ShipReachTime).SetEase(Ease.OutExpo);
    }
//舰船旋转
    private Tween RotateSelf()
    {
        return _shipRoot.transform.DORotate(new Vector3(0, 360, 0), RotateTime, RotateMode.LocalAxisAdd);
    }

    //旋转舰船，10s之后发射导弹
    private Tween ShowShipRotateTween()
    {
        if (_rotateTweener != null)
        {
            _rotateTweener.Kill();
            _rotateTweener = null;
        }

        // One pass is a linear 360-degree turn over RotateTime (10 s), then Shot, then a 2.5 s
        // wait. On completion a fresh pass is built, replacing whatever _rotateTweener holds.
        _rotateTweener = DOTween.Sequence()
            .Append(RotateSelf().SetEase(Ease.Linear).OnComplete(()=>Shot()))
            .AppendInterval(ShotDelayTime)
            .OnComplete(()=>ShowShipRotateTween());
        return _rotateTweener;
    }

    private void Shot()
    {
        // An empty list means the controllers were never built or were cleared by Clear; in that
        // case this call only sets them up.
        if (_weaponControllers.Count == 0)
        {
             Transform _weapons = _ship.transform.Find("Weapon");
            // Weapon stays inactive while the controllers are added and configured, and is
            // reactivated afterwards.
            _weapons.gameObject.SetActive(false);

            // The weapon effect is the ship type minus one; for example, ship type 1 maps to
            // WeaponEffectType value 0.
            WeaponEffectType _weaponType = (WeaponEffectType) (Cfg.Ship.GetShipType(_shipId) -1);
            Vector3 weaponLocalPos = Vector3.zero;
            Vector3 rotate = Vector3.zero;

            WeaponController wc = _weapons.GetChild(0).gameObject.AddComponent<WeaponController>();
            wc.SetController(_weaponType, _fireTarget, _planeTarget1, _effectLevel, weaponLocalPos.x, weaponLocalPos.z,
                WeaponDirection.LeftToRight, isShowRotate: false, autoPos:true);
            _weaponControllers.Add(wc);

            //种族2-孤行的结构不同
            if (_weapons.childCount >= 2)
            {
                // A second child gets its own controller, aimed at _planeTarget2 and sweeping
                // right to left.
                WeaponController wc2 = _weapons.GetChild(1).gameObject.AddComponent<WeaponController>();
                wc2.SetController(_weaponType, _fireTarget, _planeTarget2, _effectLevel, weaponLocalPos.x, weaponLocalPos.z,
                    WeaponDirection.RightToLeft, isShowRotate: false, autoPos:true);
                _weaponControllers.Add(wc2);
            }


            _weapons.gameObject.SetActive(true);
        }
        else
        {
            for (int i = 0; i < _weaponControllers.Count; i++)
            {
                _weaponControllers[i].Fire();
            }
        }
    }
}
