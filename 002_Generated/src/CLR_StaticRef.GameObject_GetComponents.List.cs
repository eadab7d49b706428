/*
 * Queries one GameObject for its components of a long series of types, one call per type, and puts
 * each result into a newly made list that nothing keeps. Every line has the same shape:
 * GetComponents<T> fills a fresh List<T> with the components on that object alone (not its
 * children) that are T, derive from T or implement T. No call reads another's result and the
 * method returns nothing, so its only lasting effect is that the compiled code references
 * GetComponents<T>(List<T>) closed over each listed type. The types run from engine built-ins
 * through UI, third-party and project scripts to interfaces.
 */
using System.Collections.Generic;

using ILRuntime.CLR.Method;
using ILRuntime.Runtime.Enviorment;
using ILRuntime.Runtime.Intepreter;


using UnityEngine;
using UnityEngine.UI;

using I2.Loc;

using EZCameraShake;

using UnityEngine.Networking.Match;

using UnityEngine.Rendering;

using UnityEngine.AI;

using UnityEngine.Video;

using UnityEngine.EventSystems;

using UnityEngine.UI;


internal partial class CLR_StaticRef {
    public static void Method_GameObject_GetComponents(GameObject ins, System.Collections.Generic.List<UnityEngine.Component> arg_0)
    {
        // Behaviour is a base class, so this query also matches every MonoBehaviour script,
        // Camera, Light and any other Behaviour subclass on the object. Base and derived types are
        // queried separately, and the same component can land in several of these throwaway lists.
        ins.GetComponents<UnityEngine.Behaviour>(new List<UnityEngine.Behaviour>());
        ins.GetComponents<UnityEngine.BillboardRenderer>(new List<UnityEngine.BillboardRenderer>());
        ins.GetComponents<UnityEngine.Camera>(new List<UnityEngine.Camera>());
        ins.GetComponents<UnityEngine.FlareLayer>(new List<UnityEngine.FlareLayer>());
        ins.GetComponents<UnityEngine.OcclusionArea>(new List<UnityEngine.OcclusionArea>());
        ins.GetComponents<UnityEngine.OcclusionPortal>(new List<UnityEngine.OcclusionPortal>());
        ins.GetComponents<UnityEngine.MeshFilter>(new List<UnityEngine.MeshFilter>());
        ins.GetComponents<UnityEngine.SkinnedMeshRenderer>(new List<UnityEngine.SkinnedMeshRenderer>());
        ins.GetComponents<UnityEngine.LensFlare>(new List<UnityEngine.LensFlare>());
        // Renderer is the base of MeshRenderer, SkinnedMeshRenderer, SpriteRenderer, LineRenderer,
        // TrailRenderer and ParticleSystemRenderer, so this one query finds whichever of those the
        // object has. Placing the base type before or after its subclasses changes nothing,
        // because no call depends on another.
        ins.GetComponents<UnityEngine.Renderer>(new List<UnityEngine.Renderer>());
        ins.GetComponents<UnityEngine.Projector>(new List<UnityEngine.Projector>());
        ins.GetComponents<UnityEngine.Skybox>(new List<UnityEngine.Skybox>());
        ins.GetComponents<UnityEngine.TrailRenderer>(new List<UnityEngine.TrailRenderer>());
        ins.GetComponents<UnityEngine.LineRenderer>(new List<UnityEngine.LineRenderer>());
        ins.GetComponents<UnityEngine.MeshRenderer>(new List<UnityEngine.MeshRenderer>());
        // GUITexture derives from GUIElement, so an object holding one GUITexture yields one entry
        // here and one at the next line.
        ins.GetComponents<UnityEngine.GUIElement>(new List<UnityEngine.GUIElement>());
        ins.GetComponents<UnityEngine.GUITexture>(new List<UnityEngine.GUITexture>());
        ins.GetComponents<UnityEngine.GUILayer>(new List<UnityEngine.GUILayer>());
        ins.GetComponents<UnityEngine.Light>(new List<UnityEngine.Light>());
        ins.GetComponents<UnityEngine.LightProbeGroup>(new List<UnityEngine.LightProbeGroup>());
        ins.GetComponents<UnityEngine.LightProbeProxyVolume>(new List<UnityEngine.LightProbeProxyVolume>());
        ins.GetComponents<UnityEngine.LODGroup>(new List<UnityEngine.LODGroup>());
        // Every script component derives from MonoBehaviour, including the project types queried
        // further down, so on any object with scripts this list and the Behaviour list both
        // contain them.
        ins.GetComponents<UnityEngine.MonoBehaviour>(new List<UnityEngine.MonoBehaviour>());
        ins.GetComponents<UnityEngine.NetworkView>(new List<UnityEngine.NetworkView>());
        ins.GetComponents<UnityEngine.ReflectionProbe>(new List<UnityEngine.ReflectionProbe>());
        ins.GetComponents<UnityEngine.SpriteRenderer>(new List<UnityEngine.SpriteRenderer>());
        ins.GetComponents<UnityEngine.WindZone>(new List<UnityEngine.WindZone>());
        // Every GameObject carries exactly one Transform, and RectTransform derives from it. On a
        // UI object this line and the next each find the same single RectTransform (count 1 in
        // both), while on a plain object the next line finds nothing.
        ins.GetComponents<UnityEngine.Transform>(new List<UnityEngine.Transform>());
        ins.GetComponents<UnityEngine.RectTransform>(new List<UnityEngine.RectTransform>());
        // The namespace is written out in full on this line, matching the style of the other
        // namespaced types.
        ins.GetComponents<UnityEngine.Rendering.SortingGroup>(new List<UnityEngine.Rendering.SortingGroup>());
        ins.GetComponents<UnityEngine.ParticleSystem>(new List<UnityEngine.ParticleSystem>());
        ins.GetComponents<UnityEngine.ParticleSystemRenderer>(new List<UnityEngine.ParticleSystemRenderer>());
        ins.GetComponents<UnityEngine.Rigidbody>(new List<UnityEngine.Rigidbody>());
        ins.GetComponents<UnityEngine.Joint>(new List<UnityEngine.Joint>());
        ins.GetComponents<UnityEngine.HingeJoint>(new List<UnityEngine.HingeJoint>());
        ins.GetComponents<UnityEngine.SpringJoint>(new List<UnityEngine.SpringJoint>());
        ins.GetComponents<UnityEngine.FixedJoint>(new List<UnityEngine.FixedJoint>());
        ins.GetComponents<UnityEngine.CharacterJoint>(new List<UnityEngine.CharacterJoint>());
        ins.GetComponents<UnityEngine.ConfigurableJoint>(new List<UnityEngine.ConfigurableJoint>());
        ins.GetComponents<UnityEngine.ConstantForce>(new List<UnityEngine.ConstantForce>());
        // Collider is the base of the box, sphere, mesh and capsule colliders below.
        // CharacterController, WheelCollider and TerrainCollider also derive from it, so all of
        // them turn up in this list as well as in their own.
        ins.GetComponents<UnityEngine.Collider>(new List<UnityEngine.Collider>());
        ins.GetComponents<UnityEngine.BoxCollider>(new List<UnityEngine.BoxCollider>());
        ins.GetComponents<UnityEngine.SphereCollider>(new List<UnityEngine.SphereCollider>());
        ins.GetComponents<UnityEngine.MeshCollider>(new List<UnityEngine.MeshCollider>());
        ins.GetComponents<UnityEngine.CapsuleCollider>(new List<UnityEngine.CapsuleCollider>());
        ins.GetComponents<UnityEngine.CharacterController>(new List<UnityEngine.CharacterController>());
        ins.GetComponents<UnityEngine.CircleCollider2D>(new List<UnityEngine.CircleCollider2D>());
        ins.GetComponents<UnityEngine.BoxCollider2D>(new List<UnityEngine.BoxCollider2D>());
        ins.GetComponents<UnityEngine.Joint2D>(new List<UnityEngine.Joint2D>());
        ins.GetComponents<UnityEngine.AreaEffector2D>(new List<UnityEngine.AreaEffector2D>());
        ins.GetComponents<UnityEngine.PlatformEffector2D>(new List<UnityEngine.PlatformEffector2D>());
        ins.GetComponents<UnityEngine.Rigidbody2D>(new List<UnityEngine.Rigidbody2D>());
        ins.GetComponents<UnityEngine.Collider2D>(new List<UnityEngine.Collider2D>());
        ins.GetComponents<UnityEngine.EdgeCollider2D>(new List<UnityEngine.EdgeCollider2D>());
        ins.GetComponents<UnityEngine.CapsuleCollider2D>(new List<UnityEngine.CapsuleCollider2D>());
        ins.GetComponents<UnityEngine.CompositeCollider2D>(new List<UnityEngine.CompositeCollider2D>());
        ins.GetComponents<UnityEngine.PolygonCollider2D>(new List<UnityEngine.PolygonCollider2D>());
        ins.GetComponents<UnityEngine.AnchoredJoint2D>(new List<UnityEngine.AnchoredJoint2D>());
        ins.GetComponents<UnityEngine.SpringJoint2D>(new List<UnityEngine.SpringJoint2D>());
        ins.GetComponents<UnityEngine.DistanceJoint2D>(new List<UnityEngine.DistanceJoint2D>());
        ins.GetComponents<UnityEngine.FrictionJoint2D>(new List<UnityEngine.FrictionJoint2D>());
        ins.GetComponents<UnityEngine.HingeJoint2D>(new List<UnityEngine.HingeJoint2D>());
        ins.GetComponents<UnityEngine.RelativeJoint2D>(new List<UnityEngine.RelativeJoint2D>());
        ins.GetComponents<UnityEngine.SliderJoint2D>(new List<UnityEngine.SliderJoint2D>());
        ins.GetComponents<UnityEngine.TargetJoint2D>(new List<UnityEngine.TargetJoint2D>());
        ins.GetComponents<UnityEngine.FixedJoint2D>(new List<UnityEngine.FixedJoint2D>());
        ins.GetComponents<UnityEngine.WheelJoint2D>(new List<UnityEngine.WheelJoint2D>());
        ins.GetComponents<UnityEngine.PhysicsUpdateBehaviour2D>(new List<UnityEngine.PhysicsUpdateBehaviour2D>());
        ins.GetComponents<UnityEngine.ConstantForce2D>(new List<UnityEngine.ConstantForce2D>());
        ins.GetComponents<UnityEngine.Effector2D>(new List<UnityEngine.Effector2D>());
        ins.GetComponents<UnityEngine.BuoyancyEffector2D>(new List<UnityEngine.BuoyancyEffector2D>());
        ins.GetComponents<UnityEngine.PointEffector2D>(new List<UnityEngine.PointEffector2D>());
        ins.GetComponents<UnityEngine.SurfaceEffector2D>(new List<UnityEngine.SurfaceEffector2D>());
        // Cloth and WheelCollider are 3D types placed after the 2D group. Placement has no effect
        // on results, because each call stands alone.
        ins.GetComponents<UnityEngine.WheelCollider>(new List<UnityEngine.WheelCollider>());
        ins.GetComponents<UnityEngine.Cloth>(new List<UnityEngine.Cloth>());
        // The navigation types are written with their UnityEngine.AI namespace, which is also
        // imported at the top of the file.
        ins.GetComponents<UnityEngine.AI.NavMeshAgent>(new List<UnityEngine.AI.NavMeshAgent>());
        ins.GetComponents<UnityEngine.AI.NavMeshObstacle>(new List<UnityEngine.AI.NavMeshObstacle>());
        ins.GetComponents<UnityEngine.AI.OffMeshLink>(new List<UnityEngine.AI.OffMeshLink>());
        ins.GetComponents<UnityEngine.AudioSource>(new List<UnityEngine.AudioSource>());
        ins.GetComponents<UnityEngine.AudioLowPassFilter>(new List<UnityEngine.AudioLowPassFilter>());
        ins.GetComponents<UnityEngine.AudioHighPassFilter>(new List<UnityEngine.AudioHighPassFilter>());
        ins.GetComponents<UnityEngine.AudioReverbFilter>(new List<UnityEngine.AudioReverbFilter>());
        ins.GetComponents<UnityEngine.AudioBehaviour>(new List<UnityEngine.AudioBehaviour>());
        ins.GetComponents<UnityEngine.AudioListener>(new List<UnityEngine.AudioListener>());
        ins.GetComponents<UnityEngine.AudioReverbZone>(new List<UnityEngine.AudioReverbZone>());
        ins.GetComponents<UnityEngine.AudioDistortionFilter>(new List<UnityEngine.AudioDistortionFilter>());
        ins.GetComponents<UnityEngine.AudioEchoFilter>(new List<UnityEngine.AudioEchoFilter>());
        ins.GetComponents<UnityEngine.AudioChorusFilter>(new List<UnityEngine.AudioChorusFilter>());
        // Animator and Animation are separate component types, and an object may hold one, both or
        // neither; each query simply returns an empty list when it finds none.
        ins.GetComponents<UnityEngine.Animator>(new List<UnityEngine.Animator>());
        ins.GetComponents<UnityEngine.Animation>(new List<UnityEngine.Animation>());
        ins.GetComponents<UnityEngine.Terrain>(new List<UnityEngine.Terrain>());
        ins.GetComponents<UnityEngine.Tree>(new List<UnityEngine.Tree>());
        ins.GetComponents<UnityEngine.GUIText>(new List<UnityEngine.GUIText>());
        ins.GetComponents<UnityEngine.TextMesh>(new List<UnityEngine.TextMesh>());
        // Canvas, CanvasGroup and CanvasRenderer are engine types, even though they are used by
        // the UI types queried below.
        ins.GetComponents<UnityEngine.Canvas>(new List<UnityEngine.Canvas>());
        ins.GetComponents<UnityEngine.CanvasGroup>(new List<UnityEngine.CanvasGroup>());
        ins.GetComponents<UnityEngine.CanvasRenderer>(new List<UnityEngine.CanvasRenderer>());
        ins.GetComponents<UnityEngine.TerrainCollider>(new List<UnityEngine.TerrainCollider>());
        // This line and the next two are written with namespace-qualified names, matching the
        // using directives at the top of the file.
        ins.GetComponents<UnityEngine.Networking.Match.NetworkMatch>(new List<UnityEngine.Networking.Match.NetworkMatch>());
        ins.GetComponents<UnityEngine.Video.VideoPlayer>(new List<UnityEngine.Video.VideoPlayer>());
        ins.GetComponents<UnityEngine.EventSystems.EventSystem>(new List<UnityEngine.EventSystems.EventSystem>());
        ins.GetComponents<UnityEngine.EventSystems.EventTrigger>(new List<UnityEngine.EventSystems.EventTrigger>());
        ins.GetComponents<UnityEngine.EventSystems.UIBehaviour>(new List<UnityEngine.EventSystems.UIBehaviour>());
        ins.GetComponents<UnityEngine.EventSystems.BaseInput>(new List<UnityEngine.EventSystems.BaseInput>());
        ins.GetComponents<UnityEngine.EventSystems.BaseInputModule>(new List<UnityEngine.EventSystems.BaseInputModule>());
        ins.GetComponents<UnityEngine.EventSystems.PointerInputModule>(new List<UnityEngine.EventSystems.PointerInputModule>());
        ins.GetComponents<UnityEngine.EventSystems.StandaloneInputModule>(new List<UnityEngine.EventSystems.StandaloneInputModule>());
        ins.GetComponents<UnityEngine.EventSystems.BaseRaycaster>(new List<UnityEngine.EventSystems.BaseRaycaster>());
        ins.GetComponents<UnityEngine.EventSystems.Physics2DRaycaster>(new List<UnityEngine.EventSystems.Physics2DRaycaster>());
        ins.GetComponents<UnityEngine.EventSystems.PhysicsRaycaster>(new List<UnityEngine.EventSystems.PhysicsRaycaster>());
        ins.GetComponents<UnityEngine.UI.Button>(new List<UnityEngine.UI.Button>());
        ins.GetComponents<UnityEngine.UI.Dropdown>(new List<UnityEngine.UI.Dropdown>());
        ins.GetComponents<UnityEngine.UI.Graphic>(new List<UnityEngine.UI.Graphic>());
        ins.GetComponents<UnityEngine.UI.GraphicRaycaster>(new List<UnityEngine.UI.GraphicRaycaster>());
        ins.GetComponents<UnityEngine.UI.Image>(new List<UnityEngine.UI.Image>());
        ins.GetComponents<UnityEngine.UI.InputField>(new List<UnityEngine.UI.InputField>());
        ins.GetComponents<UnityEngine.UI.Mask>(new List<UnityEngine.UI.Mask>());
        ins.GetComponents<UnityEngine.UI.MaskableGraphic>(new List<UnityEngine.UI.MaskableGraphic>());
        ins.GetComponents<UnityEngine.UI.RawImage>(new List<UnityEngine.UI.RawImage>());
        ins.GetComponents<UnityEngine.UI.RectMask2D>(new List<UnityEngine.UI.RectMask2D>());
        ins.GetComponents<UnityEngine.UI.Scrollbar>(new List<UnityEngine.UI.Scrollbar>());
        ins.GetComponents<UnityEngine.UI.ScrollRect>(new List<UnityEngine.UI.ScrollRect>());
        ins.GetComponents<UnityEngine.UI.Selectable>(new List<UnityEngine.UI.Selectable>());
        ins.GetComponents<UnityEngine.UI.Slider>(new List<UnityEngine.UI.Slider>());
        ins.GetComponents<UnityEngine.UI.Text>(new List<UnityEngine.UI.Text>());
        ins.GetComponents<UnityEngine.UI.Toggle>(new List<UnityEngine.UI.Toggle>());
        ins.GetComponents<UnityEngine.UI.ToggleGroup>(new List<UnityEngine.UI.ToggleGroup>());
        // The layout components follow. HorizontalLayoutGroup and VerticalLayoutGroup derive from
        // HorizontalOrVerticalLayoutGroup, which derives from LayoutGroup, and GridLayoutGroup
        // derives from LayoutGroup directly.
        ins.GetComponents<UnityEngine.UI.AspectRatioFitter>(new List<UnityEngine.UI.AspectRatioFitter>());
        ins.GetComponents<UnityEngine.UI.CanvasScaler>(new List<UnityEngine.UI.CanvasScaler>());
        ins.GetComponents<UnityEngine.UI.ContentSizeFitter>(new List<UnityEngine.UI.ContentSizeFitter>());
        ins.GetComponents<UnityEngine.UI.GridLayoutGroup>(new List<UnityEngine.UI.GridLayoutGroup>());
        ins.GetComponents<UnityEngine.UI.HorizontalLayoutGroup>(new List<UnityEngine.UI.HorizontalLayoutGroup>());
        ins.GetComponents<UnityEngine.UI.HorizontalOrVerticalLayoutGroup>(new List<UnityEngine.UI.HorizontalOrVerticalLayoutGroup>());
        ins.GetComponents<UnityEngine.UI.LayoutElement>(new List<UnityEngine.UI.LayoutElement>());
        ins.GetComponents<UnityEngine.UI.LayoutGroup>(new List<UnityEngine.UI.LayoutGroup>());
        ins.GetComponents<UnityEngine.UI.VerticalLayoutGroup>(new List<UnityEngine.UI.VerticalLayoutGroup>());
        ins.GetComponents<UnityEngine.UI.BaseMeshEffect>(new List<UnityEngine.UI.BaseMeshEffect>());
        ins.GetComponents<UnityEngine.UI.Outline>(new List<UnityEngine.UI.Outline>());
        ins.GetComponents<UnityEngine.UI.PositionAsUV1>(new List<UnityEngine.UI.PositionAsUV1>());
        ins.GetComponents<UnityEngine.UI.Shadow>(new List<UnityEngine.UI.Shadow>());
        ins.GetComponents<BuglyInit>(new List<BuglyInit>());
        ins.GetComponents<EZCameraShake.CameraShaker>(new List<EZCameraShake.CameraShaker>());
        // Two distinct types share the simple name CoroutineManager. Each of these two lines gives
        // the namespace in full, so each resolves to its own type and its own list.
        ins.GetComponents<I2.CoroutineManager>(new List<I2.CoroutineManager>());
        ins.GetComponents<I2.Loc.CoroutineManager>(new List<I2.Loc.CoroutineManager>());
        ins.GetComponents<I2.Loc.LanguageSource>(new List<I2.Loc.LanguageSource>());
        ins.GetComponents<I2.Loc.Localize>(new List<I2.Loc.Localize>());
        ins.GetComponents<I2.Loc.LocalizeDropdown>(new List<I2.Loc.LocalizeDropdown>());
        ins.GetComponents<I2.Loc.AutoChangeCultureInfo>(new List<I2.Loc.AutoChangeCultureInfo>());
        ins.GetComponents<I2.Loc.LocalizationParamsManager>(new List<I2.Loc.LocalizationParamsManager>());
        ins.GetComponents<I2.Loc.RegisterGlobalParameters>(new List<I2.Loc.RegisterGlobalParameters>());
        ins.GetComponents<I2.Loc.ResourceManager>(new List<I2.Loc.ResourceManager>());
        ins.GetComponents<I2.Loc.SetLanguage>(new List<I2.Loc.SetLanguage>());
        // The types in the global namespace need no qualifier. A type that is renamed or removed
        // must also be changed or dropped on its line here, or the whole file fails to compile.
        ins.GetComponents<WeaponController>(new List<WeaponController>());
        ins.GetComponents<_BattleEffectSystem>(new List<_BattleEffectSystem>());
        ins.GetComponents<_BattlePreload>(new List<_BattlePreload>());
        ins.GetComponents<__Game__>(new List<__Game__>());
        ins.GetComponents<_ChangePlayerImg>(new List<_ChangePlayerImg>());
        ins.GetComponents<_LoginBg>(new List<_LoginBg>());
        ins.GetComponents<_LoginLogo>(new List<_LoginLogo>());
        ins.GetComponents<_OpDirector>(new List<_OpDirector>());
        ins.GetComponents<_StartAnimation>(new List<_StartAnimation>());
        ins.GetComponents<TouchDrag>(new List<TouchDrag>());
        ins.GetComponents<_CityTouchMove>(new List<_CityTouchMove>());
        ins.GetComponents<_ModelClickable>(new List<_ModelClickable>());
        ins.GetComponents<_SubTitle>(new List<_SubTitle>());
        ins.GetComponents<CameraToSpaceScroll>(new List<CameraToSpaceScroll>());
        ins.GetComponents<_LightPotRunner>(new List<_LightPotRunner>());
        ins.GetComponents<_PirateAnim>(new List<_PirateAnim>());
        ins.GetComponents<_TextCountNum>(new List<_TextCountNum>());
        ins.GetComponents<_TextCountNumber>(new List<_TextCountNumber>());
        ins.GetComponents<_TextCountTime>(new List<_TextCountTime>());
        ins.GetComponents<SetGridVisible>(new List<SetGridVisible>());
        ins.GetComponents<ImageShine>(new List<ImageShine>());
        // These related project types are queried one by one like the rest; an object that holds
        // none of them yields an empty list for each.
        ins.GetComponents<_SBG_broadcast>(new List<_SBG_broadcast>());
        ins.GetComponents<_SBG_fleetShip>(new List<_SBG_fleetShip>());
        ins.GetComponents<_SBG_joinPanel>(new List<_SBG_joinPanel>());
        ins.GetComponents<_SBG_planetPanel>(new List<_SBG_planetPanel>());
        ins.GetComponents<_SpaceBattleGuide>(new List<_SpaceBattleGuide>());
        ins.GetComponents<_AreaBoard>(new List<_AreaBoard>());
        ins.GetComponents<_BaseWarpEffectControl>(new List<_BaseWarpEffectControl>());
        ins.GetComponents<_FleetLine>(new List<_FleetLine>());
        ins.GetComponents<_GalaxyRotate>(new List<_GalaxyRotate>());
        ins.GetComponents<_Galaxy_NameTag>(new List<_Galaxy_NameTag>());
        ins.GetComponents<_SpaceScroll>(new List<_SpaceScroll>());
        ins.GetComponents<_WorldMeteor>(new List<_WorldMeteor>());
        ins.GetComponents<HelloWorld>(new List<HelloWorld>());
        ins.GetComponents<Invocation>(new List<Invocation>());
        ins.GetComponents<DelegateDemo>(new List<DelegateDemo>());
        ins.GetComponents<Inheritance>(new List<Inheritance>());
        ins.GetComponents<CLRRedirectionDemo>(new List<CLRRedirectionDemo>());
        ins.GetComponents<CoroutineDemo>(new List<CoroutineDemo>());
        // A nested type is named together with its outer class, and it has to be accessible from
        // this class for the line to compile.
        ins.GetComponents<MonoBehaviourAdapter.Adaptor>(new List<MonoBehaviourAdapter.Adaptor>());
        ins.GetComponents<MonoBehaviourDemo>(new List<MonoBehaviourDemo>());
        ins.GetComponents<ReflectionDemo>(new List<ReflectionDemo>());
        ins.GetComponents<LitJsonDemo>(new List<LitJsonDemo>());
        ins.GetComponents<ValueTypeBindingDemo>(new List<ValueTypeBindingDemo>());
        // The per-object effect and camera scripts below are matched only on ins itself; the same
        // components on child objects are never found.
        ins.GetComponents<AlwaysLookAtNextPosition>(new List<AlwaysLookAtNextPosition>());
        ins.GetComponents<CameraShakerController>(new List<CameraShakerController>());
        ins.GetComponents<Delay>(new List<Delay>());
        ins.GetComponents<DelayDestroy>(new List<DelayDestroy>());
        ins.GetComponents<EffectOrderUtil>(new List<EffectOrderUtil>());
        ins.GetComponents<EffectTextGradient>(new List<EffectTextGradient>());
        ins.GetComponents<BlurBg>(new List<BlurBg>());
        ins.GetComponents<BlurEffect>(new List<BlurEffect>());
        ins.GetComponents<ModelAlpha>(new List<ModelAlpha>());
        ins.GetComponents<MovingTracker>(new List<MovingTracker>());
        ins.GetComponents<Orbit2D>(new List<Orbit2D>());
        ins.GetComponents<PrefabLightmapData>(new List<PrefabLightmapData>());
        ins.GetComponents<ShipDie>(new List<ShipDie>());
        ins.GetComponents<StarFlickering_world>(new List<StarFlickering_world>());
        ins.GetComponents<TouchRotateModel>(new List<TouchRotateModel>());
        ins.GetComponents<TrailDelayActive>(new List<TrailDelayActive>());
        ins.GetComponents<UIDepth>(new List<UIDepth>());
        ins.GetComponents<_AnimationRandomDelay>(new List<_AnimationRandomDelay>());
        ins.GetComponents<_AnimatorContinueOnEnable>(new List<_AnimatorContinueOnEnable>());
        ins.GetComponents<_BillBoard>(new List<_BillBoard>());
        ins.GetComponents<_BillBoard_UpdatePerFrame>(new List<_BillBoard_UpdatePerFrame>());
        ins.GetComponents<_CameraMove>(new List<_CameraMove>());
        ins.GetComponents<_CameraMove_Galaxy>(new List<_CameraMove_Galaxy>());
        ins.GetComponents<_ItemVisibleSetting>(new List<_ItemVisibleSetting>());
        ins.GetComponents<_WorldTouchPanel>(new List<_WorldTouchPanel>());
        // The manager and scheduling types are queried on this single object, so a manager
        // attached elsewhere produces an empty list here.
        ins.GetComponents<AudioManager>(new List<AudioManager>());
        ins.GetComponents<SoundTrigger>(new List<SoundTrigger>());
        ins.GetComponents<TimeManager>(new List<TimeManager>());
        ins.GetComponents<UpdateManager>(new List<UpdateManager>());
        ins.GetComponents<_Scheduler>(new List<_Scheduler>());
        ins.GetComponents<FeatureSwitch>(new List<FeatureSwitch>());
        ins.GetComponents<_LoadingProfiler>(new List<_LoadingProfiler>());
        ins.GetComponents<_SwitchServerList>(new List<_SwitchServerList>());
        ins.GetComponents<QuickLocalize>(new List<QuickLocalize>());
        // The networking and loading types are handled the same way. Their lists are dropped at
        // once, so any components found here are never used by this method.
        ins.GetComponents<_JDHttp>(new List<_JDHttp>());
        ins.GetComponents<_JDSocketManager>(new List<_JDSocketManager>());
        ins.GetComponents<_NetworkLoading>(new List<_NetworkLoading>());
        ins.GetComponents<_TouchBlockLayer>(new List<_TouchBlockLayer>());
        ins.GetComponents<ReassignShader>(new List<ReassignShader>());
        ins.GetComponents<_AssetsManager>(new List<_AssetsManager>());
        ins.GetComponents<LocalAccount>(new List<LocalAccount>());
        ins.GetComponents<SDKCallback>(new List<SDKCallback>());
        ins.GetComponents<CameraAdapt>(new List<CameraAdapt>());
        ins.GetComponents<ContinuousSlider>(new List<ContinuousSlider>());
        // This type is qualified with the UnityEngine.UI namespace just like the standard widgets
        // above. It is still matched only as its own type and its subclasses.
        ins.GetComponents<UnityEngine.UI.EmptyButton>(new List<UnityEngine.UI.EmptyButton>());
        ins.GetComponents<InputFieldLimit>(new List<InputFieldLimit>());
        ins.GetComponents<JDCanvasScaler>(new List<JDCanvasScaler>());
        ins.GetComponents<ObjectGroup>(new List<ObjectGroup>());
        ins.GetComponents<Text4Coord>(new List<Text4Coord>());
        ins.GetComponents<TextUnderLine>(new List<TextUnderLine>());
        ins.GetComponents<UIPolygon>(new List<UIPolygon>());
        ins.GetComponents<VerticalAdaptElement>(new List<VerticalAdaptElement>());
        ins.GetComponents<CameraRotateRound>(new List<CameraRotateRound>());
        ins.GetComponents<_AlertError>(new List<_AlertError>());
        ins.GetComponents<_AlertLoading>(new List<_AlertLoading>());
        ins.GetComponents<_AlertOk>(new List<_AlertOk>());
        ins.GetComponents<_AlertYesNo>(new List<_AlertYesNo>());
        ins.GetComponents<_FpsCounter>(new List<_FpsCounter>());
        ins.GetComponents<_Hint>(new List<_Hint>());
        ins.GetComponents<_HintOld>(new List<_HintOld>());
        ins.GetComponents<Downloader>(new List<Downloader>());
        ins.GetComponents<TestTemplate>(new List<TestTemplate>());
        // The interface queries start here, and they match any component that implements the
        // interface. Transform implements IEnumerable, so on any GameObject this list gets at
        // least one entry; a plain object that has only a Transform gives a count of exactly 1.
        ins.GetComponents<System.Collections.IEnumerable>(new List<System.Collections.IEnumerable>());
        // ICanvasRaycastFilter is matched by components that implement it, such as Image, so a UI
        // object may show up here as well as in its class-based lists.
        ins.GetComponents<UnityEngine.ICanvasRaycastFilter>(new List<UnityEngine.ICanvasRaycastFilter>());
        ins.GetComponents<UnityEngine.EventSystems.IPointerEnterHandler>(new List<UnityEngine.EventSystems.IPointerEnterHandler>());
        // IEventSystemHandler is the base interface of the pointer, drag, select and submit
        // handlers queried around it, so any component that implements one of them, a Button for
        // example, is also found here.
        ins.GetComponents<UnityEngine.EventSystems.IEventSystemHandler>(new List<UnityEngine.EventSystems.IEventSystemHandler>());
        ins.GetComponents<UnityEngine.EventSystems.IPointerExitHandler>(new List<UnityEngine.EventSystems.IPointerExitHandler>());
        ins.GetComponents<UnityEngine.EventSystems.IPointerDownHandler>(new List<UnityEngine.EventSystems.IPointerDownHandler>());
        ins.GetComponents<UnityEngine.EventSystems.IPointerUpHandler>(new List<UnityEngine.EventSystems.IPointerUpHandler>());
        ins.GetComponents<UnityEngine.EventSystems.IPointerClickHandler>(new List<UnityEngine.EventSystems.IPointerClickHandler>());
        ins.GetComponents<UnityEngine.EventSystems.IInitializePotentialDragHandler>(new List<UnityEngine.EventSystems.IInitializePotentialDragHandler>());
        // The drag interfaces are separate, and a component that implements all of them appears
        // once in each of those lists.
        ins.GetComponents<UnityEngine.EventSystems.IBeginDragHandler>(new List<UnityEngine.EventSystems.IBeginDragHandler>());
        ins.GetComponents<UnityEngine.EventSystems.IDragHandler>(new List<UnityEngine.EventSystems.IDragHandler>());
        ins.GetComponents<UnityEngine.EventSystems.IEndDragHandler>(new List<UnityEngine.EventSystems.IEndDragHandler>());
        ins.GetComponents<UnityEngine.EventSystems.IDropHandler>(new List<UnityEngine.EventSystems.IDropHandler>());
        ins.GetComponents<UnityEngine.EventSystems.IScrollHandler>(new List<UnityEngine.EventSystems.IScrollHandler>());
        ins.GetComponents<UnityEngine.EventSystems.IUpdateSelectedHandler>(new List<UnityEngine.EventSystems.IUpdateSelectedHandler>());
        ins.GetComponents<UnityEngine.EventSystems.ISelectHandler>(new List<UnityEngine.EventSystems.ISelectHandler>());
        ins.GetComponents<UnityEngine.EventSystems.IDeselectHandler>(new List<UnityEngine.EventSystems.IDeselectHandler>());
        ins.GetComponents<UnityEngine.EventSystems.IMoveHandler>(new List<UnityEngine.EventSystems.IMoveHandler>());
        ins.GetComponents<UnityEngine.EventSystems.ISubmitHandler>(new List<UnityEngine.EventSystems.ISubmitHandler>());
        ins.GetComponents<UnityEngine.EventSystems.ICancelHandler>(new List<UnityEngine.EventSystems.ICancelHandler>());
        // ICanvasElement and the serialization callback interface are implemented by several UI
        // types, so the same component can appear in many of these interface lists in one run.
        ins.GetComponents<UnityEngine.UI.ICanvasElement>(new List<UnityEngine.UI.ICanvasElement>());
        ins.GetComponents<UnityEngine.ISerializationCallbackReceiver>(new List<UnityEngine.ISerializationCallbackReceiver>());
        ins.GetComponents<UnityEngine.UI.ILayoutElement>(new List<UnityEngine.UI.ILayoutElement>());
        ins.GetComponents<UnityEngine.UI.IClippable>(new List<UnityEngine.UI.IClippable>());
        ins.GetComponents<UnityEngine.UI.IMaskable>(new List<UnityEngine.UI.IMaskable>());
        ins.GetComponents<UnityEngine.UI.IMaterialModifier>(new List<UnityEngine.UI.IMaterialModifier>());
        ins.GetComponents<UnityEngine.UI.IClipper>(new List<UnityEngine.UI.IClipper>());
        ins.GetComponents<UnityEngine.UI.ILayoutGroup>(new List<UnityEngine.UI.ILayoutGroup>());
        ins.GetComponents<UnityEngine.UI.ILayoutController>(new List<UnityEngine.UI.ILayoutController>());
        ins.GetComponents<UnityEngine.UI.ILayoutSelfController>(new List<UnityEngine.UI.ILayoutSelfController>());
        ins.GetComponents<UnityEngine.UI.ILayoutIgnorer>(new List<UnityEngine.UI.ILayoutIgnorer>());
        // IMeshModifier is implemented by BaseMeshEffect, so the Outline and Shadow types above
        // match here too.
        ins.GetComponents<UnityEngine.UI.IMeshModifier>(new List<UnityEngine.UI.IMeshModifier>());
        // An interface from the localization namespace is queried like the engine interfaces; only
        // components that implement it are found.
        ins.GetComponents<I2.Loc.ILocalizationParamsManager>(new List<I2.Loc.ILocalizationParamsManager>());
        // A class type appears among the interfaces. Placement makes no difference, since every
        // query runs independently.
        ins.GetComponents<_PlanetEffect>(new List<_PlanetEffect>());
        // The namespace is written exactly as the using directive at the top spells it. Changing
        // the spelling on this line alone would stop the file from compiling.
        ins.GetComponents<ILRuntime.Runtime.Enviorment.CrossBindingAdaptorType>(new List<ILRuntime.Runtime.Enviorment.CrossBindingAdaptorType>());
    }
}
