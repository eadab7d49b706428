/*
 * Displays one ship model in a persistent showcase object with a chosen animation mode. The
 * Instance property builds the showcase on first use. ShowShip replaces the current model and
 * selects static, rotate-only or rotate-and-attack playback, and CloseShipShow clears everything
 * and hides it. Touch rotation and the angle setters all act on the shared Ship root.
 */
using DG.Tweening;
using UnityEngine;

public class _ShipDisplayControl : JDBehaviour {
    private static _ShipDisplayControl _instance;

    public static _ShipDisplayControl Instance {
        get {
            if (_instance == null) {
                // The prefab is created on first access and kept across scene loads; OnLogout sets
                // _instance back to null, so the next access builds a fresh one.
                var go = Instantiate(AssetBundleLoader.Load<GameObject>("PFB_ship_show"));
                DontDestroyOnLoad(go);
                _instance = go.AddBehaviour<_ShipDisplayControl>();
            }
            return _instance;
        }
    }

    private Transform _shipRoot;
    private int _shipId;
    private GameObject _ship;

    private _ShipRotateAndAttack _rotateAndAttack;
    private _ShipRotateOnly _rotateOnly;

    private AudioSource _audioSource;

    public override void Awake() {
        _shipRoot = transform.Find("Ship");
        // Assigning rather than adding makes this the only touch-rotate handler.
        TouchRotate.OnTouchRotate = DoRotate;
        _rotateAndAttack = gameObject.AddBehaviour<_ShipRotateAndAttack>();
        _rotateOnly = new _ShipRotateOnly(transform);
        InitEvent();
    }

    private void InitEvent() {
        EventCenter.Instance.Logout.AddListener(OnLogout);
    }

    public void ShowShip(int shipid, DisplayMode mode = DisplayMode.Static) {
        _shipId = shipid;
        ClearShips();

        var go = Cfg.Ship.GetShipObject4Show(shipid);
        go.transform.SetParent(_shipRoot, false);
        go.transform.localPosition = Vector3.zero;
        go.SetLayerToChildren(18);

        _ship = go;

        gameObject.SetActive(true); 

        switch (mode) {
            case DisplayMode.Static:
                _rotateAndAttack.Clear();
                _rotateOnly.Clear();
                // Static mode stops both animators and resets the root to a fixed -145 degree yaw.
                _shipRoot.localEulerAngles = new Vector3(0, -145, 0);
                break;
            case DisplayMode.AutoRotateOnly:
                _rotateAndAttack.Clear();
                _rotateOnly.StartAnimation(_ship);
                break;
            case DisplayMode.RotateAndAttack:
                _rotateOnly.Clear();
                _rotateAndAttack.StartAnimation(_ship,_shipId);
                break;
        }
    }

    public void CloseShipShow() {
        Clear();
        gameObject.SetActive(false);
    }

    public void DoRotate(float angle) {
        _shipRoot.transform.Rotate(Vector3.up, angle, Space.Self);
    }

    public Vector3 GetEulerAngles()
    {
        return _shipRoot.eulerAngles;
    }

    public void SetEulerAngles(Vector3 v) {
        _shipRoot.eulerAngles = v;
    }

    public void DoSetEulerAngles(Vector3 v)
    {
        _shipRoot.DORotate(v, 0.5f);
    }

    private void Clear() {
        _rotateAndAttack.Clear();
        _rotateOnly.Clear();
        ClearShips();
    }

    private void ClearShips()
    {
        // Walks the children from last to first and destroys each one.
        for(int i = _shipRoot.childCount; i > 0; --i)
        {
            Destroy(_shipRoot.GetChild(i - 1).gameObject);
        }
    }

    private void OnLogout() {
        Destroy(gameObject);
        _instance = null;
    }

    public enum DisplayMode {
        Static,
        AutoRotateOnly, //只旋转
        RotateAndAttack //旋转且播放动作
    }
}
