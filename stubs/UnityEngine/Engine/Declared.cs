// Stand-in for the Unity engine types the code only names (as type arguments in the launcher's CLR_StaticRef lists): base chains as in Unity 2017.4, no members.
namespace UnityEngine
{
    // Physics (3D)
    public class Joint : Component { }
    public sealed class HingeJoint : Joint { }
    public sealed class SpringJoint : Joint { }
    public sealed class FixedJoint : Joint { }
    public sealed class CharacterJoint : Joint { }
    public sealed class ConfigurableJoint : Joint { }
    public sealed class CapsuleCollider : Collider { }
    public sealed class SphereCollider : Collider { }
    public sealed class MeshCollider : Collider { }
    public sealed class WheelCollider : Collider { }
    public sealed class TerrainCollider : Collider { }
    public sealed class CharacterController : Collider { }
    public sealed class Rigidbody : Component { }
    public sealed class ConstantForce : Behaviour { }
    public sealed class Cloth : Component { }
    public sealed class PhysicMaterial : Object { }

    // Physics 2D
    public class Collider2D : Behaviour { }
    public sealed class BoxCollider2D : Collider2D { }
    public sealed class CircleCollider2D : Collider2D { }
    public sealed class CapsuleCollider2D : Collider2D { }
    public sealed class PolygonCollider2D : Collider2D { }
    public sealed class EdgeCollider2D : Collider2D { }
    public sealed class CompositeCollider2D : Collider2D { }
    public class Joint2D : Behaviour { }
    public class AnchoredJoint2D : Joint2D { }
    public sealed class DistanceJoint2D : AnchoredJoint2D { }
    public sealed class FixedJoint2D : AnchoredJoint2D { }
    public sealed class FrictionJoint2D : AnchoredJoint2D { }
    public sealed class HingeJoint2D : AnchoredJoint2D { }
    public sealed class SliderJoint2D : AnchoredJoint2D { }
    public sealed class SpringJoint2D : AnchoredJoint2D { }
    public sealed class WheelJoint2D : AnchoredJoint2D { }
    public sealed class RelativeJoint2D : Joint2D { }
    public sealed class TargetJoint2D : Joint2D { }
    public class Effector2D : Behaviour { }
    public class AreaEffector2D : Effector2D { }
    public class BuoyancyEffector2D : Effector2D { }
    public class PlatformEffector2D : Effector2D { }
    public class PointEffector2D : Effector2D { }
    public class SurfaceEffector2D : Effector2D { }
    public class PhysicsUpdateBehaviour2D : Behaviour { }
    public sealed class ConstantForce2D : PhysicsUpdateBehaviour2D { }
    public sealed class Rigidbody2D : Component { }
    public sealed class PhysicsMaterial2D : Object { }

    // Rendering, lighting, misc components
    public sealed class MeshFilter : Component { }
    public sealed class Light : Behaviour { }
    public sealed class LensFlare : Behaviour { }
    public sealed class FlareLayer : Behaviour { }
    public sealed class Flare : Object { }
    public sealed class Projector : Behaviour { }
    public sealed class Skybox : Behaviour { }
    public sealed class ReflectionProbe : Behaviour { }
    public sealed class LightProbeGroup : Behaviour { }
    public sealed class LightProbeProxyVolume : Behaviour { }
    public sealed class LightProbes : Object { }
    public sealed class LightmapSettings : Object { }
    public sealed class LODGroup : Component { }
    public sealed class OcclusionArea : Component { }
    public sealed class OcclusionPortal : Component { }
    public sealed class TextMesh : Component { }
    public sealed class Tree : Component { }
    public sealed class WindZone : Component { }
    public sealed class Terrain : Behaviour { }
    public sealed class TerrainData : Object { }
    public sealed class BillboardAsset : Object { }
    public sealed class NetworkView : Behaviour { }
    public sealed class ComputeShader : Object { }
    public sealed class ShaderVariantCollection : Object { }
    public sealed class ProceduralMaterial : Material { }
    public sealed class ProceduralTexture : Texture { }
    public class RenderTexture : Texture { }
    public sealed class Cubemap : Texture { }
    public sealed class CubemapArray : Texture { }
    public sealed class Texture2DArray : Texture { }
    public sealed class Texture3D : Texture { }
    public sealed class SparseTexture : Texture { }
    public sealed class WebCamTexture : Texture { }

    // Legacy GUI
    public class GUIElement : Behaviour { }
    public sealed class GUIText : GUIElement { }
    public sealed class GUITexture : GUIElement { }
    public sealed class GUILayer : Behaviour { }
    public sealed class GUISkin : ScriptableObject { }

    // Audio filters
    public sealed class AudioBehaviour : Behaviour { }
    public sealed class AudioChorusFilter : Behaviour { }
    public sealed class AudioDistortionFilter : Behaviour { }
    public sealed class AudioEchoFilter : Behaviour { }
    public sealed class AudioHighPassFilter : Behaviour { }
    public sealed class AudioLowPassFilter : Behaviour { }
    public sealed class AudioReverbFilter : Behaviour { }
    public sealed class AudioReverbZone : Behaviour { }

    // Animation assets
    public class Motion : Object { }
    public sealed class AnimationClip : Motion { }
    public class RuntimeAnimatorController : Object { }
    public sealed class AnimatorOverrideController : RuntimeAnimatorController { }
    public sealed class Avatar : Object { }
    public sealed class AvatarMask : Object { }
    public abstract class StateMachineBehaviour : ScriptableObject { }
}

namespace UnityEngine.AI
{
    public sealed class NavMeshAgent : Behaviour { }
    public sealed class NavMeshObstacle : Behaviour { }
    public sealed class OffMeshLink : Behaviour { }
    public sealed class NavMeshData : Object { }
}

namespace UnityEngine.Audio
{
    public class AudioMixer : Object { }
    public class AudioMixerGroup : Object { }
    public class AudioMixerSnapshot : Object { }
}

namespace UnityEngine.Video
{
    public sealed class VideoClip : Object { }
    public sealed class VideoPlayer : Behaviour { }
}

namespace UnityEngine.Rendering
{
    public sealed class GraphicsSettings : Object { }
    public sealed class SortingGroup : Behaviour { }

    /// <summary>
    /// Only Null of Unity's graphics device types, with Unity's value.
    /// </summary>
    public enum GraphicsDeviceType
    {
        Null = 4
    }
}

namespace UnityEngine.Experimental.Rendering
{
    public abstract class RenderPipelineAsset : ScriptableObject { }
}

namespace UnityEngine.Networking.Match
{
    public class NetworkMatch : MonoBehaviour { }
}

namespace UnityEngine.Networking.PlayerConnection
{
    public class PlayerConnection : ScriptableObject { }
}
