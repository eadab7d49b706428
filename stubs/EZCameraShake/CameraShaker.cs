// Stand-in for EZ Camera Shake: the code names CameraShaker only as a component type.
namespace EZCameraShake
{
    public class CameraShaker : UnityEngine.MonoBehaviour { }
}
