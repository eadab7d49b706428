/*
 * Attaches a long fixed list of component types to one GameObject, calling the generic
 * AddComponent once per type. The method has no branches, no loop and no return value, and it
 * discards every added component. Because each type appears as a compile-time type argument, the
 * method also ties every listed engine, UI, third-party and project component into compilation:
 * renaming, moving or deleting any of them stops this file from building until the matching line
 * is changed.
 */
using UnityEngine;

internal partial class CLR_StaticRef {

	/// <summary>
	/// Every call runs on the same ins, from top to bottom. There is no try or null check, so a
	/// null ins throws at the first call, and any exception stops the rest of the list. Each
	/// AddComponent sees the components that earlier lines already attached.
	/// </summary>
	public static void Method_GameObject_AddComponent (GameObject ins)
	{
		// Engine types imported by the single using directive can be written by their simple
		// names. They start the list, beginning with the rendering, camera and lighting
		// components.
		ins.AddComponent<Behaviour>();
		ins.AddComponent<BillboardRenderer>();
		ins.AddComponent<Camera>();
		ins.AddComponent<FlareLayer>();
		ins.AddComponent<OcclusionArea>();
		ins.AddComponent<OcclusionPortal>();
		ins.AddComponent<MeshFilter>();
		ins.AddComponent<SkinnedMeshRenderer>();
		ins.AddComponent<LensFlare>();
		ins.AddComponent<Renderer>();
		ins.AddComponent<Projector>();
		ins.AddComponent<Skybox>();
		ins.AddComponent<TrailRenderer>();
		ins.AddComponent<LineRenderer>();
		ins.AddComponent<MeshRenderer>();
		ins.AddComponent<GUIElement>();
		ins.AddComponent<GUITexture>();
		ins.AddComponent<GUILayer>();
		ins.AddComponent<Light>();
		ins.AddComponent<LightProbeGroup>();
		ins.AddComponent<LightProbeProxyVolume>();
		ins.AddComponent<LODGroup>();
		ins.AddComponent<MonoBehaviour>();
		ins.AddComponent<NetworkView>();
		ins.AddComponent<ReflectionProbe>();
		ins.AddComponent<SpriteRenderer>();
		ins.AddComponent<WindZone>();
		ins.AddComponent<Transform>();
		ins.AddComponent<RectTransform>();
		// Types in child namespaces of UnityEngine, such as Rendering here, are not brought in by
		// the using directive, so the full namespace must stay on them. Dropping the qualifier
		// would be a compile error, not a silent change.
		ins.AddComponent<UnityEngine.Rendering.SortingGroup>();
		ins.AddComponent<ParticleSystem>();
		ins.AddComponent<ParticleSystemRenderer>();
		// Three-dimensional physics bodies, joints and colliders follow. All of them, like every
		// other type argument here, have to meet the Component constraint on AddComponent<T>.
		ins.AddComponent<Rigidbody>();
		ins.AddComponent<Joint>();
		ins.AddComponent<HingeJoint>();
		ins.AddComponent<SpringJoint>();
		ins.AddComponent<FixedJoint>();
		ins.AddComponent<CharacterJoint>();
		ins.AddComponent<ConfigurableJoint>();
		ins.AddComponent<ConstantForce>();
		ins.AddComponent<Collider>();
		ins.AddComponent<BoxCollider>();
		ins.AddComponent<SphereCollider>();
		ins.AddComponent<MeshCollider>();
		ins.AddComponent<CapsuleCollider>();
		ins.AddComponent<CharacterController>();
		// The two-dimensional physics group mixes base types such as Joint2D, Collider2D and
		// Effector2D with their concrete subclasses. Each is still a separate call with its own
		// type argument.
		ins.AddComponent<CircleCollider2D>();
		ins.AddComponent<BoxCollider2D>();
		ins.AddComponent<Joint2D>();
		ins.AddComponent<AreaEffector2D>();
		ins.AddComponent<PlatformEffector2D>();
		ins.AddComponent<Rigidbody2D>();
		ins.AddComponent<Collider2D>();
		ins.AddComponent<EdgeCollider2D>();
		ins.AddComponent<CapsuleCollider2D>();
		ins.AddComponent<CompositeCollider2D>();
		ins.AddComponent<PolygonCollider2D>();
		ins.AddComponent<AnchoredJoint2D>();
		ins.AddComponent<SpringJoint2D>();
		ins.AddComponent<DistanceJoint2D>();
		ins.AddComponent<FrictionJoint2D>();
		ins.AddComponent<HingeJoint2D>();
		ins.AddComponent<RelativeJoint2D>();
		ins.AddComponent<SliderJoint2D>();
		ins.AddComponent<TargetJoint2D>();
		ins.AddComponent<FixedJoint2D>();
		ins.AddComponent<WheelJoint2D>();
		ins.AddComponent<PhysicsUpdateBehaviour2D>();
		ins.AddComponent<ConstantForce2D>();
		ins.AddComponent<Effector2D>();
		ins.AddComponent<BuoyancyEffector2D>();
		ins.AddComponent<PointEffector2D>();
		ins.AddComponent<SurfaceEffector2D>();
		ins.AddComponent<WheelCollider>();
		ins.AddComponent<Cloth>();
		// Navigation types keep their UnityEngine.AI qualifier for the same reason as the
		// Rendering entry above.
		ins.AddComponent<UnityEngine.AI.NavMeshAgent>();
		ins.AddComponent<UnityEngine.AI.NavMeshObstacle>();
		ins.AddComponent<UnityEngine.AI.OffMeshLink>();
		// Audio sources, filters, listeners and zones come next, then animation, terrain, text and
		// canvas components.
		ins.AddComponent<AudioSource>();
		ins.AddComponent<AudioLowPassFilter>();
		ins.AddComponent<AudioHighPassFilter>();
		ins.AddComponent<AudioReverbFilter>();
		ins.AddComponent<AudioBehaviour>();
		ins.AddComponent<AudioListener>();
		ins.AddComponent<AudioReverbZone>();
		ins.AddComponent<AudioDistortionFilter>();
		ins.AddComponent<AudioEchoFilter>();
		ins.AddComponent<AudioChorusFilter>();
		ins.AddComponent<Animator>();
		ins.AddComponent<Animation>();
		ins.AddComponent<Terrain>();
		ins.AddComponent<Tree>();
		ins.AddComponent<GUIText>();
		ins.AddComponent<TextMesh>();
		ins.AddComponent<Canvas>();
		ins.AddComponent<CanvasGroup>();
		ins.AddComponent<CanvasRenderer>();
		ins.AddComponent<TerrainCollider>();
		// The Networking.Match, Video and EventSystems entries are each fully qualified, because
		// none of those namespaces is imported.
		ins.AddComponent<UnityEngine.Networking.Match.NetworkMatch>();
		ins.AddComponent<UnityEngine.Video.VideoPlayer>();
		ins.AddComponent<UnityEngine.EventSystems.EventSystem>();
		ins.AddComponent<UnityEngine.EventSystems.EventTrigger>();
		ins.AddComponent<UnityEngine.EventSystems.UIBehaviour>();
		ins.AddComponent<UnityEngine.EventSystems.BaseInput>();
		ins.AddComponent<UnityEngine.EventSystems.BaseInputModule>();
		ins.AddComponent<UnityEngine.EventSystems.PointerInputModule>();
		ins.AddComponent<UnityEngine.EventSystems.StandaloneInputModule>();
		ins.AddComponent<UnityEngine.EventSystems.BaseRaycaster>();
		ins.AddComponent<UnityEngine.EventSystems.Physics2DRaycaster>();
		ins.AddComponent<UnityEngine.EventSystems.PhysicsRaycaster>();
		// The UnityEngine.UI group lists controls, graphics, layout groups and mesh effects,
		// including abstract bases such as Graphic, Selectable and LayoutGroup next to their
		// concrete subclasses.
		ins.AddComponent<UnityEngine.UI.Button>();
		ins.AddComponent<UnityEngine.UI.Dropdown>();
		ins.AddComponent<UnityEngine.UI.Graphic>();
		ins.AddComponent<UnityEngine.UI.GraphicRaycaster>();
		ins.AddComponent<UnityEngine.UI.Image>();
		ins.AddComponent<UnityEngine.UI.InputField>();
		ins.AddComponent<UnityEngine.UI.Mask>();
		ins.AddComponent<UnityEngine.UI.MaskableGraphic>();
		ins.AddComponent<UnityEngine.UI.RawImage>();
		ins.AddComponent<UnityEngine.UI.RectMask2D>();
		ins.AddComponent<UnityEngine.UI.Scrollbar>();
		ins.AddComponent<UnityEngine.UI.ScrollRect>();
		ins.AddComponent<UnityEngine.UI.Selectable>();
		ins.AddComponent<UnityEngine.UI.Slider>();
		ins.AddComponent<UnityEngine.UI.Text>();
		ins.AddComponent<UnityEngine.UI.Toggle>();
		ins.AddComponent<UnityEngine.UI.ToggleGroup>();
		ins.AddComponent<UnityEngine.UI.AspectRatioFitter>();
		ins.AddComponent<UnityEngine.UI.CanvasScaler>();
		ins.AddComponent<UnityEngine.UI.ContentSizeFitter>();
		ins.AddComponent<UnityEngine.UI.GridLayoutGroup>();
		ins.AddComponent<UnityEngine.UI.HorizontalLayoutGroup>();
		ins.AddComponent<UnityEngine.UI.HorizontalOrVerticalLayoutGroup>();
		ins.AddComponent<UnityEngine.UI.LayoutElement>();
		ins.AddComponent<UnityEngine.UI.LayoutGroup>();
		ins.AddComponent<UnityEngine.UI.VerticalLayoutGroup>();
		ins.AddComponent<UnityEngine.UI.BaseMeshEffect>();
		ins.AddComponent<UnityEngine.UI.Outline>();
		ins.AddComponent<UnityEngine.UI.PositionAsUV1>();
		ins.AddComponent<UnityEngine.UI.Shadow>();
		// From here on the list holds types that are not UnityEngine types, unqualified ones from
		// the global namespace and dotted ones from their own namespaces. Each must still derive
		// from Component for this line and the ones below to compile.
		ins.AddComponent<BuglyInit>();
		ins.AddComponent<EZCameraShake.CameraShaker>();
		ins.AddComponent<I2.CoroutineManager>();
		// I2.CoroutineManager and I2.Loc.CoroutineManager are two distinct types that share a
		// simple name. Both keep their full qualifiers so the compiler can tell them apart, even
		// if a using directive is added to this file.
		ins.AddComponent<I2.Loc.CoroutineManager>();
		ins.AddComponent<I2.Loc.LanguageSource>();
		ins.AddComponent<I2.Loc.Localize>();
		ins.AddComponent<I2.Loc.LocalizeDropdown>();
		ins.AddComponent<I2.Loc.AutoChangeCultureInfo>();
		ins.AddComponent<I2.Loc.LocalizationParamsManager>();
		ins.AddComponent<I2.Loc.RegisterGlobalParameters>();
		ins.AddComponent<I2.Loc.ResourceManager>();
		ins.AddComponent<I2.Loc.SetLanguage>();
		// The unqualified names that follow live in the global namespace. Adding a using directive
		// for a namespace that declares a type with one of these same names would make that line
		// ambiguous.
		ins.AddComponent<WeaponController>();
		ins.AddComponent<_BattleEffectSystem>();
		ins.AddComponent<_BattlePreload>();
		ins.AddComponent<__Game__>();
		ins.AddComponent<_ChangePlayerImg>();
		ins.AddComponent<_LoginBg>();
		ins.AddComponent<_LoginLogo>();
		ins.AddComponent<_OpDirector>();
		ins.AddComponent<_StartAnimation>();
		ins.AddComponent<TouchDrag>();
		ins.AddComponent<_CityTouchMove>();
		ins.AddComponent<_ModelClickable>();
		ins.AddComponent<_SubTitle>();
		ins.AddComponent<CameraToSpaceScroll>();
		ins.AddComponent<_LightPotRunner>();
		ins.AddComponent<_PirateAnim>();
		ins.AddComponent<_TextCountNum>();
		ins.AddComponent<_TextCountNumber>();
		ins.AddComponent<_TextCountTime>();
		ins.AddComponent<SetGridVisible>();
		ins.AddComponent<ImageShine>();
		ins.AddComponent<_SBG_broadcast>();
		ins.AddComponent<_SBG_fleetShip>();
		ins.AddComponent<_SBG_joinPanel>();
		ins.AddComponent<_SBG_planetPanel>();
		ins.AddComponent<_SpaceBattleGuide>();
		ins.AddComponent<_AreaBoard>();
		ins.AddComponent<_BaseWarpEffectControl>();
		ins.AddComponent<_FleetLine>();
		ins.AddComponent<_GalaxyRotate>();
		ins.AddComponent<_Galaxy_NameTag>();
		ins.AddComponent<_SpaceScroll>();
		ins.AddComponent<_WorldMeteor>();
		ins.AddComponent<HelloWorld>();
		ins.AddComponent<Invocation>();
		ins.AddComponent<DelegateDemo>();
		ins.AddComponent<Inheritance>();
		ins.AddComponent<CLRRedirectionDemo>();
		ins.AddComponent<CoroutineDemo>();
		// MonoBehaviourAdapter.Adaptor is written with a dotted name, which resolves either as a
		// namespace member or as a nested type. It has to stay spelled this way unless a using
		// directive or alias is added.
		ins.AddComponent<MonoBehaviourAdapter.Adaptor>();
		ins.AddComponent<MonoBehaviourDemo>();
		ins.AddComponent<ReflectionDemo>();
		ins.AddComponent<LitJsonDemo>();
		ins.AddComponent<ValueTypeBindingDemo>();
		ins.AddComponent<AlwaysLookAtNextPosition>();
		ins.AddComponent<CameraShakerController>();
		ins.AddComponent<Delay>();
		ins.AddComponent<DelayDestroy>();
		ins.AddComponent<EffectOrderUtil>();
		ins.AddComponent<EffectTextGradient>();
		ins.AddComponent<BlurBg>();
		ins.AddComponent<BlurEffect>();
		ins.AddComponent<ModelAlpha>();
		ins.AddComponent<MovingTracker>();
		ins.AddComponent<Orbit2D>();
		ins.AddComponent<PrefabLightmapData>();
		ins.AddComponent<ShipDie>();
		ins.AddComponent<StarFlickering_world>();
		ins.AddComponent<TouchRotateModel>();
		ins.AddComponent<TrailDelayActive>();
		ins.AddComponent<UIDepth>();
		ins.AddComponent<_AnimationRandomDelay>();
		ins.AddComponent<_AnimatorContinueOnEnable>();
		ins.AddComponent<_BillBoard>();
		ins.AddComponent<_BillBoard_UpdatePerFrame>();
		ins.AddComponent<_CameraMove>();
		ins.AddComponent<_CameraMove_Galaxy>();
		ins.AddComponent<_ItemVisibleSetting>();
		ins.AddComponent<_WorldTouchPanel>();
		// Audio, time, update and scheduling types are grouped here. Adding them is no different
		// from adding any other entry, since each line only creates the component and keeps no
		// reference to it.
		ins.AddComponent<AudioManager>();
		ins.AddComponent<SoundTrigger>();
		ins.AddComponent<TimeManager>();
		ins.AddComponent<UpdateManager>();
		ins.AddComponent<_Scheduler>();
		ins.AddComponent<FeatureSwitch>();
		ins.AddComponent<_LoadingProfiler>();
		ins.AddComponent<_SwitchServerList>();
		ins.AddComponent<QuickLocalize>();
		ins.AddComponent<_JDHttp>();
		ins.AddComponent<_JDSocketManager>();
		ins.AddComponent<_NetworkLoading>();
		ins.AddComponent<_TouchBlockLayer>();
		ins.AddComponent<ReassignShader>();
		ins.AddComponent<_AssetsManager>();
		ins.AddComponent<LocalAccount>();
		ins.AddComponent<SDKCallback>();
		ins.AddComponent<CameraAdapt>();
		ins.AddComponent<ContinuousSlider>();
		// Although this entry sits among the project types, it is looked up in the UnityEngine.UI
		// namespace, so it must be declared there. Moving it to another namespace requires editing
		// this qualifier.
		ins.AddComponent<UnityEngine.UI.EmptyButton>();
		ins.AddComponent<InputFieldLimit>();
		ins.AddComponent<JDCanvasScaler>();
		ins.AddComponent<ObjectGroup>();
		ins.AddComponent<Text4Coord>();
		ins.AddComponent<TextUnderLine>();
		ins.AddComponent<UIPolygon>();
		ins.AddComponent<VerticalAdaptElement>();
		ins.AddComponent<CameraRotateRound>();
		ins.AddComponent<_AlertError>();
		ins.AddComponent<_AlertLoading>();
		ins.AddComponent<_AlertOk>();
		ins.AddComponent<_AlertYesNo>();
		ins.AddComponent<_FpsCounter>();
		ins.AddComponent<_Hint>();
		ins.AddComponent<_HintOld>();
		ins.AddComponent<Downloader>();
		// This is the last call in the list. A new component type is included by adding one more
		// AddComponent line with that type. Where it goes matters only at run time, because a
		// component added earlier is already on ins when later calls run.
		ins.AddComponent<TestTemplate>();
	}
}
