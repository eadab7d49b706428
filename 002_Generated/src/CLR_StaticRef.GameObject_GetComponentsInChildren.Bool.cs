//这个文件#自动反射#生成 的,勿在此手动修改!!!!
//Automatically generated, do not modify!!!!
using UnityEngine;
using System.Runtime.CompilerServices;
using UnityEngine.AI;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.Networking.Match;
using UnityEngine.Video;

partial class CLR_StaticRef
{

	/// <summary>
	/// Queries the hierarchy under ins once for each listed type, using Unity's
	/// GetComponentsInChildren&lt;T&gt; with includeInactive set to false, and drops every returned
	/// array. The calls run one after another in listing order, share no state and none reads
	/// another's result, so reordering them changes nothing but timing. Because each line names a
	/// closed generic form of the method, the compiled code refers to that instantiation for every
	/// listed type; nothing returned is kept. A null ins throws NullReferenceException at the first
	/// call, and no later query runs.
	/// </summary>
	public static void Method_GameObject_GetComponentsInChildren(GameObject ins, bool arg_0)
	{
		// Each query searches ins itself plus all of its descendants, depth first, and with false
		// it skips any GameObject that is inactive in the hierarchy. The result is a new array
		// that is empty rather than null when nothing matches, so every line here allocates even
		// on an object with no matching components. Behaviour matches every enabled-capable
		// component class derived from it, so this array is a superset of many queries below.
		ins.GetComponentsInChildren<Behaviour>(false);
		ins.GetComponentsInChildren<BillboardRenderer>(false);
		ins.GetComponentsInChildren<Camera>(false);
		ins.GetComponentsInChildren<FlareLayer>(false);
		ins.GetComponentsInChildren<OcclusionArea>(false);
		ins.GetComponentsInChildren<OcclusionPortal>(false);
		ins.GetComponentsInChildren<MeshFilter>(false);
		ins.GetComponentsInChildren<SkinnedMeshRenderer>(false);
		ins.GetComponentsInChildren<LensFlare>(false);
		// Base types also match derived ones: a child holding a MeshRenderer is returned here and
		// again by the MeshRenderer query below, and SkinnedMeshRenderer, TrailRenderer,
		// LineRenderer and SpriteRenderer land here too. One component can therefore appear in
		// several of these arrays.
		ins.GetComponentsInChildren<Renderer>(false);
		ins.GetComponentsInChildren<Projector>(false);
		ins.GetComponentsInChildren<Skybox>(false);
		ins.GetComponentsInChildren<TrailRenderer>(false);
		ins.GetComponentsInChildren<LineRenderer>(false);
		ins.GetComponentsInChildren<MeshRenderer>(false);
		ins.GetComponentsInChildren<GUIElement>(false);
		ins.GetComponentsInChildren<GUITexture>(false);
		ins.GetComponentsInChildren<GUILayer>(false);
		ins.GetComponentsInChildren<Light>(false);
		ins.GetComponentsInChildren<LightProbeGroup>(false);
		ins.GetComponentsInChildren<LightProbeProxyVolume>(false);
		ins.GetComponentsInChildren<LODGroup>(false);
		// Built-in UI classes derive from MonoBehaviour. For example, a single active Button on a
		// child appears in the arrays for Behaviour, MonoBehaviour, UIBehaviour, Selectable and
		// Button, which is five separate matches for one component.
		ins.GetComponentsInChildren<MonoBehaviour>(false);
		ins.GetComponentsInChildren<NetworkView>(false);
		ins.GetComponentsInChildren<ReflectionProbe>(false);
		ins.GetComponentsInChildren<SpriteRenderer>(false);
		ins.GetComponentsInChildren<WindZone>(false);
		// Every GameObject carries a Transform, so when ins is active this array is never empty.
		// An active root with two active children and one inactive child gives a length of three,
		// because the inactive child is skipped. RectTransform on the next line derives from
		// Transform, so UI objects show up in both arrays.
		ins.GetComponentsInChildren<Transform>(false);
		ins.GetComponentsInChildren<RectTransform>(false);
		ins.GetComponentsInChildren<UnityEngine.Rendering.SortingGroup>(false);
		ins.GetComponentsInChildren<ParticleSystem>(false);
		ins.GetComponentsInChildren<ParticleSystemRenderer>(false);
		ins.GetComponentsInChildren<Rigidbody>(false);
		// HingeJoint, SpringJoint, FixedJoint, CharacterJoint and ConfigurableJoint, queried next,
		// all derive from Joint, so each of them is also counted here.
		ins.GetComponentsInChildren<Joint>(false);
		ins.GetComponentsInChildren<HingeJoint>(false);
		ins.GetComponentsInChildren<SpringJoint>(false);
		ins.GetComponentsInChildren<FixedJoint>(false);
		ins.GetComponentsInChildren<CharacterJoint>(false);
		ins.GetComponentsInChildren<ConfigurableJoint>(false);
		ins.GetComponentsInChildren<ConstantForce>(false);
		// Collider covers the 3D colliders listed after it, including CharacterController and,
		// further down, WheelCollider and TerrainCollider. The 2D colliders derive from Collider2D
		// instead and are not matched by this query.
		ins.GetComponentsInChildren<Collider>(false);
		ins.GetComponentsInChildren<BoxCollider>(false);
		ins.GetComponentsInChildren<SphereCollider>(false);
		ins.GetComponentsInChildren<MeshCollider>(false);
		ins.GetComponentsInChildren<CapsuleCollider>(false);
		ins.GetComponentsInChildren<CharacterController>(false);
		ins.GetComponentsInChildren<CircleCollider2D>(false);
		ins.GetComponentsInChildren<BoxCollider2D>(false);
		// Every 2D joint type listed below derives from Joint2D, and several of them pass through
		// AnchoredJoint2D as well, so a single joint can appear in three of these arrays.
		ins.GetComponentsInChildren<Joint2D>(false);
		ins.GetComponentsInChildren<AreaEffector2D>(false);
		ins.GetComponentsInChildren<PlatformEffector2D>(false);
		ins.GetComponentsInChildren<Rigidbody2D>(false);
		ins.GetComponentsInChildren<Collider2D>(false);
		ins.GetComponentsInChildren<EdgeCollider2D>(false);
		ins.GetComponentsInChildren<CapsuleCollider2D>(false);
		ins.GetComponentsInChildren<CompositeCollider2D>(false);
		ins.GetComponentsInChildren<PolygonCollider2D>(false);
		ins.GetComponentsInChildren<AnchoredJoint2D>(false);
		ins.GetComponentsInChildren<SpringJoint2D>(false);
		ins.GetComponentsInChildren<DistanceJoint2D>(false);
		ins.GetComponentsInChildren<FrictionJoint2D>(false);
		ins.GetComponentsInChildren<HingeJoint2D>(false);
		ins.GetComponentsInChildren<RelativeJoint2D>(false);
		ins.GetComponentsInChildren<SliderJoint2D>(false);
		ins.GetComponentsInChildren<TargetJoint2D>(false);
		ins.GetComponentsInChildren<FixedJoint2D>(false);
		ins.GetComponentsInChildren<WheelJoint2D>(false);
		ins.GetComponentsInChildren<PhysicsUpdateBehaviour2D>(false);
		ins.GetComponentsInChildren<ConstantForce2D>(false);
		// The area, platform, buoyancy, point and surface effectors all derive from Effector2D, so
		// this query returns each of them alongside its own specific query.
		ins.GetComponentsInChildren<Effector2D>(false);
		ins.GetComponentsInChildren<BuoyancyEffector2D>(false);
		ins.GetComponentsInChildren<PointEffector2D>(false);
		ins.GetComponentsInChildren<SurfaceEffector2D>(false);
		ins.GetComponentsInChildren<WheelCollider>(false);
		ins.GetComponentsInChildren<Cloth>(false);
		ins.GetComponentsInChildren<NavMeshAgent>(false);
		ins.GetComponentsInChildren<NavMeshObstacle>(false);
		ins.GetComponentsInChildren<OffMeshLink>(false);
		ins.GetComponentsInChildren<AudioSource>(false);
		ins.GetComponentsInChildren<AudioLowPassFilter>(false);
		ins.GetComponentsInChildren<AudioHighPassFilter>(false);
		ins.GetComponentsInChildren<AudioReverbFilter>(false);
		// AudioSource and AudioListener, queried on nearby lines, derive from AudioBehaviour and
		// are returned here as well.
		ins.GetComponentsInChildren<AudioBehaviour>(false);
		ins.GetComponentsInChildren<AudioListener>(false);
		ins.GetComponentsInChildren<AudioReverbZone>(false);
		ins.GetComponentsInChildren<AudioDistortionFilter>(false);
		ins.GetComponentsInChildren<AudioEchoFilter>(false);
		ins.GetComponentsInChildren<AudioChorusFilter>(false);
		ins.GetComponentsInChildren<Animator>(false);
		ins.GetComponentsInChildren<Animation>(false);
		ins.GetComponentsInChildren<Terrain>(false);
		ins.GetComponentsInChildren<Tree>(false);
		ins.GetComponentsInChildren<GUIText>(false);
		ins.GetComponentsInChildren<TextMesh>(false);
		ins.GetComponentsInChildren<Canvas>(false);
		ins.GetComponentsInChildren<CanvasGroup>(false);
		ins.GetComponentsInChildren<CanvasRenderer>(false);
		ins.GetComponentsInChildren<TerrainCollider>(false);
		ins.GetComponentsInChildren<NetworkMatch>(false);
		ins.GetComponentsInChildren<VideoPlayer>(false);
		ins.GetComponentsInChildren<EventSystem>(false);
		ins.GetComponentsInChildren<EventTrigger>(false);
		// UIBehaviour is the base for the event-system components and the UI classes that follow,
		// including input modules, raycasters, graphics, selectables and layout groups, so its
		// array overlaps most of the queries through Shadow.
		ins.GetComponentsInChildren<UIBehaviour>(false);
		ins.GetComponentsInChildren<BaseInput>(false);
		ins.GetComponentsInChildren<BaseInputModule>(false);
		ins.GetComponentsInChildren<PointerInputModule>(false);
		ins.GetComponentsInChildren<StandaloneInputModule>(false);
		ins.GetComponentsInChildren<BaseRaycaster>(false);
		ins.GetComponentsInChildren<Physics2DRaycaster>(false);
		ins.GetComponentsInChildren<PhysicsRaycaster>(false);
		ins.GetComponentsInChildren<Button>(false);
		ins.GetComponentsInChildren<Dropdown>(false);
		// Image, RawImage and Text derive from MaskableGraphic, which derives from Graphic. A
		// single Text component is therefore returned by the Text, MaskableGraphic, Graphic,
		// UIBehaviour, MonoBehaviour and Behaviour queries.
		ins.GetComponentsInChildren<Graphic>(false);
		ins.GetComponentsInChildren<GraphicRaycaster>(false);
		ins.GetComponentsInChildren<Image>(false);
		ins.GetComponentsInChildren<InputField>(false);
		ins.GetComponentsInChildren<Mask>(false);
		ins.GetComponentsInChildren<MaskableGraphic>(false);
		ins.GetComponentsInChildren<RawImage>(false);
		ins.GetComponentsInChildren<RectMask2D>(false);
		ins.GetComponentsInChildren<Scrollbar>(false);
		ins.GetComponentsInChildren<ScrollRect>(false);
		ins.GetComponentsInChildren<Selectable>(false);
		ins.GetComponentsInChildren<Slider>(false);
		ins.GetComponentsInChildren<Text>(false);
		ins.GetComponentsInChildren<Toggle>(false);
		ins.GetComponentsInChildren<ToggleGroup>(false);
		ins.GetComponentsInChildren<AspectRatioFitter>(false);
		ins.GetComponentsInChildren<CanvasScaler>(false);
		ins.GetComponentsInChildren<ContentSizeFitter>(false);
		ins.GetComponentsInChildren<GridLayoutGroup>(false);
		ins.GetComponentsInChildren<HorizontalLayoutGroup>(false);
		ins.GetComponentsInChildren<HorizontalOrVerticalLayoutGroup>(false);
		ins.GetComponentsInChildren<LayoutElement>(false);
		// HorizontalLayoutGroup and VerticalLayoutGroup derive from
		// HorizontalOrVerticalLayoutGroup, which derives from LayoutGroup along with
		// GridLayoutGroup. Each of those groups is matched here as well as by its own query.
		ins.GetComponentsInChildren<LayoutGroup>(false);
		ins.GetComponentsInChildren<VerticalLayoutGroup>(false);
		ins.GetComponentsInChildren<BaseMeshEffect>(false);
		ins.GetComponentsInChildren<Outline>(false);
		ins.GetComponentsInChildren<PositionAsUV1>(false);
		ins.GetComponentsInChildren<Shadow>(false);
		// From here on the type arguments are the program's own component classes. They match
		// under the same rule as the engine types: a component is returned when its class is the
		// listed type or inherits from it, and when it sits on an active object under ins.
		ins.GetComponentsInChildren<BuglyInit>(false);
		ins.GetComponentsInChildren<EZCameraShake.CameraShaker>(false);
		ins.GetComponentsInChildren<I2.CoroutineManager>(false);
		ins.GetComponentsInChildren<I2.Loc.CoroutineManager>(false);
		ins.GetComponentsInChildren<I2.Loc.LanguageSource>(false);
		ins.GetComponentsInChildren<I2.Loc.Localize>(false);
		ins.GetComponentsInChildren<I2.Loc.LocalizeDropdown>(false);
		ins.GetComponentsInChildren<I2.Loc.AutoChangeCultureInfo>(false);
		ins.GetComponentsInChildren<I2.Loc.LocalizationParamsManager>(false);
		ins.GetComponentsInChildren<I2.Loc.RegisterGlobalParameters>(false);
		ins.GetComponentsInChildren<I2.Loc.ResourceManager>(false);
		ins.GetComponentsInChildren<I2.Loc.SetLanguage>(false);
		ins.GetComponentsInChildren<WeaponController>(false);
		ins.GetComponentsInChildren<_BattleEffectSystem>(false);
		ins.GetComponentsInChildren<_BattlePreload>(false);
		ins.GetComponentsInChildren<__Game__>(false);
		ins.GetComponentsInChildren<_ChangePlayerImg>(false);
		ins.GetComponentsInChildren<_LoginBg>(false);
		ins.GetComponentsInChildren<_LoginLogo>(false);
		ins.GetComponentsInChildren<_OpDirector>(false);
		ins.GetComponentsInChildren<_StartAnimation>(false);
		ins.GetComponentsInChildren<TouchDrag>(false);
		ins.GetComponentsInChildren<_CityTouchMove>(false);
		ins.GetComponentsInChildren<_ModelClickable>(false);
		ins.GetComponentsInChildren<_SubTitle>(false);
		ins.GetComponentsInChildren<CameraToSpaceScroll>(false);
		ins.GetComponentsInChildren<_LightPotRunner>(false);
		ins.GetComponentsInChildren<_PirateAnim>(false);
		ins.GetComponentsInChildren<_TextCountNum>(false);
		ins.GetComponentsInChildren<_TextCountNumber>(false);
		ins.GetComponentsInChildren<_TextCountTime>(false);
		ins.GetComponentsInChildren<SetGridVisible>(false);
		ins.GetComponentsInChildren<ImageShine>(false);
		ins.GetComponentsInChildren<_SBG_broadcast>(false);
		ins.GetComponentsInChildren<_SBG_fleetShip>(false);
		ins.GetComponentsInChildren<_SBG_joinPanel>(false);
		ins.GetComponentsInChildren<_SBG_planetPanel>(false);
		ins.GetComponentsInChildren<_SpaceBattleGuide>(false);
		ins.GetComponentsInChildren<_AreaBoard>(false);
		ins.GetComponentsInChildren<_BaseWarpEffectControl>(false);
		ins.GetComponentsInChildren<_FleetLine>(false);
		ins.GetComponentsInChildren<_GalaxyRotate>(false);
		ins.GetComponentsInChildren<_Galaxy_NameTag>(false);
		ins.GetComponentsInChildren<_SpaceScroll>(false);
		ins.GetComponentsInChildren<_WorldMeteor>(false);
		ins.GetComponentsInChildren<HelloWorld>(false);
		ins.GetComponentsInChildren<Invocation>(false);
		ins.GetComponentsInChildren<DelegateDemo>(false);
		ins.GetComponentsInChildren<Inheritance>(false);
		ins.GetComponentsInChildren<CLRRedirectionDemo>(false);
		ins.GetComponentsInChildren<CoroutineDemo>(false);
		// A nested type is named by its enclosing class plus its own name; the lookup is still by
		// the component's runtime class and the classes it derives from.
		ins.GetComponentsInChildren<MonoBehaviourAdapter.Adaptor>(false);
		ins.GetComponentsInChildren<MonoBehaviourDemo>(false);
		ins.GetComponentsInChildren<ReflectionDemo>(false);
		ins.GetComponentsInChildren<LitJsonDemo>(false);
		ins.GetComponentsInChildren<ValueTypeBindingDemo>(false);
		ins.GetComponentsInChildren<AlwaysLookAtNextPosition>(false);
		ins.GetComponentsInChildren<CameraShakerController>(false);
		ins.GetComponentsInChildren<Delay>(false);
		ins.GetComponentsInChildren<DelayDestroy>(false);
		ins.GetComponentsInChildren<EffectOrderUtil>(false);
		ins.GetComponentsInChildren<EffectTextGradient>(false);
		ins.GetComponentsInChildren<BlurBg>(false);
		ins.GetComponentsInChildren<BlurEffect>(false);
		ins.GetComponentsInChildren<ModelAlpha>(false);
		ins.GetComponentsInChildren<MovingTracker>(false);
		ins.GetComponentsInChildren<Orbit2D>(false);
		ins.GetComponentsInChildren<PrefabLightmapData>(false);
		ins.GetComponentsInChildren<ShipDie>(false);
		ins.GetComponentsInChildren<StarFlickering_world>(false);
		ins.GetComponentsInChildren<TouchRotateModel>(false);
		ins.GetComponentsInChildren<TrailDelayActive>(false);
		ins.GetComponentsInChildren<UIDepth>(false);
		ins.GetComponentsInChildren<_AnimationRandomDelay>(false);
		ins.GetComponentsInChildren<_AnimatorContinueOnEnable>(false);
		ins.GetComponentsInChildren<_BillBoard>(false);
		ins.GetComponentsInChildren<_BillBoard_UpdatePerFrame>(false);
		ins.GetComponentsInChildren<_CameraMove>(false);
		ins.GetComponentsInChildren<_CameraMove_Galaxy>(false);
		ins.GetComponentsInChildren<_ItemVisibleSetting>(false);
		ins.GetComponentsInChildren<_WorldTouchPanel>(false);
		ins.GetComponentsInChildren<AudioManager>(false);
		ins.GetComponentsInChildren<SoundTrigger>(false);
		ins.GetComponentsInChildren<TimeManager>(false);
		ins.GetComponentsInChildren<UpdateManager>(false);
		ins.GetComponentsInChildren<_Scheduler>(false);
		ins.GetComponentsInChildren<FeatureSwitch>(false);
		ins.GetComponentsInChildren<_LoadingProfiler>(false);
		ins.GetComponentsInChildren<_SwitchServerList>(false);
		ins.GetComponentsInChildren<QuickLocalize>(false);
		ins.GetComponentsInChildren<_JDHttp>(false);
		ins.GetComponentsInChildren<_JDSocketManager>(false);
		ins.GetComponentsInChildren<_NetworkLoading>(false);
		ins.GetComponentsInChildren<_TouchBlockLayer>(false);
		ins.GetComponentsInChildren<ReassignShader>(false);
		ins.GetComponentsInChildren<_AssetsManager>(false);
		ins.GetComponentsInChildren<LocalAccount>(false);
		ins.GetComponentsInChildren<SDKCallback>(false);
		ins.GetComponentsInChildren<CameraAdapt>(false);
		ins.GetComponentsInChildren<ContinuousSlider>(false);
		ins.GetComponentsInChildren<EmptyButton>(false);
		ins.GetComponentsInChildren<InputFieldLimit>(false);
		ins.GetComponentsInChildren<JDCanvasScaler>(false);
		ins.GetComponentsInChildren<ObjectGroup>(false);
		ins.GetComponentsInChildren<Text4Coord>(false);
		ins.GetComponentsInChildren<TextUnderLine>(false);
		ins.GetComponentsInChildren<UIPolygon>(false);
		ins.GetComponentsInChildren<VerticalAdaptElement>(false);
		ins.GetComponentsInChildren<CameraRotateRound>(false);
		ins.GetComponentsInChildren<_AlertError>(false);
		ins.GetComponentsInChildren<_AlertLoading>(false);
		ins.GetComponentsInChildren<_AlertOk>(false);
		ins.GetComponentsInChildren<_AlertYesNo>(false);
		ins.GetComponentsInChildren<_FpsCounter>(false);
		ins.GetComponentsInChildren<_Hint>(false);
		ins.GetComponentsInChildren<_HintOld>(false);
		ins.GetComponentsInChildren<Downloader>(false);
		ins.GetComponentsInChildren<TestTemplate>(false);
		// An interface is accepted as the type argument and matches any component whose class
		// implements it. Transform implements IEnumerable over its children, so this array holds
		// at least every active Transform, the same set the Transform query returns, plus any
		// other component that is enumerable.
		ins.GetComponentsInChildren<System.Collections.IEnumerable>(false);
		ins.GetComponentsInChildren<UnityEngine.ICanvasRaycastFilter>(false);
		ins.GetComponentsInChildren<IPointerEnterHandler>(false);
		// The pointer, drag, drop, scroll, select, move, submit and cancel handler interfaces
		// around it extend IEventSystemHandler. A component implementing IPointerClickHandler, for
		// example, appears both here and in the IPointerClickHandler array.
		ins.GetComponentsInChildren<IEventSystemHandler>(false);
		ins.GetComponentsInChildren<IPointerExitHandler>(false);
		ins.GetComponentsInChildren<IPointerDownHandler>(false);
		ins.GetComponentsInChildren<IPointerUpHandler>(false);
		ins.GetComponentsInChildren<IPointerClickHandler>(false);
		ins.GetComponentsInChildren<IInitializePotentialDragHandler>(false);
		ins.GetComponentsInChildren<IBeginDragHandler>(false);
		ins.GetComponentsInChildren<IDragHandler>(false);
		ins.GetComponentsInChildren<IEndDragHandler>(false);
		ins.GetComponentsInChildren<IDropHandler>(false);
		ins.GetComponentsInChildren<IScrollHandler>(false);
		ins.GetComponentsInChildren<IUpdateSelectedHandler>(false);
		ins.GetComponentsInChildren<ISelectHandler>(false);
		ins.GetComponentsInChildren<IDeselectHandler>(false);
		ins.GetComponentsInChildren<IMoveHandler>(false);
		ins.GetComponentsInChildren<ISubmitHandler>(false);
		ins.GetComponentsInChildren<ICancelHandler>(false);
		ins.GetComponentsInChildren<ICanvasElement>(false);
		// This matches any component whose class implements ISerializationCallbackReceiver,
		// whether it is an engine type or one of the program's own classes.
		ins.GetComponentsInChildren<ISerializationCallbackReceiver>(false);
		ins.GetComponentsInChildren<ILayoutElement>(false);
		ins.GetComponentsInChildren<IClippable>(false);
		ins.GetComponentsInChildren<IMaskable>(false);
		ins.GetComponentsInChildren<IMaterialModifier>(false);
		ins.GetComponentsInChildren<IClipper>(false);
		ins.GetComponentsInChildren<ILayoutGroup>(false);
		// ILayoutGroup and ILayoutSelfController both extend ILayoutController. Layout groups and
		// size fitters therefore also appear in this array.
		ins.GetComponentsInChildren<ILayoutController>(false);
		ins.GetComponentsInChildren<ILayoutSelfController>(false);
		ins.GetComponentsInChildren<ILayoutIgnorer>(false);
		ins.GetComponentsInChildren<IMeshModifier>(false);
		ins.GetComponentsInChildren<I2.Loc.ILocalizationParamsManager>(false);
		ins.GetComponentsInChildren<_PlanetEffect>(false);
		// Each query walks the whole hierarchy again, so the total work is the number of listed
		// types times the number of objects under ins. For a hierarchy of 50 objects, every one of
		// the lines in this method visits all 50 objects before moving to the next type.
		ins.GetComponentsInChildren<ILRuntime.Runtime.Enviorment.CrossBindingAdaptorType>(false);
	}


}
