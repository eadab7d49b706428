/*
 * Looks up, one after another, one component or interface type per call in the hierarchy of a
 * given GameObject and throws every result away, so each call's only runtime effect is the search
 * itself. Each line names a distinct closed instantiation of the generic
 * GetComponentInChildren<T>, so compiling the method ties every listed instantiation into the
 * build, from engine and UI types to project classes and interfaces. No state is kept between
 * calls and no call depends on another, so the lines can be reordered, added or removed one at a
 * time without changing the others.
 */
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.AI;
using UnityEngine.Networking.Match;
using UnityEngine.Video;
using System.Collections;


partial class CLR_StaticRef {
	/// <summary>
	/// Runs 293 independent lookups against ins, each a depth-first search that checks ins first
	/// and then its children, returning the first match or null. With this overload, inactive
	/// children are skipped, while disabled components still count. A lookup that finds nothing
	/// walks the whole active hierarchy, so the cost grows with both the number of lines and the
	/// hierarchy size. A null ins throws at the first call, so none of the later lookups run.
	/// </summary>
	public static void Method_GameObject_GetComponentInChildren(GameObject ins) {
		// Behaviour is a base type, so this matches the first Behaviour-derived component found in
		// the search order, for example a Camera or any script, and never reaches deeper children
		// once ins itself holds such a component.
		ins.GetComponentInChildren<Behaviour>();
		ins.GetComponentInChildren<BillboardRenderer>();
		ins.GetComponentInChildren<Camera>();
		ins.GetComponentInChildren<FlareLayer>();
		ins.GetComponentInChildren<OcclusionArea>();
		ins.GetComponentInChildren<OcclusionPortal>();
		ins.GetComponentInChildren<MeshFilter>();
		ins.GetComponentInChildren<SkinnedMeshRenderer>();
		ins.GetComponentInChildren<LensFlare>();
		// Renderer is abstract here, so the match is whichever concrete renderer comes first in
		// the search, for example a MeshRenderer, SpriteRenderer or LineRenderer, even though
		// those types also get their own lines below.
		ins.GetComponentInChildren<Renderer>();
		ins.GetComponentInChildren<Projector>();
		ins.GetComponentInChildren<Skybox>();
		ins.GetComponentInChildren<TrailRenderer>();
		ins.GetComponentInChildren<LineRenderer>();
		ins.GetComponentInChildren<MeshRenderer>();
		ins.GetComponentInChildren<GUIElement>();
		ins.GetComponentInChildren<GUITexture>();
		ins.GetComponentInChildren<GUILayer>();
		ins.GetComponentInChildren<Light>();
		ins.GetComponentInChildren<LightProbeGroup>();
		ins.GetComponentInChildren<LightProbeProxyVolume>();
		ins.GetComponentInChildren<LODGroup>();
		// Any script component derives from MonoBehaviour, so on a typical scripted object this
		// stops at the first script on ins without descending.
		ins.GetComponentInChildren<MonoBehaviour>();
		ins.GetComponentInChildren<NetworkView>();
		ins.GetComponentInChildren<ReflectionProbe>();
		ins.GetComponentInChildren<SpriteRenderer>();
		ins.GetComponentInChildren<WindZone>();
		// Every GameObject carries a Transform, so when ins is active this returns ins's own
		// transform on the first step, whatever children exist.
		ins.GetComponentInChildren<Transform>();
		// RectTransform derives from Transform, so this finds ins's own transform only when it is
		// a RectTransform, and otherwise goes on to search the children.
		ins.GetComponentInChildren<RectTransform>();
		ins.GetComponentInChildren<SortingGroup>();
		ins.GetComponentInChildren<ParticleSystem>();
		ins.GetComponentInChildren<ParticleSystemRenderer>();
		ins.GetComponentInChildren<Rigidbody>();
		// Joint is the shared base of the 3D joints listed next, so one match here can be the same
		// object that the HingeJoint or SpringJoint lines return.
		ins.GetComponentInChildren<Joint>();
		ins.GetComponentInChildren<HingeJoint>();
		ins.GetComponentInChildren<SpringJoint>();
		ins.GetComponentInChildren<FixedJoint>();
		ins.GetComponentInChildren<CharacterJoint>();
		ins.GetComponentInChildren<ConfigurableJoint>();
		ins.GetComponentInChildren<ConstantForce>();
		// Collider covers only the 3D colliders, including CharacterController and WheelCollider.
		// The 2D colliders derive from Collider2D instead, so a 2D-only hierarchy yields null
		// here.
		ins.GetComponentInChildren<Collider>();
		ins.GetComponentInChildren<BoxCollider>();
		ins.GetComponentInChildren<SphereCollider>();
		ins.GetComponentInChildren<MeshCollider>();
		ins.GetComponentInChildren<CapsuleCollider>();
		ins.GetComponentInChildren<CharacterController>();
		ins.GetComponentInChildren<CircleCollider2D>();
		ins.GetComponentInChildren<BoxCollider2D>();
		// Joint2D, AnchoredJoint2D and Effector2D are intermediate base types, so each matches any
		// of the concrete 2D joints or effectors listed around them.
		ins.GetComponentInChildren<Joint2D>();
		ins.GetComponentInChildren<AreaEffector2D>();
		ins.GetComponentInChildren<PlatformEffector2D>();
		ins.GetComponentInChildren<Rigidbody2D>();
		// Collider2D matches every 2D collider type, such as CircleCollider2D, BoxCollider2D,
		// EdgeCollider2D or PolygonCollider2D, whichever comes first in the search.
		ins.GetComponentInChildren<Collider2D>();
		ins.GetComponentInChildren<EdgeCollider2D>();
		ins.GetComponentInChildren<CapsuleCollider2D>();
		ins.GetComponentInChildren<CompositeCollider2D>();
		ins.GetComponentInChildren<PolygonCollider2D>();
		ins.GetComponentInChildren<AnchoredJoint2D>();
		ins.GetComponentInChildren<SpringJoint2D>();
		ins.GetComponentInChildren<DistanceJoint2D>();
		ins.GetComponentInChildren<FrictionJoint2D>();
		ins.GetComponentInChildren<HingeJoint2D>();
		ins.GetComponentInChildren<RelativeJoint2D>();
		ins.GetComponentInChildren<SliderJoint2D>();
		ins.GetComponentInChildren<TargetJoint2D>();
		ins.GetComponentInChildren<FixedJoint2D>();
		ins.GetComponentInChildren<WheelJoint2D>();
		ins.GetComponentInChildren<PhysicsUpdateBehaviour2D>();
		ins.GetComponentInChildren<ConstantForce2D>();
		ins.GetComponentInChildren<Effector2D>();
		ins.GetComponentInChildren<BuoyancyEffector2D>();
		ins.GetComponentInChildren<PointEffector2D>();
		ins.GetComponentInChildren<SurfaceEffector2D>();
		ins.GetComponentInChildren<WheelCollider>();
		ins.GetComponentInChildren<Cloth>();
		ins.GetComponentInChildren<NavMeshAgent>();
		ins.GetComponentInChildren<NavMeshObstacle>();
		ins.GetComponentInChildren<OffMeshLink>();
		ins.GetComponentInChildren<AudioSource>();
		ins.GetComponentInChildren<AudioLowPassFilter>();
		ins.GetComponentInChildren<AudioHighPassFilter>();
		ins.GetComponentInChildren<AudioReverbFilter>();
		// AudioBehaviour is the base of AudioSource and AudioListener, so it can return either
		// one, depending on which the search reaches first.
		ins.GetComponentInChildren<AudioBehaviour>();
		ins.GetComponentInChildren<AudioListener>();
		ins.GetComponentInChildren<AudioReverbZone>();
		ins.GetComponentInChildren<AudioDistortionFilter>();
		ins.GetComponentInChildren<AudioEchoFilter>();
		ins.GetComponentInChildren<AudioChorusFilter>();
		ins.GetComponentInChildren<Animator>();
		ins.GetComponentInChildren<Animation>();
		ins.GetComponentInChildren<Terrain>();
		ins.GetComponentInChildren<Tree>();
		ins.GetComponentInChildren<GUIText>();
		ins.GetComponentInChildren<TextMesh>();
		// Canvas, CanvasGroup and CanvasRenderer are unrelated types, so each of these three lines
		// runs its own full search and none of them narrows another.
		ins.GetComponentInChildren<Canvas>();
		ins.GetComponentInChildren<CanvasGroup>();
		ins.GetComponentInChildren<CanvasRenderer>();
		ins.GetComponentInChildren<TerrainCollider>();
		ins.GetComponentInChildren<NetworkMatch>();
		ins.GetComponentInChildren<VideoPlayer>();
		ins.GetComponentInChildren<EventSystem>();
		ins.GetComponentInChildren<EventTrigger>();
		// UIBehaviour is the common base of the EventSystem, raycaster, input module and UI
		// control types that follow, so this matches the first of any of them.
		ins.GetComponentInChildren<UIBehaviour>();
		ins.GetComponentInChildren<BaseInput>();
		ins.GetComponentInChildren<BaseInputModule>();
		ins.GetComponentInChildren<PointerInputModule>();
		ins.GetComponentInChildren<StandaloneInputModule>();
		ins.GetComponentInChildren<BaseRaycaster>();
		ins.GetComponentInChildren<Physics2DRaycaster>();
		ins.GetComponentInChildren<PhysicsRaycaster>();
		ins.GetComponentInChildren<Button>();
		ins.GetComponentInChildren<Dropdown>();
		// Graphic sits above MaskableGraphic, which sits above Image, RawImage and Text, so a
		// single Text component can satisfy all four of these lines.
		ins.GetComponentInChildren<Graphic>();
		ins.GetComponentInChildren<GraphicRaycaster>();
		ins.GetComponentInChildren<Image>();
		ins.GetComponentInChildren<InputField>();
		ins.GetComponentInChildren<Mask>();
		ins.GetComponentInChildren<MaskableGraphic>();
		ins.GetComponentInChildren<RawImage>();
		ins.GetComponentInChildren<RectMask2D>();
		ins.GetComponentInChildren<Scrollbar>();
		ins.GetComponentInChildren<ScrollRect>();
		ins.GetComponentInChildren<Selectable>();
		ins.GetComponentInChildren<Slider>();
		ins.GetComponentInChildren<Text>();
		ins.GetComponentInChildren<Toggle>();
		ins.GetComponentInChildren<ToggleGroup>();
		ins.GetComponentInChildren<AspectRatioFitter>();
		ins.GetComponentInChildren<CanvasScaler>();
		ins.GetComponentInChildren<ContentSizeFitter>();
		ins.GetComponentInChildren<GridLayoutGroup>();
		ins.GetComponentInChildren<HorizontalLayoutGroup>();
		// HorizontalOrVerticalLayoutGroup and LayoutGroup are base types of the concrete layout
		// groups around them, so they match either a horizontal or a vertical group.
		ins.GetComponentInChildren<HorizontalOrVerticalLayoutGroup>();
		ins.GetComponentInChildren<LayoutElement>();
		ins.GetComponentInChildren<LayoutGroup>();
		ins.GetComponentInChildren<VerticalLayoutGroup>();
		// BaseMeshEffect is the base of Shadow, Outline and PositionAsUV1, and Outline also
		// derives from Shadow, so an Outline component matches this line, its own line and the
		// Shadow line.
		ins.GetComponentInChildren<BaseMeshEffect>();
		ins.GetComponentInChildren<Outline>();
		ins.GetComponentInChildren<PositionAsUV1>();
		ins.GetComponentInChildren<Shadow>();
		ins.GetComponentInChildren<BuglyInit>();
		ins.GetComponentInChildren<EZCameraShake.CameraShaker>();
		ins.GetComponentInChildren<I2.CoroutineManager>();
		ins.GetComponentInChildren<I2.Loc.CoroutineManager>();
		ins.GetComponentInChildren<I2.Loc.LanguageSource>();
		ins.GetComponentInChildren<I2.Loc.Localize>();
		ins.GetComponentInChildren<I2.Loc.LocalizeDropdown>();
		ins.GetComponentInChildren<I2.Loc.AutoChangeCultureInfo>();
		ins.GetComponentInChildren<I2.Loc.LocalizationParamsManager>();
		ins.GetComponentInChildren<I2.Loc.RegisterGlobalParameters>();
		ins.GetComponentInChildren<I2.Loc.ResourceManager>();
		ins.GetComponentInChildren<I2.Loc.SetLanguage>();
		// From here on the type arguments are the program's own or imported classes. Each lookup
		// behaves the same as the engine types above: first match in search order, result
		// discarded.
		ins.GetComponentInChildren<WeaponController>();
		ins.GetComponentInChildren<_BattleEffectSystem>();
		ins.GetComponentInChildren<_BattlePreload>();
		ins.GetComponentInChildren<__Game__>();
		ins.GetComponentInChildren<_ChangePlayerImg>();
		ins.GetComponentInChildren<_LoginBg>();
		ins.GetComponentInChildren<_LoginLogo>();
		ins.GetComponentInChildren<_OpDirector>();
		ins.GetComponentInChildren<_StartAnimation>();
		ins.GetComponentInChildren<TouchDrag>();
		ins.GetComponentInChildren<_CityTouchMove>();
		ins.GetComponentInChildren<_ModelClickable>();
		ins.GetComponentInChildren<_SubTitle>();
		ins.GetComponentInChildren<CameraToSpaceScroll>();
		ins.GetComponentInChildren<_LightPotRunner>();
		ins.GetComponentInChildren<_PirateAnim>();
		ins.GetComponentInChildren<_TextCountNum>();
		ins.GetComponentInChildren<_TextCountNumber>();
		ins.GetComponentInChildren<_TextCountTime>();
		ins.GetComponentInChildren<SetGridVisible>();
		ins.GetComponentInChildren<ImageShine>();
		ins.GetComponentInChildren<_SBG_broadcast>();
		ins.GetComponentInChildren<_SBG_fleetShip>();
		ins.GetComponentInChildren<_SBG_joinPanel>();
		ins.GetComponentInChildren<_SBG_planetPanel>();
		ins.GetComponentInChildren<_SpaceBattleGuide>();
		ins.GetComponentInChildren<_AreaBoard>();
		ins.GetComponentInChildren<_BaseWarpEffectControl>();
		ins.GetComponentInChildren<_FleetLine>();
		ins.GetComponentInChildren<_GalaxyRotate>();
		ins.GetComponentInChildren<_Galaxy_NameTag>();
		ins.GetComponentInChildren<_SpaceScroll>();
		ins.GetComponentInChildren<_WorldMeteor>();
		ins.GetComponentInChildren<HelloWorld>();
		ins.GetComponentInChildren<Invocation>();
		ins.GetComponentInChildren<DelegateDemo>();
		ins.GetComponentInChildren<Inheritance>();
		ins.GetComponentInChildren<CLRRedirectionDemo>();
		ins.GetComponentInChildren<CoroutineDemo>();
		ins.GetComponentInChildren<MonoBehaviourAdapter.Adaptor>();
		ins.GetComponentInChildren<MonoBehaviourDemo>();
		ins.GetComponentInChildren<ReflectionDemo>();
		ins.GetComponentInChildren<LitJsonDemo>();
		ins.GetComponentInChildren<ValueTypeBindingDemo>();
		ins.GetComponentInChildren<AlwaysLookAtNextPosition>();
		ins.GetComponentInChildren<CameraShakerController>();
		ins.GetComponentInChildren<Delay>();
		ins.GetComponentInChildren<DelayDestroy>();
		ins.GetComponentInChildren<EffectOrderUtil>();
		ins.GetComponentInChildren<EffectTextGradient>();
		ins.GetComponentInChildren<BlurBg>();
		ins.GetComponentInChildren<BlurEffect>();
		ins.GetComponentInChildren<ModelAlpha>();
		ins.GetComponentInChildren<MovingTracker>();
		ins.GetComponentInChildren<Orbit2D>();
		ins.GetComponentInChildren<PrefabLightmapData>();
		ins.GetComponentInChildren<ShipDie>();
		ins.GetComponentInChildren<StarFlickering_world>();
		ins.GetComponentInChildren<TouchRotateModel>();
		ins.GetComponentInChildren<TrailDelayActive>();
		ins.GetComponentInChildren<UIDepth>();
		ins.GetComponentInChildren<_AnimationRandomDelay>();
		ins.GetComponentInChildren<_AnimatorContinueOnEnable>();
		ins.GetComponentInChildren<_BillBoard>();
		ins.GetComponentInChildren<_BillBoard_UpdatePerFrame>();
		ins.GetComponentInChildren<_CameraMove>();
		ins.GetComponentInChildren<_CameraMove_Galaxy>();
		ins.GetComponentInChildren<_ItemVisibleSetting>();
		ins.GetComponentInChildren<_WorldTouchPanel>();
		ins.GetComponentInChildren<AudioManager>();
		ins.GetComponentInChildren<SoundTrigger>();
		ins.GetComponentInChildren<TimeManager>();
		ins.GetComponentInChildren<UpdateManager>();
		ins.GetComponentInChildren<_Scheduler>();
		ins.GetComponentInChildren<FeatureSwitch>();
		ins.GetComponentInChildren<_LoadingProfiler>();
		ins.GetComponentInChildren<_SwitchServerList>();
		ins.GetComponentInChildren<QuickLocalize>();
		ins.GetComponentInChildren<_JDHttp>();
		ins.GetComponentInChildren<_JDSocketManager>();
		ins.GetComponentInChildren<_NetworkLoading>();
		ins.GetComponentInChildren<_TouchBlockLayer>();
		ins.GetComponentInChildren<ReassignShader>();
		ins.GetComponentInChildren<_AssetsManager>();
		ins.GetComponentInChildren<LocalAccount>();
		ins.GetComponentInChildren<SDKCallback>();
		ins.GetComponentInChildren<CameraAdapt>();
		ins.GetComponentInChildren<ContinuousSlider>();
		ins.GetComponentInChildren<EmptyButton>();
		ins.GetComponentInChildren<InputFieldLimit>();
		ins.GetComponentInChildren<JDCanvasScaler>();
		ins.GetComponentInChildren<ObjectGroup>();
		ins.GetComponentInChildren<Text4Coord>();
		ins.GetComponentInChildren<TextUnderLine>();
		ins.GetComponentInChildren<UIPolygon>();
		ins.GetComponentInChildren<VerticalAdaptElement>();
		ins.GetComponentInChildren<CameraRotateRound>();
		ins.GetComponentInChildren<_AlertError>();
		ins.GetComponentInChildren<_AlertLoading>();
		ins.GetComponentInChildren<_AlertOk>();
		ins.GetComponentInChildren<_AlertYesNo>();
		ins.GetComponentInChildren<_FpsCounter>();
		ins.GetComponentInChildren<_Hint>();
		ins.GetComponentInChildren<_HintOld>();
		ins.GetComponentInChildren<Downloader>();
		ins.GetComponentInChildren<TestTemplate>();
		// Transform implements the non-generic IEnumerable over its children, so when ins is
		// active this lookup returns ins's own transform straight away, like the Transform line
		// above.
		ins.GetComponentInChildren<IEnumerable>();
		// From here on the type arguments are interfaces, so a component matches when its runtime
		// type implements the interface, whatever class it belongs to.
		ins.GetComponentInChildren<ICanvasRaycastFilter>();
		ins.GetComponentInChildren<IPointerEnterHandler>();
		// IEventSystemHandler is the base interface of all the pointer, drag, select and submit
		// handler interfaces around it, so it matches any component implementing any one of them.
		ins.GetComponentInChildren<IEventSystemHandler>();
		ins.GetComponentInChildren<IPointerExitHandler>();
		ins.GetComponentInChildren<IPointerDownHandler>();
		ins.GetComponentInChildren<IPointerUpHandler>();
		ins.GetComponentInChildren<IPointerClickHandler>();
		ins.GetComponentInChildren<IInitializePotentialDragHandler>();
		ins.GetComponentInChildren<IBeginDragHandler>();
		ins.GetComponentInChildren<IDragHandler>();
		ins.GetComponentInChildren<IEndDragHandler>();
		ins.GetComponentInChildren<IDropHandler>();
		ins.GetComponentInChildren<IScrollHandler>();
		ins.GetComponentInChildren<IUpdateSelectedHandler>();
		ins.GetComponentInChildren<ISelectHandler>();
		ins.GetComponentInChildren<IDeselectHandler>();
		ins.GetComponentInChildren<IMoveHandler>();
		ins.GetComponentInChildren<ISubmitHandler>();
		ins.GetComponentInChildren<ICancelHandler>();
		// ICanvasElement, ILayoutElement, IClippable and IMaskable are implemented by built-in UI
		// components such as Graphic or the layout classes, so these lines can return the same
		// objects as the Graphic and LayoutGroup lines above.
		ins.GetComponentInChildren<ICanvasElement>();
		// ISerializationCallbackReceiver matches any component that implements the serialization
		// callbacks, engine or script, whichever is reached first in the search.
		ins.GetComponentInChildren<ISerializationCallbackReceiver>();
		ins.GetComponentInChildren<ILayoutElement>();
		ins.GetComponentInChildren<IClippable>();
		ins.GetComponentInChildren<IMaskable>();
		ins.GetComponentInChildren<IMaterialModifier>();
		ins.GetComponentInChildren<IClipper>();
		ins.GetComponentInChildren<ILayoutGroup>();
		// ILayoutController is the base of ILayoutGroup and ILayoutSelfController, so it matches
		// both layout groups and self-sizing fitters such as ContentSizeFitter.
		ins.GetComponentInChildren<ILayoutController>();
		ins.GetComponentInChildren<ILayoutSelfController>();
		ins.GetComponentInChildren<ILayoutIgnorer>();
		ins.GetComponentInChildren<IMeshModifier>();
		ins.GetComponentInChildren<I2.Loc.ILocalizationParamsManager>();
		ins.GetComponentInChildren<_PlanetEffect>();
        // The last lookup in the list. After it the method returns without using any result or
        // changing ins, so appending a new lookup here has no effect on the earlier ones.
        ins.GetComponentInChildren<ILRuntime.Runtime.Enviorment.CrossBindingAdaptorType>();
	}
}
