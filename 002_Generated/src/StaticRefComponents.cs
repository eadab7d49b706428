using UnityEngine;

// Components that the code names only in the ILRuntime instantiation lists (CLR_StaticRef*.cs,
// Assembly-CSharp.CLRBinding.cs): they sit on prefabs, and no code calls members on them.
// The few whose job is plain from the name and needs no inspector data do it here.

public class _AnimationRandomDelay : MonoBehaviour { }
// Bugly plugin component; the launcher sets Bugly up itself in BuglySDK.Init.
public class BuglyInit : MonoBehaviour { }
public class _AnimatorContinueOnEnable : MonoBehaviour { }
public class _CoroutineSystem : MonoBehaviour { }
public class _PirateAnim : MonoBehaviour { }
public class _SBG_broadcast : MonoBehaviour { }
public class _SBG_fleetShip : MonoBehaviour { }
public class _SBG_joinPanel : MonoBehaviour { }
public class _SBG_planetPanel : MonoBehaviour { }
public class _StartAnimation : MonoBehaviour { }
public class _SubTitle : MonoBehaviour { }
// Listed beside _TextCountNum as a type of its own (see CLR_StaticRef.AssetBundle_LoadAssetWithSubAssets.cs).
public class _TextCountNumber : MonoBehaviour { }
public class CameraRotateRound : MonoBehaviour { }
public class CameraShakerController : MonoBehaviour { }
public class CameraToSpaceScroll : MonoBehaviour { }
public class ContinuousSlider : MonoBehaviour { }
public class Delay : MonoBehaviour { }
public class EffectTextGradient : MonoBehaviour { }
public class ImageShine : MonoBehaviour { }
public class InputFieldLimit : MonoBehaviour { }
public class JDCanvasScaler : MonoBehaviour { }
public class MovingTracker : MonoBehaviour { }
public class Orbit2D : MonoBehaviour { }
public class PrefabLightmapData : MonoBehaviour { }
public class SetGridVisible : MonoBehaviour { }
public class ShipDie : MonoBehaviour { }
public class StarFlickering_world : MonoBehaviour { }
public class TestTemplate : MonoBehaviour { }
public class TouchDrag : MonoBehaviour { }
public class TouchRotateModel : MonoBehaviour { }
public class TrailDelayActive : MonoBehaviour { }
public class UIDepth : MonoBehaviour { }
public class UIPolygon : MonoBehaviour { }

// ILRuntime demo behaviours (the ILRuntime sample scenes).
public class CLRRedirectionDemo : MonoBehaviour { }
public class CoroutineDemo : MonoBehaviour { }
public class DelegateDemo : MonoBehaviour { }
public class HelloWorld : MonoBehaviour { }
public class Inheritance : MonoBehaviour { }
public class Invocation : MonoBehaviour { }
public class LitJsonDemo : MonoBehaviour { }
public class MonoBehaviourDemo : MonoBehaviour { }
public class ReflectionDemo : MonoBehaviour { }
public class ValueTypeBindingDemo : MonoBehaviour { }

/// <summary>
/// 始终面向主相机
/// </summary>
public class _BillBoard : MonoBehaviour
{
    void LateUpdate()
    {
        var cam = Camera.main;
        if (cam != null)
        {
            transform.rotation = cam.transform.rotation;
        }
    }
}

/// <summary>
/// 启用后 _delay 秒销毁自己
/// </summary>
public class DelayDestroy : MonoBehaviour
{
    [SerializeField]
    private float _delay = 2f;

    void OnEnable()
    {
        Destroy(gameObject, _delay);
    }
}
