/*
 * Holds the battle's shared hint, scatter and shield effect helpers as a singleton and plays hit
 * sounds. Awake publishes the instance, finds the bullet and pool layers, takes the battle UI
 * canvas and its camera, then builds the hint and scatter systems. The shield system is only
 * created when InitExecutableSystems runs, and is added to the caller's executable systems, so
 * Clear expects that call to have happened. Update drives the hint and scatter systems each frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class BattleEffectSystem : JDBehaviour, IUpdate
{
    public static BattleEffectSystem Instance { get; private set; }

    public Transform BulletLayer;
    public Transform PoolLayer;

    public Transform BattleUI;
    public Canvas UICanvas;
    public Camera CameraUI;

    public HintSystem HintSystem { get; private set; }
    public ScatterSystem ScatterSystem { get; private set; }
    public ShieldSystem ShieldSystem { get; private set; }

    public override void Awake()
    {
        // Set first, so other code can reach this component through Instance once Awake has run.
        Instance = this;
        BulletLayer = transform.Find<Transform>("BulletLayer", true);
        PoolLayer = transform.Find<Transform>("PoolLayer", true);
        BattleUI = _Battle.Instance.BattleUI;
        UICanvas = BattleUI.GetComponent<Canvas>();
        // The canvas's world camera is used later to map screen points back onto the UI plane.
        CameraUI = UICanvas.worldCamera;

        InitSystems();
    }

    private void InitSystems()
    {
        HintSystem = new HintSystem(BattleUI);
        ScatterSystem = new ScatterSystem(PoolLayer);
    }

    public void InitExecutableSystems(ExecutableSystems systems, Context<BattleUnit> context)
    {
        ShieldSystem = new ShieldSystem(PoolLayer, context);
        systems.Add(ShieldSystem);
    }

    public void Update()
    {
        HintSystem.Update();
        ScatterSystem.Update();
    }

    public void Clear()
    {
        ScatterSystem.Clear();
        ShieldSystem.Clear();
        HintSystem.Clear();
        StopAllCoroutines();
    }

    /// <summary>
    /// 伤害
    /// </summary>
    public void ShowDmgHint(int dmg, int dmgType, Vector3 worldPosition, Camera ca, int uuid)
    {
        var text = dmg.ToString();
        if ((DmgType)dmgType == DmgType.Miss)
        {
            text = "m";
        }

        // Projects through the battle camera to screen space, then sets z to the canvas plane
        // distance so the UI camera's ScreenToWorldPoint lands on the canvas plane.
        var pos = ca.WorldToScreenPoint(worldPosition);
        pos.z = UICanvas.planeDistance;

        HintSystem.ShowDmg(CameraUI.ScreenToWorldPoint(pos), text, uuid);
    }

    /// <summary>
    /// 治疗
    /// </summary>
    public void ShowHealHint(int heal, Vector3 worldPosition, Camera ca, int uuid)
    {
        var text = "+" + heal;

        var pos = ca.WorldToScreenPoint(worldPosition);
        pos.z = UICanvas.planeDistance;

        HintSystem.ShowHeal(CameraUI.ScreenToWorldPoint(pos), text, uuid);
    }

    /// <summary>
    /// 击中音效
    /// </summary>
    public static void PlayHitSound(AudioSource au)
    {
        // Plays nothing before the game instance exists or outside the battle state.
        if (__Game__.Instance == null || __Game__.Instance.CurrentGameState != GameState.BATTLE)
        {
            return;
        }
        if (au != null)
        {
            AudioManager.Instace.PlaySound(au, GetRandomHitSound(), 0.5f);
        }
    }

    /// <summary>
    /// 战斗中击中音效随机使用 40/41/42 号音效
    /// </summary>
    private static int GetRandomHitSound()
    {
        // Range with int arguments excludes the upper bound, so rand is 0, 1 or 2 and the default
        // branch is not reached.
        int rand = UnityEngine.Random.Range(0, 3);
        switch (rand)
        {
            case 0:
                return 40;
            case 1:
                return 41;
            case 2:
                return 42;
            default:
                return 42;
        }
    }
}
