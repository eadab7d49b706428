/*
 * Calls Unity's GetComponentsInChildren<T>(bool, List<T>) on one component once for each type
 * argument in a long fixed series: engine classes, physics, audio and UI classes, event-system and
 * localization classes, project classes, and interfaces. Each call fills a list created just for
 * it, and that list is then dropped, so nothing found reaches the caller. The method's bool and
 * list parameters are never read. What the method contributes is that each closed instantiation of
 * the generic method is written out here with a concrete type argument. The calls share no state,
 * so their order does not change any call's result.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using UnityEngine.AI;
using ILRuntime.Mono.Cecil;
using ILRuntime.Runtime.Enviorment;
using ILRuntime.Runtime.Intepreter;
using ILRuntime.CLR.TypeSystem;
using ILRuntime.CLR.Method;
using ILRuntime.Runtime.Stack;
using ILRuntime.Reflection;
using ILRuntime.CLR.Utils;
using UnityEngine.Networking.Match;
using UnityEngine.Video;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using LitJson;
using UnityEngine.SceneManagement;
using I2.Loc;
using ILRuntime.Runtime;


partial class CLR_StaticRef
{
    /// <summary>
    /// Returns nothing and reads neither arg_0 nor arg_1. A list the caller passes as arg_1 is
    /// never touched and keeps whatever it held, and a true arg_0 has no effect because every call
    /// passes the literal false. If ins is null, the first call throws NullReferenceException and
    /// none of the later lookups run. The method has no other exit or early return.
    /// </summary>
    public static void Method_Component_GetComponentsInChildren(UnityEngine.Component ins, bool arg_0, List<UnityEngine.Component> arg_1)
    {
        // The false argument is includeInactive, so components on GameObjects that are inactive in
        // the hierarchy are left out. The search covers ins's own GameObject and its descendants.
        // Behaviour is a base class, so this lookup also matches MonoBehaviour and the many
        // Behaviour-derived engine and UI types requested further down. One component can
        // therefore be found by several of these calls.
        ins.GetComponentsInChildren<UnityEngine.Behaviour>(false, new List<UnityEngine.Behaviour>());
        // Each call allocates its own new List<T>, and Unity clears and refills the list it is
        // given. No list is stored or returned, so each becomes unreachable once its call
        // finishes. Reusing one list would not work across calls, because every call needs a list
        // of a different element type.
        ins.GetComponentsInChildren<UnityEngine.BillboardRenderer>(false, new List<UnityEngine.BillboardRenderer>());
        ins.GetComponentsInChildren<UnityEngine.Camera>(false, new List<UnityEngine.Camera>());
        ins.GetComponentsInChildren<UnityEngine.FlareLayer>(false, new List<UnityEngine.FlareLayer>());
        ins.GetComponentsInChildren<UnityEngine.OcclusionArea>(false, new List<UnityEngine.OcclusionArea>());
        ins.GetComponentsInChildren<UnityEngine.OcclusionPortal>(false, new List<UnityEngine.OcclusionPortal>());
        ins.GetComponentsInChildren<UnityEngine.MeshFilter>(false, new List<UnityEngine.MeshFilter>());
        // SkinnedMeshRenderer derives from Renderer, as do the TrailRenderer, LineRenderer,
        // MeshRenderer, SpriteRenderer and ParticleSystemRenderer lookups below. The Renderer call
        // later in the sequence therefore sees all of them.
        ins.GetComponentsInChildren<UnityEngine.SkinnedMeshRenderer>(false, new List<UnityEngine.SkinnedMeshRenderer>());
        ins.GetComponentsInChildren<UnityEngine.LensFlare>(false, new List<UnityEngine.LensFlare>());
        // Renderer is the shared base of the renderer types requested around it. For example, an
        // active child that holds one MeshRenderer shows up in both this list and the MeshRenderer
        // list, and it counts once in each.
        ins.GetComponentsInChildren<UnityEngine.Renderer>(false, new List<UnityEngine.Renderer>());
        ins.GetComponentsInChildren<UnityEngine.Projector>(false, new List<UnityEngine.Projector>());
        ins.GetComponentsInChildren<UnityEngine.Skybox>(false, new List<UnityEngine.Skybox>());
        ins.GetComponentsInChildren<UnityEngine.TrailRenderer>(false, new List<UnityEngine.TrailRenderer>());
        ins.GetComponentsInChildren<UnityEngine.LineRenderer>(false, new List<UnityEngine.LineRenderer>());
        ins.GetComponentsInChildren<UnityEngine.MeshRenderer>(false, new List<UnityEngine.MeshRenderer>());
        ins.GetComponentsInChildren<UnityEngine.GUIElement>(false, new List<UnityEngine.GUIElement>());
        ins.GetComponentsInChildren<UnityEngine.GUITexture>(false, new List<UnityEngine.GUITexture>());
        ins.GetComponentsInChildren<UnityEngine.GUILayer>(false, new List<UnityEngine.GUILayer>());
        ins.GetComponentsInChildren<UnityEngine.Light>(false, new List<UnityEngine.Light>());
        ins.GetComponentsInChildren<UnityEngine.LightProbeGroup>(false, new List<UnityEngine.LightProbeGroup>());
        ins.GetComponentsInChildren<UnityEngine.LightProbeProxyVolume>(false, new List<UnityEngine.LightProbeProxyVolume>());
        ins.GetComponentsInChildren<UnityEngine.LODGroup>(false, new List<UnityEngine.LODGroup>());
        ins.GetComponentsInChildren<UnityEngine.MonoBehaviour>(false, new List<UnityEngine.MonoBehaviour>());
        ins.GetComponentsInChildren<UnityEngine.NetworkView>(false, new List<UnityEngine.NetworkView>());
        ins.GetComponentsInChildren<UnityEngine.ReflectionProbe>(false, new List<UnityEngine.ReflectionProbe>());
        ins.GetComponentsInChildren<UnityEngine.SpriteRenderer>(false, new List<UnityEngine.SpriteRenderer>());
        ins.GetComponentsInChildren<UnityEngine.WindZone>(false, new List<UnityEngine.WindZone>());
        // Every GameObject has exactly one Transform, so this lookup finds one entry per active
        // GameObject in the searched subtree. RectTransform derives from Transform, so UI objects
        // are counted here too. Example: ins's object is active and has two active children and
        // one inactive child that has its own children. The result then has 3 entries, because the
        // inactive child and everything under it are skipped.
        ins.GetComponentsInChildren<UnityEngine.Transform>(false, new List<UnityEngine.Transform>());
        ins.GetComponentsInChildren<UnityEngine.RectTransform>(false, new List<UnityEngine.RectTransform>());
        ins.GetComponentsInChildren<UnityEngine.Rendering.SortingGroup>(false, new List<UnityEngine.Rendering.SortingGroup>());
        ins.GetComponentsInChildren<UnityEngine.ParticleSystem>(false, new List<UnityEngine.ParticleSystem>());
        ins.GetComponentsInChildren<UnityEngine.ParticleSystemRenderer>(false, new List<UnityEngine.ParticleSystemRenderer>());
        ins.GetComponentsInChildren<UnityEngine.Rigidbody>(false, new List<UnityEngine.Rigidbody>());
        // Joint is the base of the HingeJoint, SpringJoint, FixedJoint, CharacterJoint and
        // ConfigurableJoint lookups that follow. An active child with a HingeJoint is matched by
        // both this call and the HingeJoint call.
        ins.GetComponentsInChildren<UnityEngine.Joint>(false, new List<UnityEngine.Joint>());
        ins.GetComponentsInChildren<UnityEngine.HingeJoint>(false, new List<UnityEngine.HingeJoint>());
        ins.GetComponentsInChildren<UnityEngine.SpringJoint>(false, new List<UnityEngine.SpringJoint>());
        ins.GetComponentsInChildren<UnityEngine.FixedJoint>(false, new List<UnityEngine.FixedJoint>());
        ins.GetComponentsInChildren<UnityEngine.CharacterJoint>(false, new List<UnityEngine.CharacterJoint>());
        ins.GetComponentsInChildren<UnityEngine.ConfigurableJoint>(false, new List<UnityEngine.ConfigurableJoint>());
        ins.GetComponentsInChildren<UnityEngine.ConstantForce>(false, new List<UnityEngine.ConstantForce>());
        // Collider covers the 3D colliders: BoxCollider, SphereCollider, MeshCollider,
        // CapsuleCollider and CharacterController below, and WheelCollider and TerrainCollider
        // further on. The 2D colliders belong to the separate Collider2D hierarchy, so a
        // BoxCollider2D is not matched here.
        ins.GetComponentsInChildren<UnityEngine.Collider>(false, new List<UnityEngine.Collider>());
        ins.GetComponentsInChildren<UnityEngine.BoxCollider>(false, new List<UnityEngine.BoxCollider>());
        ins.GetComponentsInChildren<UnityEngine.SphereCollider>(false, new List<UnityEngine.SphereCollider>());
        ins.GetComponentsInChildren<UnityEngine.MeshCollider>(false, new List<UnityEngine.MeshCollider>());
        ins.GetComponentsInChildren<UnityEngine.CapsuleCollider>(false, new List<UnityEngine.CapsuleCollider>());
        ins.GetComponentsInChildren<UnityEngine.CharacterController>(false, new List<UnityEngine.CharacterController>());
        ins.GetComponentsInChildren<UnityEngine.CircleCollider2D>(false, new List<UnityEngine.CircleCollider2D>());
        ins.GetComponentsInChildren<UnityEngine.BoxCollider2D>(false, new List<UnityEngine.BoxCollider2D>());
        // Joint2D is the base of every 2D joint requested below, including AnchoredJoint2D and the
        // joint types derived from it. A single HingeJoint2D is therefore matched by the Joint2D,
        // AnchoredJoint2D and HingeJoint2D lookups.
        ins.GetComponentsInChildren<UnityEngine.Joint2D>(false, new List<UnityEngine.Joint2D>());
        ins.GetComponentsInChildren<UnityEngine.AreaEffector2D>(false, new List<UnityEngine.AreaEffector2D>());
        ins.GetComponentsInChildren<UnityEngine.PlatformEffector2D>(false, new List<UnityEngine.PlatformEffector2D>());
        ins.GetComponentsInChildren<UnityEngine.Rigidbody2D>(false, new List<UnityEngine.Rigidbody2D>());
        // Collider2D matches the 2D colliders requested around it, such as CircleCollider2D,
        // BoxCollider2D, EdgeCollider2D, CapsuleCollider2D, CompositeCollider2D and
        // PolygonCollider2D. None of these are matched by the 3D Collider lookup.
        ins.GetComponentsInChildren<UnityEngine.Collider2D>(false, new List<UnityEngine.Collider2D>());
        ins.GetComponentsInChildren<UnityEngine.EdgeCollider2D>(false, new List<UnityEngine.EdgeCollider2D>());
        ins.GetComponentsInChildren<UnityEngine.CapsuleCollider2D>(false, new List<UnityEngine.CapsuleCollider2D>());
        ins.GetComponentsInChildren<UnityEngine.CompositeCollider2D>(false, new List<UnityEngine.CompositeCollider2D>());
        ins.GetComponentsInChildren<UnityEngine.PolygonCollider2D>(false, new List<UnityEngine.PolygonCollider2D>());
        ins.GetComponentsInChildren<UnityEngine.AnchoredJoint2D>(false, new List<UnityEngine.AnchoredJoint2D>());
        ins.GetComponentsInChildren<UnityEngine.SpringJoint2D>(false, new List<UnityEngine.SpringJoint2D>());
        ins.GetComponentsInChildren<UnityEngine.DistanceJoint2D>(false, new List<UnityEngine.DistanceJoint2D>());
        ins.GetComponentsInChildren<UnityEngine.FrictionJoint2D>(false, new List<UnityEngine.FrictionJoint2D>());
        ins.GetComponentsInChildren<UnityEngine.HingeJoint2D>(false, new List<UnityEngine.HingeJoint2D>());
        ins.GetComponentsInChildren<UnityEngine.RelativeJoint2D>(false, new List<UnityEngine.RelativeJoint2D>());
        ins.GetComponentsInChildren<UnityEngine.SliderJoint2D>(false, new List<UnityEngine.SliderJoint2D>());
        ins.GetComponentsInChildren<UnityEngine.TargetJoint2D>(false, new List<UnityEngine.TargetJoint2D>());
        ins.GetComponentsInChildren<UnityEngine.FixedJoint2D>(false, new List<UnityEngine.FixedJoint2D>());
        ins.GetComponentsInChildren<UnityEngine.WheelJoint2D>(false, new List<UnityEngine.WheelJoint2D>());
        ins.GetComponentsInChildren<UnityEngine.PhysicsUpdateBehaviour2D>(false, new List<UnityEngine.PhysicsUpdateBehaviour2D>());
        ins.GetComponentsInChildren<UnityEngine.ConstantForce2D>(false, new List<UnityEngine.ConstantForce2D>());
        // Effector2D is the base of the area, platform, buoyancy, point and surface effectors.
        // Each of those is matched by this call as well as by its own call.
        ins.GetComponentsInChildren<UnityEngine.Effector2D>(false, new List<UnityEngine.Effector2D>());
        ins.GetComponentsInChildren<UnityEngine.BuoyancyEffector2D>(false, new List<UnityEngine.BuoyancyEffector2D>());
        ins.GetComponentsInChildren<UnityEngine.PointEffector2D>(false, new List<UnityEngine.PointEffector2D>());
        ins.GetComponentsInChildren<UnityEngine.SurfaceEffector2D>(false, new List<UnityEngine.SurfaceEffector2D>());
        // WheelCollider derives from the 3D Collider, so the Collider lookup earlier in the
        // sequence already includes it. This call returns only the wheel colliders.
        ins.GetComponentsInChildren<UnityEngine.WheelCollider>(false, new List<UnityEngine.WheelCollider>());
        ins.GetComponentsInChildren<UnityEngine.Cloth>(false, new List<UnityEngine.Cloth>());
        ins.GetComponentsInChildren<UnityEngine.AI.NavMeshAgent>(false, new List<UnityEngine.AI.NavMeshAgent>());
        ins.GetComponentsInChildren<UnityEngine.AI.NavMeshObstacle>(false, new List<UnityEngine.AI.NavMeshObstacle>());
        ins.GetComponentsInChildren<UnityEngine.AI.OffMeshLink>(false, new List<UnityEngine.AI.OffMeshLink>());
        ins.GetComponentsInChildren<UnityEngine.AudioSource>(false, new List<UnityEngine.AudioSource>());
        ins.GetComponentsInChildren<UnityEngine.AudioLowPassFilter>(false, new List<UnityEngine.AudioLowPassFilter>());
        ins.GetComponentsInChildren<UnityEngine.AudioHighPassFilter>(false, new List<UnityEngine.AudioHighPassFilter>());
        ins.GetComponentsInChildren<UnityEngine.AudioReverbFilter>(false, new List<UnityEngine.AudioReverbFilter>());
        // AudioSource and AudioListener derive from AudioBehaviour, so this lookup returns both
        // kinds. The audio filter and reverb zone lookups around it are separate and are not
        // matched here.
        ins.GetComponentsInChildren<UnityEngine.AudioBehaviour>(false, new List<UnityEngine.AudioBehaviour>());
        ins.GetComponentsInChildren<UnityEngine.AudioListener>(false, new List<UnityEngine.AudioListener>());
        ins.GetComponentsInChildren<UnityEngine.AudioReverbZone>(false, new List<UnityEngine.AudioReverbZone>());
        ins.GetComponentsInChildren<UnityEngine.AudioDistortionFilter>(false, new List<UnityEngine.AudioDistortionFilter>());
        ins.GetComponentsInChildren<UnityEngine.AudioEchoFilter>(false, new List<UnityEngine.AudioEchoFilter>());
        ins.GetComponentsInChildren<UnityEngine.AudioChorusFilter>(false, new List<UnityEngine.AudioChorusFilter>());
        ins.GetComponentsInChildren<UnityEngine.Animator>(false, new List<UnityEngine.Animator>());
        ins.GetComponentsInChildren<UnityEngine.Animation>(false, new List<UnityEngine.Animation>());
        ins.GetComponentsInChildren<UnityEngine.Terrain>(false, new List<UnityEngine.Terrain>());
        ins.GetComponentsInChildren<UnityEngine.Tree>(false, new List<UnityEngine.Tree>());
        ins.GetComponentsInChildren<UnityEngine.GUIText>(false, new List<UnityEngine.GUIText>());
        ins.GetComponentsInChildren<UnityEngine.TextMesh>(false, new List<UnityEngine.TextMesh>());
        ins.GetComponentsInChildren<UnityEngine.Canvas>(false, new List<UnityEngine.Canvas>());
        ins.GetComponentsInChildren<UnityEngine.CanvasGroup>(false, new List<UnityEngine.CanvasGroup>());
        ins.GetComponentsInChildren<UnityEngine.CanvasRenderer>(false, new List<UnityEngine.CanvasRenderer>());
        // TerrainCollider is another Collider subclass, so it is found by the Collider lookup as
        // well as by this call.
        ins.GetComponentsInChildren<UnityEngine.TerrainCollider>(false, new List<UnityEngine.TerrainCollider>());
        ins.GetComponentsInChildren<UnityEngine.Networking.Match.NetworkMatch>(false, new List<UnityEngine.Networking.Match.NetworkMatch>());
        ins.GetComponentsInChildren<UnityEngine.Video.VideoPlayer>(false, new List<UnityEngine.Video.VideoPlayer>());
        ins.GetComponentsInChildren<UnityEngine.EventSystems.EventSystem>(false, new List<UnityEngine.EventSystems.EventSystem>());
        ins.GetComponentsInChildren<UnityEngine.EventSystems.EventTrigger>(false, new List<UnityEngine.EventSystems.EventTrigger>());
        // UIBehaviour is the MonoBehaviour base of most of the EventSystems and UI classes
        // requested from here to the layout and effect types. One uGUI component is therefore
        // usually found by this call and also by its own more specific lookups.
        ins.GetComponentsInChildren<UnityEngine.EventSystems.UIBehaviour>(false, new List<UnityEngine.EventSystems.UIBehaviour>());
        ins.GetComponentsInChildren<UnityEngine.EventSystems.BaseInput>(false, new List<UnityEngine.EventSystems.BaseInput>());
        ins.GetComponentsInChildren<UnityEngine.EventSystems.BaseInputModule>(false, new List<UnityEngine.EventSystems.BaseInputModule>());
        ins.GetComponentsInChildren<UnityEngine.EventSystems.PointerInputModule>(false, new List<UnityEngine.EventSystems.PointerInputModule>());
        ins.GetComponentsInChildren<UnityEngine.EventSystems.StandaloneInputModule>(false, new List<UnityEngine.EventSystems.StandaloneInputModule>());
        ins.GetComponentsInChildren<UnityEngine.EventSystems.BaseRaycaster>(false, new List<UnityEngine.EventSystems.BaseRaycaster>());
        ins.GetComponentsInChildren<UnityEngine.EventSystems.Physics2DRaycaster>(false, new List<UnityEngine.EventSystems.Physics2DRaycaster>());
        ins.GetComponentsInChildren<UnityEngine.EventSystems.PhysicsRaycaster>(false, new List<UnityEngine.EventSystems.PhysicsRaycaster>());
        ins.GetComponentsInChildren<UnityEngine.UI.Button>(false, new List<UnityEngine.UI.Button>());
        ins.GetComponentsInChildren<UnityEngine.UI.Dropdown>(false, new List<UnityEngine.UI.Dropdown>());
        // Image and RawImage derive from MaskableGraphic, which derives from Graphic. For example,
        // one active Image is matched by the Image, MaskableGraphic, Graphic, UIBehaviour,
        // MonoBehaviour and Behaviour lookups. It is also matched by interface lookups further
        // down, such as ICanvasElement, IMaskable and IClippable.
        ins.GetComponentsInChildren<UnityEngine.UI.Graphic>(false, new List<UnityEngine.UI.Graphic>());
        ins.GetComponentsInChildren<UnityEngine.UI.GraphicRaycaster>(false, new List<UnityEngine.UI.GraphicRaycaster>());
        ins.GetComponentsInChildren<UnityEngine.UI.Image>(false, new List<UnityEngine.UI.Image>());
        ins.GetComponentsInChildren<UnityEngine.UI.InputField>(false, new List<UnityEngine.UI.InputField>());
        ins.GetComponentsInChildren<UnityEngine.UI.Mask>(false, new List<UnityEngine.UI.Mask>());
        ins.GetComponentsInChildren<UnityEngine.UI.MaskableGraphic>(false, new List<UnityEngine.UI.MaskableGraphic>());
        ins.GetComponentsInChildren<UnityEngine.UI.RawImage>(false, new List<UnityEngine.UI.RawImage>());
        ins.GetComponentsInChildren<UnityEngine.UI.RectMask2D>(false, new List<UnityEngine.UI.RectMask2D>());
        ins.GetComponentsInChildren<UnityEngine.UI.Scrollbar>(false, new List<UnityEngine.UI.Scrollbar>());
        ins.GetComponentsInChildren<UnityEngine.UI.ScrollRect>(false, new List<UnityEngine.UI.ScrollRect>());
        // Selectable is the base of Button, Dropdown, InputField, Scrollbar, Slider and Toggle.
        // This list holds every interactive control among them on active objects in the subtree.
        ins.GetComponentsInChildren<UnityEngine.UI.Selectable>(false, new List<UnityEngine.UI.Selectable>());
        ins.GetComponentsInChildren<UnityEngine.UI.Slider>(false, new List<UnityEngine.UI.Slider>());
        ins.GetComponentsInChildren<UnityEngine.UI.Text>(false, new List<UnityEngine.UI.Text>());
        ins.GetComponentsInChildren<UnityEngine.UI.Toggle>(false, new List<UnityEngine.UI.Toggle>());
        ins.GetComponentsInChildren<UnityEngine.UI.ToggleGroup>(false, new List<UnityEngine.UI.ToggleGroup>());
        ins.GetComponentsInChildren<UnityEngine.UI.AspectRatioFitter>(false, new List<UnityEngine.UI.AspectRatioFitter>());
        ins.GetComponentsInChildren<UnityEngine.UI.CanvasScaler>(false, new List<UnityEngine.UI.CanvasScaler>());
        ins.GetComponentsInChildren<UnityEngine.UI.ContentSizeFitter>(false, new List<UnityEngine.UI.ContentSizeFitter>());
        ins.GetComponentsInChildren<UnityEngine.UI.GridLayoutGroup>(false, new List<UnityEngine.UI.GridLayoutGroup>());
        ins.GetComponentsInChildren<UnityEngine.UI.HorizontalLayoutGroup>(false, new List<UnityEngine.UI.HorizontalLayoutGroup>());
        // HorizontalOrVerticalLayoutGroup is the base of the horizontal and vertical layout
        // groups. It and GridLayoutGroup derive from LayoutGroup, so the LayoutGroup lookup also
        // matches all three.
        ins.GetComponentsInChildren<UnityEngine.UI.HorizontalOrVerticalLayoutGroup>(false, new List<UnityEngine.UI.HorizontalOrVerticalLayoutGroup>());
        ins.GetComponentsInChildren<UnityEngine.UI.LayoutElement>(false, new List<UnityEngine.UI.LayoutElement>());
        ins.GetComponentsInChildren<UnityEngine.UI.LayoutGroup>(false, new List<UnityEngine.UI.LayoutGroup>());
        ins.GetComponentsInChildren<UnityEngine.UI.VerticalLayoutGroup>(false, new List<UnityEngine.UI.VerticalLayoutGroup>());
        // BaseMeshEffect is the base of Shadow and PositionAsUV1, and Outline derives from Shadow.
        // One Outline is therefore found by the Outline, Shadow and BaseMeshEffect calls.
        ins.GetComponentsInChildren<UnityEngine.UI.BaseMeshEffect>(false, new List<UnityEngine.UI.BaseMeshEffect>());
        ins.GetComponentsInChildren<UnityEngine.UI.Outline>(false, new List<UnityEngine.UI.Outline>());
        ins.GetComponentsInChildren<UnityEngine.UI.PositionAsUV1>(false, new List<UnityEngine.UI.PositionAsUV1>());
        ins.GetComponentsInChildren<UnityEngine.UI.Shadow>(false, new List<UnityEngine.UI.Shadow>());
        // From here to the interface lookups, the type arguments are non-engine classes. This
        // method uses them only as type arguments to the same call, so nothing here depends on
        // what they contain. The same false flag and discarded list apply to each of them.
        ins.GetComponentsInChildren<BuglyInit>(false, new List<BuglyInit>());
        ins.GetComponentsInChildren<EZCameraShake.CameraShaker>(false, new List<EZCameraShake.CameraShaker>());
        ins.GetComponentsInChildren<I2.CoroutineManager>(false, new List<I2.CoroutineManager>());
        ins.GetComponentsInChildren<I2.Loc.CoroutineManager>(false, new List<I2.Loc.CoroutineManager>());
        ins.GetComponentsInChildren<I2.Loc.LanguageSource>(false, new List<I2.Loc.LanguageSource>());
        ins.GetComponentsInChildren<I2.Loc.Localize>(false, new List<I2.Loc.Localize>());
        ins.GetComponentsInChildren<I2.Loc.LocalizeDropdown>(false, new List<I2.Loc.LocalizeDropdown>());
        ins.GetComponentsInChildren<I2.Loc.AutoChangeCultureInfo>(false, new List<I2.Loc.AutoChangeCultureInfo>());
        ins.GetComponentsInChildren<I2.Loc.LocalizationParamsManager>(false, new List<I2.Loc.LocalizationParamsManager>());
        ins.GetComponentsInChildren<I2.Loc.RegisterGlobalParameters>(false, new List<I2.Loc.RegisterGlobalParameters>());
        ins.GetComponentsInChildren<I2.Loc.ResourceManager>(false, new List<I2.Loc.ResourceManager>());
        ins.GetComponentsInChildren<I2.Loc.SetLanguage>(false, new List<I2.Loc.SetLanguage>());
        ins.GetComponentsInChildren<WeaponController>(false, new List<WeaponController>());
        ins.GetComponentsInChildren<_BattleEffectSystem>(false, new List<_BattleEffectSystem>());
        ins.GetComponentsInChildren<_BattlePreload>(false, new List<_BattlePreload>());
        ins.GetComponentsInChildren<__Game__>(false, new List<__Game__>());
        ins.GetComponentsInChildren<_ChangePlayerImg>(false, new List<_ChangePlayerImg>());
        ins.GetComponentsInChildren<_LoginBg>(false, new List<_LoginBg>());
        ins.GetComponentsInChildren<_LoginLogo>(false, new List<_LoginLogo>());
        ins.GetComponentsInChildren<_OpDirector>(false, new List<_OpDirector>());
        ins.GetComponentsInChildren<_StartAnimation>(false, new List<_StartAnimation>());
        ins.GetComponentsInChildren<TouchDrag>(false, new List<TouchDrag>());
        ins.GetComponentsInChildren<_CityTouchMove>(false, new List<_CityTouchMove>());
        ins.GetComponentsInChildren<_ModelClickable>(false, new List<_ModelClickable>());
        ins.GetComponentsInChildren<_SubTitle>(false, new List<_SubTitle>());
        ins.GetComponentsInChildren<CameraToSpaceScroll>(false, new List<CameraToSpaceScroll>());
        ins.GetComponentsInChildren<_LightPotRunner>(false, new List<_LightPotRunner>());
        ins.GetComponentsInChildren<_PirateAnim>(false, new List<_PirateAnim>());
        ins.GetComponentsInChildren<_TextCountNum>(false, new List<_TextCountNum>());
        ins.GetComponentsInChildren<_TextCountNumber>(false, new List<_TextCountNumber>());
        ins.GetComponentsInChildren<_TextCountTime>(false, new List<_TextCountTime>());
        ins.GetComponentsInChildren<SetGridVisible>(false, new List<SetGridVisible>());
        ins.GetComponentsInChildren<ImageShine>(false, new List<ImageShine>());
        ins.GetComponentsInChildren<_SBG_broadcast>(false, new List<_SBG_broadcast>());
        ins.GetComponentsInChildren<_SBG_fleetShip>(false, new List<_SBG_fleetShip>());
        ins.GetComponentsInChildren<_SBG_joinPanel>(false, new List<_SBG_joinPanel>());
        ins.GetComponentsInChildren<_SBG_planetPanel>(false, new List<_SBG_planetPanel>());
        ins.GetComponentsInChildren<_SpaceBattleGuide>(false, new List<_SpaceBattleGuide>());
        ins.GetComponentsInChildren<_AreaBoard>(false, new List<_AreaBoard>());
        ins.GetComponentsInChildren<_BaseWarpEffectControl>(false, new List<_BaseWarpEffectControl>());
        ins.GetComponentsInChildren<_FleetLine>(false, new List<_FleetLine>());
        ins.GetComponentsInChildren<_GalaxyRotate>(false, new List<_GalaxyRotate>());
        ins.GetComponentsInChildren<_Galaxy_NameTag>(false, new List<_Galaxy_NameTag>());
        ins.GetComponentsInChildren<_SpaceScroll>(false, new List<_SpaceScroll>());
        ins.GetComponentsInChildren<_WorldMeteor>(false, new List<_WorldMeteor>());
        ins.GetComponentsInChildren<HelloWorld>(false, new List<HelloWorld>());
        ins.GetComponentsInChildren<Invocation>(false, new List<Invocation>());
        ins.GetComponentsInChildren<DelegateDemo>(false, new List<DelegateDemo>());
        ins.GetComponentsInChildren<Inheritance>(false, new List<Inheritance>());
        ins.GetComponentsInChildren<CLRRedirectionDemo>(false, new List<CLRRedirectionDemo>());
        ins.GetComponentsInChildren<CoroutineDemo>(false, new List<CoroutineDemo>());
        // The nested type is named as MonoBehaviourAdapter.Adaptor. It is passed exactly like the
        // other type arguments, with no special handling.
        ins.GetComponentsInChildren<MonoBehaviourAdapter.Adaptor>(false, new List<MonoBehaviourAdapter.Adaptor>());
        ins.GetComponentsInChildren<MonoBehaviourDemo>(false, new List<MonoBehaviourDemo>());
        ins.GetComponentsInChildren<ReflectionDemo>(false, new List<ReflectionDemo>());
        ins.GetComponentsInChildren<LitJsonDemo>(false, new List<LitJsonDemo>());
        ins.GetComponentsInChildren<ValueTypeBindingDemo>(false, new List<ValueTypeBindingDemo>());
        ins.GetComponentsInChildren<AlwaysLookAtNextPosition>(false, new List<AlwaysLookAtNextPosition>());
        ins.GetComponentsInChildren<CameraShakerController>(false, new List<CameraShakerController>());
        ins.GetComponentsInChildren<Delay>(false, new List<Delay>());
        ins.GetComponentsInChildren<DelayDestroy>(false, new List<DelayDestroy>());
        ins.GetComponentsInChildren<EffectOrderUtil>(false, new List<EffectOrderUtil>());
        ins.GetComponentsInChildren<EffectTextGradient>(false, new List<EffectTextGradient>());
        ins.GetComponentsInChildren<BlurBg>(false, new List<BlurBg>());
        ins.GetComponentsInChildren<BlurEffect>(false, new List<BlurEffect>());
        ins.GetComponentsInChildren<ModelAlpha>(false, new List<ModelAlpha>());
        ins.GetComponentsInChildren<MovingTracker>(false, new List<MovingTracker>());
        ins.GetComponentsInChildren<Orbit2D>(false, new List<Orbit2D>());
        ins.GetComponentsInChildren<PrefabLightmapData>(false, new List<PrefabLightmapData>());
        ins.GetComponentsInChildren<ShipDie>(false, new List<ShipDie>());
        ins.GetComponentsInChildren<StarFlickering_world>(false, new List<StarFlickering_world>());
        ins.GetComponentsInChildren<TouchRotateModel>(false, new List<TouchRotateModel>());
        ins.GetComponentsInChildren<TrailDelayActive>(false, new List<TrailDelayActive>());
        ins.GetComponentsInChildren<UIDepth>(false, new List<UIDepth>());
        ins.GetComponentsInChildren<_AnimationRandomDelay>(false, new List<_AnimationRandomDelay>());
        ins.GetComponentsInChildren<_AnimatorContinueOnEnable>(false, new List<_AnimatorContinueOnEnable>());
        ins.GetComponentsInChildren<_BillBoard>(false, new List<_BillBoard>());
        ins.GetComponentsInChildren<_BillBoard_UpdatePerFrame>(false, new List<_BillBoard_UpdatePerFrame>());
        ins.GetComponentsInChildren<_CameraMove>(false, new List<_CameraMove>());
        ins.GetComponentsInChildren<_CameraMove_Galaxy>(false, new List<_CameraMove_Galaxy>());
        ins.GetComponentsInChildren<_ItemVisibleSetting>(false, new List<_ItemVisibleSetting>());
        ins.GetComponentsInChildren<_WorldTouchPanel>(false, new List<_WorldTouchPanel>());
        // Each of these calls walks the whole active subtree again. Total cost therefore grows
        // with the number of lookups times the subtree size. For example, with 40 active objects
        // under ins, every single call here visits those 40 objects.
        ins.GetComponentsInChildren<AudioManager>(false, new List<AudioManager>());
        ins.GetComponentsInChildren<SoundTrigger>(false, new List<SoundTrigger>());
        ins.GetComponentsInChildren<TimeManager>(false, new List<TimeManager>());
        ins.GetComponentsInChildren<UpdateManager>(false, new List<UpdateManager>());
        ins.GetComponentsInChildren<_Scheduler>(false, new List<_Scheduler>());
        ins.GetComponentsInChildren<FeatureSwitch>(false, new List<FeatureSwitch>());
        ins.GetComponentsInChildren<_LoadingProfiler>(false, new List<_LoadingProfiler>());
        ins.GetComponentsInChildren<_SwitchServerList>(false, new List<_SwitchServerList>());
        ins.GetComponentsInChildren<QuickLocalize>(false, new List<QuickLocalize>());
        ins.GetComponentsInChildren<_JDHttp>(false, new List<_JDHttp>());
        ins.GetComponentsInChildren<_JDSocketManager>(false, new List<_JDSocketManager>());
        ins.GetComponentsInChildren<_NetworkLoading>(false, new List<_NetworkLoading>());
        ins.GetComponentsInChildren<_TouchBlockLayer>(false, new List<_TouchBlockLayer>());
        ins.GetComponentsInChildren<ReassignShader>(false, new List<ReassignShader>());
        ins.GetComponentsInChildren<_AssetsManager>(false, new List<_AssetsManager>());
        ins.GetComponentsInChildren<LocalAccount>(false, new List<LocalAccount>());
        ins.GetComponentsInChildren<SDKCallback>(false, new List<SDKCallback>());
        ins.GetComponentsInChildren<CameraAdapt>(false, new List<CameraAdapt>());
        ins.GetComponentsInChildren<ContinuousSlider>(false, new List<ContinuousSlider>());
        // This type is written with the UnityEngine.UI namespace prefix, unlike the unqualified
        // project types around it. The call itself is the same as all the others.
        ins.GetComponentsInChildren<UnityEngine.UI.EmptyButton>(false, new List<UnityEngine.UI.EmptyButton>());
        ins.GetComponentsInChildren<InputFieldLimit>(false, new List<InputFieldLimit>());
        ins.GetComponentsInChildren<JDCanvasScaler>(false, new List<JDCanvasScaler>());
        ins.GetComponentsInChildren<ObjectGroup>(false, new List<ObjectGroup>());
        ins.GetComponentsInChildren<Text4Coord>(false, new List<Text4Coord>());
        ins.GetComponentsInChildren<TextUnderLine>(false, new List<TextUnderLine>());
        ins.GetComponentsInChildren<UIPolygon>(false, new List<UIPolygon>());
        ins.GetComponentsInChildren<VerticalAdaptElement>(false, new List<VerticalAdaptElement>());
        ins.GetComponentsInChildren<CameraRotateRound>(false, new List<CameraRotateRound>());
        ins.GetComponentsInChildren<_AlertError>(false, new List<_AlertError>());
        ins.GetComponentsInChildren<_AlertLoading>(false, new List<_AlertLoading>());
        ins.GetComponentsInChildren<_AlertOk>(false, new List<_AlertOk>());
        ins.GetComponentsInChildren<_AlertYesNo>(false, new List<_AlertYesNo>());
        ins.GetComponentsInChildren<_FpsCounter>(false, new List<_FpsCounter>());
        ins.GetComponentsInChildren<_Hint>(false, new List<_Hint>());
        ins.GetComponentsInChildren<_HintOld>(false, new List<_HintOld>());
        ins.GetComponentsInChildren<Downloader>(false, new List<Downloader>());
        ins.GetComponentsInChildren<TestTemplate>(false, new List<TestTemplate>());
        // Transform implements System.Collections.IEnumerable, so this interface lookup matches at
        // least the Transform of every active GameObject in the subtree. Any other component type
        // that implements the interface is matched as well.
        ins.GetComponentsInChildren<System.Collections.IEnumerable>(false, new List<System.Collections.IEnumerable>());
        // Unity's generic component lookup accepts interface type arguments and returns every
        // component that implements the interface. The calls from here on match by implementation
        // rather than by class. For example, Image implements ICanvasRaycastFilter and is found
        // here.
        ins.GetComponentsInChildren<UnityEngine.ICanvasRaycastFilter>(false, new List<UnityEngine.ICanvasRaycastFilter>());
        ins.GetComponentsInChildren<UnityEngine.EventSystems.IPointerEnterHandler>(false, new List<UnityEngine.EventSystems.IPointerEnterHandler>());
        // IEventSystemHandler is the base of every pointer, drag, selection and navigation handler
        // interface requested around it. A component implementing IPointerClickHandler appears in
        // both that list and this one.
        ins.GetComponentsInChildren<UnityEngine.EventSystems.IEventSystemHandler>(false, new List<UnityEngine.EventSystems.IEventSystemHandler>());
        ins.GetComponentsInChildren<UnityEngine.EventSystems.IPointerExitHandler>(false, new List<UnityEngine.EventSystems.IPointerExitHandler>());
        ins.GetComponentsInChildren<UnityEngine.EventSystems.IPointerDownHandler>(false, new List<UnityEngine.EventSystems.IPointerDownHandler>());
        ins.GetComponentsInChildren<UnityEngine.EventSystems.IPointerUpHandler>(false, new List<UnityEngine.EventSystems.IPointerUpHandler>());
        ins.GetComponentsInChildren<UnityEngine.EventSystems.IPointerClickHandler>(false, new List<UnityEngine.EventSystems.IPointerClickHandler>());
        ins.GetComponentsInChildren<UnityEngine.EventSystems.IInitializePotentialDragHandler>(false, new List<UnityEngine.EventSystems.IInitializePotentialDragHandler>());
        ins.GetComponentsInChildren<UnityEngine.EventSystems.IBeginDragHandler>(false, new List<UnityEngine.EventSystems.IBeginDragHandler>());
        ins.GetComponentsInChildren<UnityEngine.EventSystems.IDragHandler>(false, new List<UnityEngine.EventSystems.IDragHandler>());
        ins.GetComponentsInChildren<UnityEngine.EventSystems.IEndDragHandler>(false, new List<UnityEngine.EventSystems.IEndDragHandler>());
        ins.GetComponentsInChildren<UnityEngine.EventSystems.IDropHandler>(false, new List<UnityEngine.EventSystems.IDropHandler>());
        ins.GetComponentsInChildren<UnityEngine.EventSystems.IScrollHandler>(false, new List<UnityEngine.EventSystems.IScrollHandler>());
        ins.GetComponentsInChildren<UnityEngine.EventSystems.IUpdateSelectedHandler>(false, new List<UnityEngine.EventSystems.IUpdateSelectedHandler>());
        ins.GetComponentsInChildren<UnityEngine.EventSystems.ISelectHandler>(false, new List<UnityEngine.EventSystems.ISelectHandler>());
        ins.GetComponentsInChildren<UnityEngine.EventSystems.IDeselectHandler>(false, new List<UnityEngine.EventSystems.IDeselectHandler>());
        ins.GetComponentsInChildren<UnityEngine.EventSystems.IMoveHandler>(false, new List<UnityEngine.EventSystems.IMoveHandler>());
        ins.GetComponentsInChildren<UnityEngine.EventSystems.ISubmitHandler>(false, new List<UnityEngine.EventSystems.ISubmitHandler>());
        ins.GetComponentsInChildren<UnityEngine.EventSystems.ICancelHandler>(false, new List<UnityEngine.EventSystems.ICancelHandler>());
        // Graphic implements ICanvasElement, so every active Graphic in the subtree, including
        // Image, RawImage and Text, is matched here as well as by its class lookups.
        ins.GetComponentsInChildren<UnityEngine.UI.ICanvasElement>(false, new List<UnityEngine.UI.ICanvasElement>());
        ins.GetComponentsInChildren<UnityEngine.ISerializationCallbackReceiver>(false, new List<UnityEngine.ISerializationCallbackReceiver>());
        ins.GetComponentsInChildren<UnityEngine.UI.ILayoutElement>(false, new List<UnityEngine.UI.ILayoutElement>());
        // IClippable, IMaskable and IMaterialModifier are implemented by MaskableGraphic, so each
        // MaskableGraphic subclass shows up in all three of these interface lists.
        ins.GetComponentsInChildren<UnityEngine.UI.IClippable>(false, new List<UnityEngine.UI.IClippable>());
        ins.GetComponentsInChildren<UnityEngine.UI.IMaskable>(false, new List<UnityEngine.UI.IMaskable>());
        ins.GetComponentsInChildren<UnityEngine.UI.IMaterialModifier>(false, new List<UnityEngine.UI.IMaterialModifier>());
        ins.GetComponentsInChildren<UnityEngine.UI.IClipper>(false, new List<UnityEngine.UI.IClipper>());
        ins.GetComponentsInChildren<UnityEngine.UI.ILayoutGroup>(false, new List<UnityEngine.UI.ILayoutGroup>());
        // ILayoutGroup and ILayoutSelfController both extend ILayoutController. Layout groups and
        // self-sizing fitters are therefore matched by this call as well as by their narrower
        // interface lookups.
        ins.GetComponentsInChildren<UnityEngine.UI.ILayoutController>(false, new List<UnityEngine.UI.ILayoutController>());
        ins.GetComponentsInChildren<UnityEngine.UI.ILayoutSelfController>(false, new List<UnityEngine.UI.ILayoutSelfController>());
        ins.GetComponentsInChildren<UnityEngine.UI.ILayoutIgnorer>(false, new List<UnityEngine.UI.ILayoutIgnorer>());
        // BaseMeshEffect implements IMeshModifier, so Shadow, Outline and PositionAsUV1 components
        // are matched by this lookup too.
        ins.GetComponentsInChildren<UnityEngine.UI.IMeshModifier>(false, new List<UnityEngine.UI.IMeshModifier>());
        ins.GetComponentsInChildren<I2.Loc.ILocalizationParamsManager>(false, new List<I2.Loc.ILocalizationParamsManager>());
        ins.GetComponentsInChildren<_PlanetEffect>(false, new List<_PlanetEffect>());
        // This is the last lookup in the sequence. When it returns, the method ends without
        // producing a value, and all the lists it created are unreachable. A new lookup can go
        // anywhere in the sequence, since no call reads anything another call writes.
        ins.GetComponentsInChildren<ILRuntime.Runtime.Enviorment.CrossBindingAdaptorType>(false, new List<ILRuntime.Runtime.Enviorment.CrossBindingAdaptorType>());
    }
}
