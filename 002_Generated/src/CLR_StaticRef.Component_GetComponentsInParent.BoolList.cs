/*
 * Runs Unity's GetComponentsInParent<T>(bool, List<T>) on one component, `ins`, once for each of a
 * long, fixed series of types. The series covers built-in engine components, UI and event-system
 * components, class types declared outside the engine, and finally interfaces. Every call passes
 * false for includeInactive and a freshly allocated list, and no result is stored or returned, so
 * each call's only effect is the search itself. The calls run strictly in order with no branching,
 * and share nothing but the receiver `ins`, so each one is independent of the others.
 */
using ILRuntime.Mono.Cecil;
using ILRuntime.Mono.Cecil.Cil;
using ILRuntime.Runtime.Enviorment;
using ILRuntime.Runtime.Stack;
using ILRuntime.Reflection;
using ILRuntime.CLR.TypeSystem;
using ILRuntime.CLR.Method;
using System.Collections.Generic;
using UnityEngine;

internal partial class CLR_StaticRef
{
    #region UnityEngine.Component
    /// <summary>
    /// Static, so it needs no CLR_StaticRef instance. `ins` is the receiver of every call below: if
    /// it is null, the first call throws NullReferenceException and none of the rest run. More
    /// generally, any exception from one call stops the method there, leaving the later types
    /// unsearched. Nothing is returned, and every list filled here becomes unreachable when the
    /// method ends.
    /// </summary>
    public static void Method_Component_GetComponentsInParent(UnityEngine.Component ins, bool arg_0, System.Collections.Generic.List<UnityEngine.Component> arg_1)
    {
        // Each call collects every component on `ins`'s GameObject and on each ancestor up to the
        // root that is of type T or assignable to it, and adds them to the new list. Passing false
        // leaves out components on inactive GameObjects. No variable keeps the list, so it is
        // garbage right after the call. Across the whole method that comes to 293 list allocations
        // and 293 walks of the parent chain per invocation.
        ins.GetComponentsInParent<UnityEngine.Behaviour>(false, new List<UnityEngine.Behaviour>());
        // Matching is by assignability, so Behaviour on the line above already covers this and
        // most engine types here that derive from Behaviour. The narrower calls repeat that search
        // for their own type.
        ins.GetComponentsInParent<UnityEngine.BillboardRenderer>(false, new List<UnityEngine.BillboardRenderer>());
        ins.GetComponentsInParent<UnityEngine.Camera>(false, new List<UnityEngine.Camera>());
        ins.GetComponentsInParent<UnityEngine.FlareLayer>(false, new List<UnityEngine.FlareLayer>());
        ins.GetComponentsInParent<UnityEngine.OcclusionArea>(false, new List<UnityEngine.OcclusionArea>());
        ins.GetComponentsInParent<UnityEngine.OcclusionPortal>(false, new List<UnityEngine.OcclusionPortal>());
        ins.GetComponentsInParent<UnityEngine.MeshFilter>(false, new List<UnityEngine.MeshFilter>());
        ins.GetComponentsInParent<UnityEngine.SkinnedMeshRenderer>(false, new List<UnityEngine.SkinnedMeshRenderer>());
        ins.GetComponentsInParent<UnityEngine.LensFlare>(false, new List<UnityEngine.LensFlare>());
        // Renderer is the base of BillboardRenderer, SkinnedMeshRenderer, TrailRenderer,
        // LineRenderer, MeshRenderer, SpriteRenderer and ParticleSystemRenderer. Its list
        // therefore also receives every instance those lines gather by their own type, and one
        // component can land in several lists.
        ins.GetComponentsInParent<UnityEngine.Renderer>(false, new List<UnityEngine.Renderer>());
        ins.GetComponentsInParent<UnityEngine.Projector>(false, new List<UnityEngine.Projector>());
        ins.GetComponentsInParent<UnityEngine.Skybox>(false, new List<UnityEngine.Skybox>());
        ins.GetComponentsInParent<UnityEngine.TrailRenderer>(false, new List<UnityEngine.TrailRenderer>());
        ins.GetComponentsInParent<UnityEngine.LineRenderer>(false, new List<UnityEngine.LineRenderer>());
        ins.GetComponentsInParent<UnityEngine.MeshRenderer>(false, new List<UnityEngine.MeshRenderer>());
        ins.GetComponentsInParent<UnityEngine.GUIElement>(false, new List<UnityEngine.GUIElement>());
        ins.GetComponentsInParent<UnityEngine.GUITexture>(false, new List<UnityEngine.GUITexture>());
        ins.GetComponentsInParent<UnityEngine.GUILayer>(false, new List<UnityEngine.GUILayer>());
        ins.GetComponentsInParent<UnityEngine.Light>(false, new List<UnityEngine.Light>());
        ins.GetComponentsInParent<UnityEngine.LightProbeGroup>(false, new List<UnityEngine.LightProbeGroup>());
        ins.GetComponentsInParent<UnityEngine.LightProbeProxyVolume>(false, new List<UnityEngine.LightProbeProxyVolume>());
        ins.GetComponentsInParent<UnityEngine.LODGroup>(false, new List<UnityEngine.LODGroup>());
        // MonoBehaviour matches every script component, including the class types declared outside
        // the engine further down. On a chain holding such scripts, this list is a superset of
        // theirs. Behaviour is wider still, since it also matches engine behaviours such as Camera
        // and Light.
        ins.GetComponentsInParent<UnityEngine.MonoBehaviour>(false, new List<UnityEngine.MonoBehaviour>());
        ins.GetComponentsInParent<UnityEngine.NetworkView>(false, new List<UnityEngine.NetworkView>());
        ins.GetComponentsInParent<UnityEngine.ReflectionProbe>(false, new List<UnityEngine.ReflectionProbe>());
        ins.GetComponentsInParent<UnityEngine.SpriteRenderer>(false, new List<UnityEngine.SpriteRenderer>());
        ins.GetComponentsInParent<UnityEngine.WindZone>(false, new List<UnityEngine.WindZone>());
        // Every GameObject carries a Transform, so on an active chain this list gets one entry per
        // GameObject. For example, `ins` three levels below an active root yields four Transforms.
        // RectTransform derives from Transform, so the next line's matches are a subset of these.
        ins.GetComponentsInParent<UnityEngine.Transform>(false, new List<UnityEngine.Transform>());
        ins.GetComponentsInParent<UnityEngine.RectTransform>(false, new List<UnityEngine.RectTransform>());
        ins.GetComponentsInParent<UnityEngine.Rendering.SortingGroup>(false, new List<UnityEngine.Rendering.SortingGroup>());
        ins.GetComponentsInParent<UnityEngine.ParticleSystem>(false, new List<UnityEngine.ParticleSystem>());
        ins.GetComponentsInParent<UnityEngine.ParticleSystemRenderer>(false, new List<UnityEngine.ParticleSystemRenderer>());
        ins.GetComponentsInParent<UnityEngine.Rigidbody>(false, new List<UnityEngine.Rigidbody>());
        // Joint is the base of HingeJoint, SpringJoint, FixedJoint, CharacterJoint and
        // ConfigurableJoint, so a hinge in the parents shows up both here and on the HingeJoint
        // line.
        ins.GetComponentsInParent<UnityEngine.Joint>(false, new List<UnityEngine.Joint>());
        ins.GetComponentsInParent<UnityEngine.HingeJoint>(false, new List<UnityEngine.HingeJoint>());
        ins.GetComponentsInParent<UnityEngine.SpringJoint>(false, new List<UnityEngine.SpringJoint>());
        ins.GetComponentsInParent<UnityEngine.FixedJoint>(false, new List<UnityEngine.FixedJoint>());
        ins.GetComponentsInParent<UnityEngine.CharacterJoint>(false, new List<UnityEngine.CharacterJoint>());
        ins.GetComponentsInParent<UnityEngine.ConfigurableJoint>(false, new List<UnityEngine.ConfigurableJoint>());
        ins.GetComponentsInParent<UnityEngine.ConstantForce>(false, new List<UnityEngine.ConstantForce>());
        // Collider is the base of the 3D colliders queried here and later, including
        // CharacterController, WheelCollider and TerrainCollider. Each of those therefore also
        // appears in this list.
        ins.GetComponentsInParent<UnityEngine.Collider>(false, new List<UnityEngine.Collider>());
        ins.GetComponentsInParent<UnityEngine.BoxCollider>(false, new List<UnityEngine.BoxCollider>());
        ins.GetComponentsInParent<UnityEngine.SphereCollider>(false, new List<UnityEngine.SphereCollider>());
        ins.GetComponentsInParent<UnityEngine.MeshCollider>(false, new List<UnityEngine.MeshCollider>());
        ins.GetComponentsInParent<UnityEngine.CapsuleCollider>(false, new List<UnityEngine.CapsuleCollider>());
        ins.GetComponentsInParent<UnityEngine.CharacterController>(false, new List<UnityEngine.CharacterController>());
        // The 2D physics types form families separate from the 3D ones. For example, a
        // BoxCollider2D is matched by the Collider2D call but never by the Collider call, and a
        // HingeJoint2D by Joint2D but not by Joint.
        ins.GetComponentsInParent<UnityEngine.CircleCollider2D>(false, new List<UnityEngine.CircleCollider2D>());
        ins.GetComponentsInParent<UnityEngine.BoxCollider2D>(false, new List<UnityEngine.BoxCollider2D>());
        ins.GetComponentsInParent<UnityEngine.Joint2D>(false, new List<UnityEngine.Joint2D>());
        ins.GetComponentsInParent<UnityEngine.AreaEffector2D>(false, new List<UnityEngine.AreaEffector2D>());
        ins.GetComponentsInParent<UnityEngine.PlatformEffector2D>(false, new List<UnityEngine.PlatformEffector2D>());
        ins.GetComponentsInParent<UnityEngine.Rigidbody2D>(false, new List<UnityEngine.Rigidbody2D>());
        ins.GetComponentsInParent<UnityEngine.Collider2D>(false, new List<UnityEngine.Collider2D>());
        ins.GetComponentsInParent<UnityEngine.EdgeCollider2D>(false, new List<UnityEngine.EdgeCollider2D>());
        ins.GetComponentsInParent<UnityEngine.CapsuleCollider2D>(false, new List<UnityEngine.CapsuleCollider2D>());
        ins.GetComponentsInParent<UnityEngine.CompositeCollider2D>(false, new List<UnityEngine.CompositeCollider2D>());
        ins.GetComponentsInParent<UnityEngine.PolygonCollider2D>(false, new List<UnityEngine.PolygonCollider2D>());
        ins.GetComponentsInParent<UnityEngine.AnchoredJoint2D>(false, new List<UnityEngine.AnchoredJoint2D>());
        ins.GetComponentsInParent<UnityEngine.SpringJoint2D>(false, new List<UnityEngine.SpringJoint2D>());
        ins.GetComponentsInParent<UnityEngine.DistanceJoint2D>(false, new List<UnityEngine.DistanceJoint2D>());
        ins.GetComponentsInParent<UnityEngine.FrictionJoint2D>(false, new List<UnityEngine.FrictionJoint2D>());
        ins.GetComponentsInParent<UnityEngine.HingeJoint2D>(false, new List<UnityEngine.HingeJoint2D>());
        ins.GetComponentsInParent<UnityEngine.RelativeJoint2D>(false, new List<UnityEngine.RelativeJoint2D>());
        ins.GetComponentsInParent<UnityEngine.SliderJoint2D>(false, new List<UnityEngine.SliderJoint2D>());
        ins.GetComponentsInParent<UnityEngine.TargetJoint2D>(false, new List<UnityEngine.TargetJoint2D>());
        ins.GetComponentsInParent<UnityEngine.FixedJoint2D>(false, new List<UnityEngine.FixedJoint2D>());
        ins.GetComponentsInParent<UnityEngine.WheelJoint2D>(false, new List<UnityEngine.WheelJoint2D>());
        ins.GetComponentsInParent<UnityEngine.PhysicsUpdateBehaviour2D>(false, new List<UnityEngine.PhysicsUpdateBehaviour2D>());
        ins.GetComponentsInParent<UnityEngine.ConstantForce2D>(false, new List<UnityEngine.ConstantForce2D>());
        ins.GetComponentsInParent<UnityEngine.Effector2D>(false, new List<UnityEngine.Effector2D>());
        ins.GetComponentsInParent<UnityEngine.BuoyancyEffector2D>(false, new List<UnityEngine.BuoyancyEffector2D>());
        ins.GetComponentsInParent<UnityEngine.PointEffector2D>(false, new List<UnityEngine.PointEffector2D>());
        ins.GetComponentsInParent<UnityEngine.SurfaceEffector2D>(false, new List<UnityEngine.SurfaceEffector2D>());
        ins.GetComponentsInParent<UnityEngine.WheelCollider>(false, new List<UnityEngine.WheelCollider>());
        ins.GetComponentsInParent<UnityEngine.Cloth>(false, new List<UnityEngine.Cloth>());
        // A namespace-qualified type here resolves only while the assembly declaring it is
        // referenced. If any listed type disappears or is renamed, the whole file stops compiling,
        // not just that one line.
        ins.GetComponentsInParent<UnityEngine.AI.NavMeshAgent>(false, new List<UnityEngine.AI.NavMeshAgent>());
        ins.GetComponentsInParent<UnityEngine.AI.NavMeshObstacle>(false, new List<UnityEngine.AI.NavMeshObstacle>());
        ins.GetComponentsInParent<UnityEngine.AI.OffMeshLink>(false, new List<UnityEngine.AI.OffMeshLink>());
        ins.GetComponentsInParent<UnityEngine.AudioSource>(false, new List<UnityEngine.AudioSource>());
        ins.GetComponentsInParent<UnityEngine.AudioLowPassFilter>(false, new List<UnityEngine.AudioLowPassFilter>());
        ins.GetComponentsInParent<UnityEngine.AudioHighPassFilter>(false, new List<UnityEngine.AudioHighPassFilter>());
        ins.GetComponentsInParent<UnityEngine.AudioReverbFilter>(false, new List<UnityEngine.AudioReverbFilter>());
        // AudioBehaviour is the base of AudioSource and AudioListener, so its list repeats
        // whatever those two lines find.
        ins.GetComponentsInParent<UnityEngine.AudioBehaviour>(false, new List<UnityEngine.AudioBehaviour>());
        ins.GetComponentsInParent<UnityEngine.AudioListener>(false, new List<UnityEngine.AudioListener>());
        ins.GetComponentsInParent<UnityEngine.AudioReverbZone>(false, new List<UnityEngine.AudioReverbZone>());
        ins.GetComponentsInParent<UnityEngine.AudioDistortionFilter>(false, new List<UnityEngine.AudioDistortionFilter>());
        ins.GetComponentsInParent<UnityEngine.AudioEchoFilter>(false, new List<UnityEngine.AudioEchoFilter>());
        ins.GetComponentsInParent<UnityEngine.AudioChorusFilter>(false, new List<UnityEngine.AudioChorusFilter>());
        ins.GetComponentsInParent<UnityEngine.Animator>(false, new List<UnityEngine.Animator>());
        ins.GetComponentsInParent<UnityEngine.Animation>(false, new List<UnityEngine.Animation>());
        ins.GetComponentsInParent<UnityEngine.Terrain>(false, new List<UnityEngine.Terrain>());
        ins.GetComponentsInParent<UnityEngine.Tree>(false, new List<UnityEngine.Tree>());
        ins.GetComponentsInParent<UnityEngine.GUIText>(false, new List<UnityEngine.GUIText>());
        ins.GetComponentsInParent<UnityEngine.TextMesh>(false, new List<UnityEngine.TextMesh>());
        // Example: a chain Root (Canvas) > Panel (Image) > Button (Button, Image), with `ins` on
        // Button. This call finds Root's Canvas, and the Image call finds two Images. The Graphic
        // and MaskableGraphic calls find those same two Images again, because Image derives from
        // both.
        ins.GetComponentsInParent<UnityEngine.Canvas>(false, new List<UnityEngine.Canvas>());
        ins.GetComponentsInParent<UnityEngine.CanvasGroup>(false, new List<UnityEngine.CanvasGroup>());
        ins.GetComponentsInParent<UnityEngine.CanvasRenderer>(false, new List<UnityEngine.CanvasRenderer>());
        ins.GetComponentsInParent<UnityEngine.TerrainCollider>(false, new List<UnityEngine.TerrainCollider>());
        ins.GetComponentsInParent<UnityEngine.Networking.Match.NetworkMatch>(false, new List<UnityEngine.Networking.Match.NetworkMatch>());
        ins.GetComponentsInParent<UnityEngine.Video.VideoPlayer>(false, new List<UnityEngine.Video.VideoPlayer>());
        ins.GetComponentsInParent<UnityEngine.EventSystems.EventSystem>(false, new List<UnityEngine.EventSystems.EventSystem>());
        ins.GetComponentsInParent<UnityEngine.EventSystems.EventTrigger>(false, new List<UnityEngine.EventSystems.EventTrigger>());
        // UIBehaviour is the base of EventSystem, BaseInput, the input modules, the raycasters and
        // many of the UI types that follow, so its call overlaps heavily with theirs.
        ins.GetComponentsInParent<UnityEngine.EventSystems.UIBehaviour>(false, new List<UnityEngine.EventSystems.UIBehaviour>());
        ins.GetComponentsInParent<UnityEngine.EventSystems.BaseInput>(false, new List<UnityEngine.EventSystems.BaseInput>());
        ins.GetComponentsInParent<UnityEngine.EventSystems.BaseInputModule>(false, new List<UnityEngine.EventSystems.BaseInputModule>());
        // BaseInputModule, PointerInputModule and StandaloneInputModule form one inheritance
        // chain, so a StandaloneInputModule in the parents appears in all three lists.
        ins.GetComponentsInParent<UnityEngine.EventSystems.PointerInputModule>(false, new List<UnityEngine.EventSystems.PointerInputModule>());
        ins.GetComponentsInParent<UnityEngine.EventSystems.StandaloneInputModule>(false, new List<UnityEngine.EventSystems.StandaloneInputModule>());
        // BaseRaycaster also matches GraphicRaycaster and both physics raycasters.
        // Physics2DRaycaster derives from PhysicsRaycaster, so it is found by the next two lines
        // as well.
        ins.GetComponentsInParent<UnityEngine.EventSystems.BaseRaycaster>(false, new List<UnityEngine.EventSystems.BaseRaycaster>());
        ins.GetComponentsInParent<UnityEngine.EventSystems.Physics2DRaycaster>(false, new List<UnityEngine.EventSystems.Physics2DRaycaster>());
        ins.GetComponentsInParent<UnityEngine.EventSystems.PhysicsRaycaster>(false, new List<UnityEngine.EventSystems.PhysicsRaycaster>());
        ins.GetComponentsInParent<UnityEngine.UI.Button>(false, new List<UnityEngine.UI.Button>());
        ins.GetComponentsInParent<UnityEngine.UI.Dropdown>(false, new List<UnityEngine.UI.Dropdown>());
        ins.GetComponentsInParent<UnityEngine.UI.Graphic>(false, new List<UnityEngine.UI.Graphic>());
        ins.GetComponentsInParent<UnityEngine.UI.GraphicRaycaster>(false, new List<UnityEngine.UI.GraphicRaycaster>());
        ins.GetComponentsInParent<UnityEngine.UI.Image>(false, new List<UnityEngine.UI.Image>());
        ins.GetComponentsInParent<UnityEngine.UI.InputField>(false, new List<UnityEngine.UI.InputField>());
        ins.GetComponentsInParent<UnityEngine.UI.Mask>(false, new List<UnityEngine.UI.Mask>());
        ins.GetComponentsInParent<UnityEngine.UI.MaskableGraphic>(false, new List<UnityEngine.UI.MaskableGraphic>());
        ins.GetComponentsInParent<UnityEngine.UI.RawImage>(false, new List<UnityEngine.UI.RawImage>());
        ins.GetComponentsInParent<UnityEngine.UI.RectMask2D>(false, new List<UnityEngine.UI.RectMask2D>());
        ins.GetComponentsInParent<UnityEngine.UI.Scrollbar>(false, new List<UnityEngine.UI.Scrollbar>());
        ins.GetComponentsInParent<UnityEngine.UI.ScrollRect>(false, new List<UnityEngine.UI.ScrollRect>());
        // Selectable is the base of Button, Dropdown, InputField, Scrollbar, Slider and Toggle, so
        // any of those in the parents is returned here too.
        ins.GetComponentsInParent<UnityEngine.UI.Selectable>(false, new List<UnityEngine.UI.Selectable>());
        ins.GetComponentsInParent<UnityEngine.UI.Slider>(false, new List<UnityEngine.UI.Slider>());
        ins.GetComponentsInParent<UnityEngine.UI.Text>(false, new List<UnityEngine.UI.Text>());
        ins.GetComponentsInParent<UnityEngine.UI.Toggle>(false, new List<UnityEngine.UI.Toggle>());
        ins.GetComponentsInParent<UnityEngine.UI.ToggleGroup>(false, new List<UnityEngine.UI.ToggleGroup>());
        ins.GetComponentsInParent<UnityEngine.UI.AspectRatioFitter>(false, new List<UnityEngine.UI.AspectRatioFitter>());
        ins.GetComponentsInParent<UnityEngine.UI.CanvasScaler>(false, new List<UnityEngine.UI.CanvasScaler>());
        ins.GetComponentsInParent<UnityEngine.UI.ContentSizeFitter>(false, new List<UnityEngine.UI.ContentSizeFitter>());
        ins.GetComponentsInParent<UnityEngine.UI.GridLayoutGroup>(false, new List<UnityEngine.UI.GridLayoutGroup>());
        ins.GetComponentsInParent<UnityEngine.UI.HorizontalLayoutGroup>(false, new List<UnityEngine.UI.HorizontalLayoutGroup>());
        ins.GetComponentsInParent<UnityEngine.UI.HorizontalOrVerticalLayoutGroup>(false, new List<UnityEngine.UI.HorizontalOrVerticalLayoutGroup>());
        ins.GetComponentsInParent<UnityEngine.UI.LayoutElement>(false, new List<UnityEngine.UI.LayoutElement>());
        // LayoutGroup is the base of GridLayoutGroup and HorizontalOrVerticalLayoutGroup. The
        // latter is in turn the base of the horizontal and vertical groups, so one
        // VerticalLayoutGroup shows up in three lists.
        ins.GetComponentsInParent<UnityEngine.UI.LayoutGroup>(false, new List<UnityEngine.UI.LayoutGroup>());
        ins.GetComponentsInParent<UnityEngine.UI.VerticalLayoutGroup>(false, new List<UnityEngine.UI.VerticalLayoutGroup>());
        // BaseMeshEffect is the base of Shadow and PositionAsUV1, and Outline derives from Shadow.
        // An Outline in the chain is therefore found by the BaseMeshEffect, Outline and Shadow
        // calls.
        ins.GetComponentsInParent<UnityEngine.UI.BaseMeshEffect>(false, new List<UnityEngine.UI.BaseMeshEffect>());
        ins.GetComponentsInParent<UnityEngine.UI.Outline>(false, new List<UnityEngine.UI.Outline>());
        ins.GetComponentsInParent<UnityEngine.UI.PositionAsUV1>(false, new List<UnityEngine.UI.PositionAsUV1>());
        ins.GetComponentsInParent<UnityEngine.UI.Shadow>(false, new List<UnityEngine.UI.Shadow>());
        // From here to the interface entries, the class types sit outside the UnityEngine
        // namespaces, except UnityEngine.UI.EmptyButton. Unity matches only components, so only a
        // Component subclass or an interface can ever put anything in these lists.
        ins.GetComponentsInParent<BuglyInit>(false, new List<BuglyInit>());
        ins.GetComponentsInParent<EZCameraShake.CameraShaker>(false, new List<EZCameraShake.CameraShaker>());
        ins.GetComponentsInParent<I2.CoroutineManager>(false, new List<I2.CoroutineManager>());
        ins.GetComponentsInParent<I2.Loc.CoroutineManager>(false, new List<I2.Loc.CoroutineManager>());
        ins.GetComponentsInParent<I2.Loc.LanguageSource>(false, new List<I2.Loc.LanguageSource>());
        ins.GetComponentsInParent<I2.Loc.Localize>(false, new List<I2.Loc.Localize>());
        ins.GetComponentsInParent<I2.Loc.LocalizeDropdown>(false, new List<I2.Loc.LocalizeDropdown>());
        ins.GetComponentsInParent<I2.Loc.AutoChangeCultureInfo>(false, new List<I2.Loc.AutoChangeCultureInfo>());
        ins.GetComponentsInParent<I2.Loc.LocalizationParamsManager>(false, new List<I2.Loc.LocalizationParamsManager>());
        ins.GetComponentsInParent<I2.Loc.RegisterGlobalParameters>(false, new List<I2.Loc.RegisterGlobalParameters>());
        ins.GetComponentsInParent<I2.Loc.ResourceManager>(false, new List<I2.Loc.ResourceManager>());
        ins.GetComponentsInParent<I2.Loc.SetLanguage>(false, new List<I2.Loc.SetLanguage>());
        ins.GetComponentsInParent<WeaponController>(false, new List<WeaponController>());
        ins.GetComponentsInParent<_BattleEffectSystem>(false, new List<_BattleEffectSystem>());
        ins.GetComponentsInParent<_BattlePreload>(false, new List<_BattlePreload>());
        // Names such as this one are used exactly as declared and resolve from the global
        // namespace; nothing in this method depends on what the type does.
        ins.GetComponentsInParent<__Game__>(false, new List<__Game__>());
        ins.GetComponentsInParent<_ChangePlayerImg>(false, new List<_ChangePlayerImg>());
        ins.GetComponentsInParent<_LoginBg>(false, new List<_LoginBg>());
        ins.GetComponentsInParent<_LoginLogo>(false, new List<_LoginLogo>());
        ins.GetComponentsInParent<_OpDirector>(false, new List<_OpDirector>());
        ins.GetComponentsInParent<_StartAnimation>(false, new List<_StartAnimation>());
        ins.GetComponentsInParent<TouchDrag>(false, new List<TouchDrag>());
        ins.GetComponentsInParent<_CityTouchMove>(false, new List<_CityTouchMove>());
        ins.GetComponentsInParent<_ModelClickable>(false, new List<_ModelClickable>());
        ins.GetComponentsInParent<_SubTitle>(false, new List<_SubTitle>());
        ins.GetComponentsInParent<CameraToSpaceScroll>(false, new List<CameraToSpaceScroll>());
        ins.GetComponentsInParent<_LightPotRunner>(false, new List<_LightPotRunner>());
        ins.GetComponentsInParent<_PirateAnim>(false, new List<_PirateAnim>());
        ins.GetComponentsInParent<_TextCountNum>(false, new List<_TextCountNum>());
        ins.GetComponentsInParent<_TextCountNumber>(false, new List<_TextCountNumber>());
        ins.GetComponentsInParent<_TextCountTime>(false, new List<_TextCountTime>());
        ins.GetComponentsInParent<SetGridVisible>(false, new List<SetGridVisible>());
        ins.GetComponentsInParent<ImageShine>(false, new List<ImageShine>());
        ins.GetComponentsInParent<_SBG_broadcast>(false, new List<_SBG_broadcast>());
        ins.GetComponentsInParent<_SBG_fleetShip>(false, new List<_SBG_fleetShip>());
        ins.GetComponentsInParent<_SBG_joinPanel>(false, new List<_SBG_joinPanel>());
        ins.GetComponentsInParent<_SBG_planetPanel>(false, new List<_SBG_planetPanel>());
        ins.GetComponentsInParent<_SpaceBattleGuide>(false, new List<_SpaceBattleGuide>());
        ins.GetComponentsInParent<_AreaBoard>(false, new List<_AreaBoard>());
        ins.GetComponentsInParent<_BaseWarpEffectControl>(false, new List<_BaseWarpEffectControl>());
        ins.GetComponentsInParent<_FleetLine>(false, new List<_FleetLine>());
        ins.GetComponentsInParent<_GalaxyRotate>(false, new List<_GalaxyRotate>());
        ins.GetComponentsInParent<_Galaxy_NameTag>(false, new List<_Galaxy_NameTag>());
        ins.GetComponentsInParent<_SpaceScroll>(false, new List<_SpaceScroll>());
        ins.GetComponentsInParent<_WorldMeteor>(false, new List<_WorldMeteor>());
        ins.GetComponentsInParent<HelloWorld>(false, new List<HelloWorld>());
        ins.GetComponentsInParent<Invocation>(false, new List<Invocation>());
        ins.GetComponentsInParent<DelegateDemo>(false, new List<DelegateDemo>());
        ins.GetComponentsInParent<Inheritance>(false, new List<Inheritance>());
        ins.GetComponentsInParent<CLRRedirectionDemo>(false, new List<CLRRedirectionDemo>());
        ins.GetComponentsInParent<CoroutineDemo>(false, new List<CoroutineDemo>());
        ins.GetComponentsInParent<MonoBehaviourAdapter.Adaptor>(false, new List<MonoBehaviourAdapter.Adaptor>());
        ins.GetComponentsInParent<MonoBehaviourDemo>(false, new List<MonoBehaviourDemo>());
        ins.GetComponentsInParent<ReflectionDemo>(false, new List<ReflectionDemo>());
        ins.GetComponentsInParent<LitJsonDemo>(false, new List<LitJsonDemo>());
        ins.GetComponentsInParent<ValueTypeBindingDemo>(false, new List<ValueTypeBindingDemo>());
        // Each call walks the full parent chain again, even when a broader call such as
        // MonoBehaviour already visited the same components. Total cost grows with chain depth
        // times the number of lines.
        ins.GetComponentsInParent<AlwaysLookAtNextPosition>(false, new List<AlwaysLookAtNextPosition>());
        ins.GetComponentsInParent<CameraShakerController>(false, new List<CameraShakerController>());
        ins.GetComponentsInParent<Delay>(false, new List<Delay>());
        ins.GetComponentsInParent<DelayDestroy>(false, new List<DelayDestroy>());
        ins.GetComponentsInParent<EffectOrderUtil>(false, new List<EffectOrderUtil>());
        ins.GetComponentsInParent<EffectTextGradient>(false, new List<EffectTextGradient>());
        ins.GetComponentsInParent<BlurBg>(false, new List<BlurBg>());
        ins.GetComponentsInParent<BlurEffect>(false, new List<BlurEffect>());
        ins.GetComponentsInParent<ModelAlpha>(false, new List<ModelAlpha>());
        ins.GetComponentsInParent<MovingTracker>(false, new List<MovingTracker>());
        ins.GetComponentsInParent<Orbit2D>(false, new List<Orbit2D>());
        ins.GetComponentsInParent<PrefabLightmapData>(false, new List<PrefabLightmapData>());
        ins.GetComponentsInParent<ShipDie>(false, new List<ShipDie>());
        ins.GetComponentsInParent<StarFlickering_world>(false, new List<StarFlickering_world>());
        ins.GetComponentsInParent<TouchRotateModel>(false, new List<TouchRotateModel>());
        ins.GetComponentsInParent<TrailDelayActive>(false, new List<TrailDelayActive>());
        ins.GetComponentsInParent<UIDepth>(false, new List<UIDepth>());
        ins.GetComponentsInParent<_AnimationRandomDelay>(false, new List<_AnimationRandomDelay>());
        ins.GetComponentsInParent<_AnimatorContinueOnEnable>(false, new List<_AnimatorContinueOnEnable>());
        ins.GetComponentsInParent<_BillBoard>(false, new List<_BillBoard>());
        ins.GetComponentsInParent<_BillBoard_UpdatePerFrame>(false, new List<_BillBoard_UpdatePerFrame>());
        ins.GetComponentsInParent<_CameraMove>(false, new List<_CameraMove>());
        ins.GetComponentsInParent<_CameraMove_Galaxy>(false, new List<_CameraMove_Galaxy>());
        ins.GetComponentsInParent<_ItemVisibleSetting>(false, new List<_ItemVisibleSetting>());
        ins.GetComponentsInParent<_WorldTouchPanel>(false, new List<_WorldTouchPanel>());
        // Reordering lines changes no result, since no call reads another's list. It only changes
        // which call is running if an exception stops the method.
        ins.GetComponentsInParent<AudioManager>(false, new List<AudioManager>());
        ins.GetComponentsInParent<SoundTrigger>(false, new List<SoundTrigger>());
        ins.GetComponentsInParent<TimeManager>(false, new List<TimeManager>());
        ins.GetComponentsInParent<UpdateManager>(false, new List<UpdateManager>());
        ins.GetComponentsInParent<_Scheduler>(false, new List<_Scheduler>());
        ins.GetComponentsInParent<FeatureSwitch>(false, new List<FeatureSwitch>());
        ins.GetComponentsInParent<_LoadingProfiler>(false, new List<_LoadingProfiler>());
        ins.GetComponentsInParent<_SwitchServerList>(false, new List<_SwitchServerList>());
        ins.GetComponentsInParent<QuickLocalize>(false, new List<QuickLocalize>());
        ins.GetComponentsInParent<_JDHttp>(false, new List<_JDHttp>());
        ins.GetComponentsInParent<_JDSocketManager>(false, new List<_JDSocketManager>());
        ins.GetComponentsInParent<_NetworkLoading>(false, new List<_NetworkLoading>());
        ins.GetComponentsInParent<_TouchBlockLayer>(false, new List<_TouchBlockLayer>());
        ins.GetComponentsInParent<ReassignShader>(false, new List<ReassignShader>());
        // Adding a type means one more line of the same shape, with T written both as the type
        // argument and as the list's element type. Because List<T> is invariant, the two must
        // match exactly or the line does not compile.
        ins.GetComponentsInParent<_AssetsManager>(false, new List<_AssetsManager>());
        ins.GetComponentsInParent<LocalAccount>(false, new List<LocalAccount>());
        ins.GetComponentsInParent<SDKCallback>(false, new List<SDKCallback>());
        ins.GetComponentsInParent<CameraAdapt>(false, new List<CameraAdapt>());
        ins.GetComponentsInParent<ContinuousSlider>(false, new List<ContinuousSlider>());
        ins.GetComponentsInParent<UnityEngine.UI.EmptyButton>(false, new List<UnityEngine.UI.EmptyButton>());
        ins.GetComponentsInParent<InputFieldLimit>(false, new List<InputFieldLimit>());
        ins.GetComponentsInParent<JDCanvasScaler>(false, new List<JDCanvasScaler>());
        ins.GetComponentsInParent<ObjectGroup>(false, new List<ObjectGroup>());
        ins.GetComponentsInParent<Text4Coord>(false, new List<Text4Coord>());
        ins.GetComponentsInParent<TextUnderLine>(false, new List<TextUnderLine>());
        ins.GetComponentsInParent<UIPolygon>(false, new List<UIPolygon>());
        ins.GetComponentsInParent<VerticalAdaptElement>(false, new List<VerticalAdaptElement>());
        ins.GetComponentsInParent<CameraRotateRound>(false, new List<CameraRotateRound>());
        ins.GetComponentsInParent<_AlertError>(false, new List<_AlertError>());
        ins.GetComponentsInParent<_AlertLoading>(false, new List<_AlertLoading>());
        ins.GetComponentsInParent<_AlertOk>(false, new List<_AlertOk>());
        ins.GetComponentsInParent<_AlertYesNo>(false, new List<_AlertYesNo>());
        ins.GetComponentsInParent<_FpsCounter>(false, new List<_FpsCounter>());
        ins.GetComponentsInParent<_Hint>(false, new List<_Hint>());
        ins.GetComponentsInParent<_HintOld>(false, new List<_HintOld>());
        ins.GetComponentsInParent<Downloader>(false, new List<Downloader>());
        // Last class entry before the interface block. From the next line on, results depend on
        // which components implement each interface, not on what they derive from.
        ins.GetComponentsInParent<TestTemplate>(false, new List<TestTemplate>());
        // Transform implements IEnumerable, so on an active chain this list holds at least every
        // Transform in it, for example four for `ins` three levels down. Any other component
        // implementing IEnumerable is added as well.
        ins.GetComponentsInParent<System.Collections.IEnumerable>(false, new List<System.Collections.IEnumerable>());
        ins.GetComponentsInParent<UnityEngine.ICanvasRaycastFilter>(false, new List<UnityEngine.ICanvasRaycastFilter>());
        ins.GetComponentsInParent<UnityEngine.EventSystems.IPointerEnterHandler>(false, new List<UnityEngine.EventSystems.IPointerEnterHandler>());
        // IEventSystemHandler is the base interface of every pointer, drag, scroll, selection,
        // move, submit and cancel handler queried around it. Its list is therefore a superset of
        // each of theirs.
        ins.GetComponentsInParent<UnityEngine.EventSystems.IEventSystemHandler>(false, new List<UnityEngine.EventSystems.IEventSystemHandler>());
        ins.GetComponentsInParent<UnityEngine.EventSystems.IPointerExitHandler>(false, new List<UnityEngine.EventSystems.IPointerExitHandler>());
        ins.GetComponentsInParent<UnityEngine.EventSystems.IPointerDownHandler>(false, new List<UnityEngine.EventSystems.IPointerDownHandler>());
        ins.GetComponentsInParent<UnityEngine.EventSystems.IPointerUpHandler>(false, new List<UnityEngine.EventSystems.IPointerUpHandler>());
        // A single Button implements several of these handler interfaces, among them the pointer
        // enter, exit, down, up and click handlers, the select and deselect handlers and the
        // submit handler. One Button in the parents therefore appears in each of those lists.
        ins.GetComponentsInParent<UnityEngine.EventSystems.IPointerClickHandler>(false, new List<UnityEngine.EventSystems.IPointerClickHandler>());
        ins.GetComponentsInParent<UnityEngine.EventSystems.IInitializePotentialDragHandler>(false, new List<UnityEngine.EventSystems.IInitializePotentialDragHandler>());
        ins.GetComponentsInParent<UnityEngine.EventSystems.IBeginDragHandler>(false, new List<UnityEngine.EventSystems.IBeginDragHandler>());
        ins.GetComponentsInParent<UnityEngine.EventSystems.IDragHandler>(false, new List<UnityEngine.EventSystems.IDragHandler>());
        ins.GetComponentsInParent<UnityEngine.EventSystems.IEndDragHandler>(false, new List<UnityEngine.EventSystems.IEndDragHandler>());
        ins.GetComponentsInParent<UnityEngine.EventSystems.IDropHandler>(false, new List<UnityEngine.EventSystems.IDropHandler>());
        ins.GetComponentsInParent<UnityEngine.EventSystems.IScrollHandler>(false, new List<UnityEngine.EventSystems.IScrollHandler>());
        ins.GetComponentsInParent<UnityEngine.EventSystems.IUpdateSelectedHandler>(false, new List<UnityEngine.EventSystems.IUpdateSelectedHandler>());
        ins.GetComponentsInParent<UnityEngine.EventSystems.ISelectHandler>(false, new List<UnityEngine.EventSystems.ISelectHandler>());
        ins.GetComponentsInParent<UnityEngine.EventSystems.IDeselectHandler>(false, new List<UnityEngine.EventSystems.IDeselectHandler>());
        ins.GetComponentsInParent<UnityEngine.EventSystems.IMoveHandler>(false, new List<UnityEngine.EventSystems.IMoveHandler>());
        ins.GetComponentsInParent<UnityEngine.EventSystems.ISubmitHandler>(false, new List<UnityEngine.EventSystems.ISubmitHandler>());
        ins.GetComponentsInParent<UnityEngine.EventSystems.ICancelHandler>(false, new List<UnityEngine.EventSystems.ICancelHandler>());
        // Graphic implements ICanvasElement, so the Images and Texts found earlier can appear here
        // again, along with any other component implementing it.
        ins.GetComponentsInParent<UnityEngine.UI.ICanvasElement>(false, new List<UnityEngine.UI.ICanvasElement>());
        ins.GetComponentsInParent<UnityEngine.ISerializationCallbackReceiver>(false, new List<UnityEngine.ISerializationCallbackReceiver>());
        ins.GetComponentsInParent<UnityEngine.UI.ILayoutElement>(false, new List<UnityEngine.UI.ILayoutElement>());
        ins.GetComponentsInParent<UnityEngine.UI.IClippable>(false, new List<UnityEngine.UI.IClippable>());
        // MaskableGraphic implements both IClippable and IMaskable, so the same Image or Text
        // instances fill this list and the one above.
        ins.GetComponentsInParent<UnityEngine.UI.IMaskable>(false, new List<UnityEngine.UI.IMaskable>());
        ins.GetComponentsInParent<UnityEngine.UI.IMaterialModifier>(false, new List<UnityEngine.UI.IMaterialModifier>());
        ins.GetComponentsInParent<UnityEngine.UI.IClipper>(false, new List<UnityEngine.UI.IClipper>());
        ins.GetComponentsInParent<UnityEngine.UI.ILayoutGroup>(false, new List<UnityEngine.UI.ILayoutGroup>());
        // ILayoutGroup and ILayoutSelfController both extend ILayoutController, so this list also
        // gathers what those two neighbouring lines find.
        ins.GetComponentsInParent<UnityEngine.UI.ILayoutController>(false, new List<UnityEngine.UI.ILayoutController>());
        ins.GetComponentsInParent<UnityEngine.UI.ILayoutSelfController>(false, new List<UnityEngine.UI.ILayoutSelfController>());
        ins.GetComponentsInParent<UnityEngine.UI.ILayoutIgnorer>(false, new List<UnityEngine.UI.ILayoutIgnorer>());
        // BaseMeshEffect implements IMeshModifier, so the Shadow, Outline and PositionAsUV1
        // components found earlier are returned here as well.
        ins.GetComponentsInParent<UnityEngine.UI.IMeshModifier>(false, new List<UnityEngine.UI.IMeshModifier>());
        ins.GetComponentsInParent<I2.Loc.ILocalizationParamsManager>(false, new List<I2.Loc.ILocalizationParamsManager>());
        // A class entry among the interfaces. Its position has no effect on what it finds, because
        // every call is independent.
        ins.GetComponentsInParent<_PlanetEffect>(false, new List<_PlanetEffect>());
        // The final search matches components assignable to this ILRuntime type. After it returns,
        // the method ends with every list unreachable and nothing recorded.
        ins.GetComponentsInParent<ILRuntime.Runtime.Enviorment.CrossBindingAdaptorType>(false, new List<ILRuntime.Runtime.Enviorment.CrossBindingAdaptorType>());
    }
    #endregion
}
