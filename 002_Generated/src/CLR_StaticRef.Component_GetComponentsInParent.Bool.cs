internal partial class CLR_StaticRef {
    /// <summary>
    /// Calls GetComponentsInParent with includeInactive set to false once per listed type argument,
    /// from base engine types down to the project's own scripts and a run of interfaces. No result
    /// is stored or returned, so the method changes no state of its own. The calls run strictly top
    /// to bottom, and each one starts again from ins's GameObject and climbs its parent chain. If
    /// ins is a null reference, the first call throws a NullReferenceException and none of the
    /// later calls run.
    /// </summary>
    public static void Method_Component_GetComponentsInParent(UnityEngine.Component ins, bool arg_0) {
        // Behaviour is a base of Camera, Light, MonoBehaviour and many of the engine types listed
        // below. A single component therefore shows up in this result and again in the call for
        // its exact type. For example, a Camera is found here and also by the call two lines down.
        ins.GetComponentsInParent<UnityEngine.Behaviour>(false);
        ins.GetComponentsInParent<UnityEngine.BillboardRenderer>(false);
        // The false argument asks Unity to leave out components on inactive GameObjects. Passing
        // true instead would widen every result in this method to inactive parts of the hierarchy
        // as well.
        ins.GetComponentsInParent<UnityEngine.Camera>(false);
        ins.GetComponentsInParent<UnityEngine.FlareLayer>(false);
        ins.GetComponentsInParent<UnityEngine.OcclusionArea>(false);
        ins.GetComponentsInParent<UnityEngine.OcclusionPortal>(false);
        ins.GetComponentsInParent<UnityEngine.MeshFilter>(false);
        ins.GetComponentsInParent<UnityEngine.SkinnedMeshRenderer>(false);
        ins.GetComponentsInParent<UnityEngine.LensFlare>(false);
        // Renderer is the base of MeshRenderer, SkinnedMeshRenderer, LineRenderer, TrailRenderer,
        // SpriteRenderer, BillboardRenderer and ParticleSystemRenderer. This one call can
        // therefore return everything that several later calls find one type at a time.
        ins.GetComponentsInParent<UnityEngine.Renderer>(false);
        ins.GetComponentsInParent<UnityEngine.Projector>(false);
        ins.GetComponentsInParent<UnityEngine.Skybox>(false);
        ins.GetComponentsInParent<UnityEngine.TrailRenderer>(false);
        ins.GetComponentsInParent<UnityEngine.LineRenderer>(false);
        ins.GetComponentsInParent<UnityEngine.MeshRenderer>(false);
        ins.GetComponentsInParent<UnityEngine.GUIElement>(false);
        ins.GetComponentsInParent<UnityEngine.GUITexture>(false);
        ins.GetComponentsInParent<UnityEngine.GUILayer>(false);
        ins.GetComponentsInParent<UnityEngine.Light>(false);
        ins.GetComponentsInParent<UnityEngine.LightProbeGroup>(false);
        ins.GetComponentsInParent<UnityEngine.LightProbeProxyVolume>(false);
        ins.GetComponentsInParent<UnityEngine.LODGroup>(false);
        // MonoBehaviour matches every script component in the hierarchy, including all
        // UnityEngine.UI components listed further down.
        ins.GetComponentsInParent<UnityEngine.MonoBehaviour>(false);
        ins.GetComponentsInParent<UnityEngine.NetworkView>(false);
        ins.GetComponentsInParent<UnityEngine.ReflectionProbe>(false);
        ins.GetComponentsInParent<UnityEngine.SpriteRenderer>(false);
        ins.GetComponentsInParent<UnityEngine.WindZone>(false);
        // Every GameObject has exactly one Transform, so this result holds one entry per matching
        // level of the hierarchy. For example, if ins sits two levels below a root and all three
        // objects are active, this call finds three Transforms: its own, its parent's and the
        // root's.
        ins.GetComponentsInParent<UnityEngine.Transform>(false);
        // RectTransform derives from Transform. Objects that use a RectTransform are therefore
        // also counted in the previous call's result, while this call finds only those levels.
        ins.GetComponentsInParent<UnityEngine.RectTransform>(false);
        ins.GetComponentsInParent<UnityEngine.Rendering.SortingGroup>(false);
        ins.GetComponentsInParent<UnityEngine.ParticleSystem>(false);
        ins.GetComponentsInParent<UnityEngine.ParticleSystemRenderer>(false);
        // Rigidbody, the joints and the colliders that follow are the 3D physics types. The 2D
        // types further down are separate classes and never match these calls.
        ins.GetComponentsInParent<UnityEngine.Rigidbody>(false);
        // Joint is the shared base of HingeJoint, SpringJoint, FixedJoint, CharacterJoint and
        // ConfigurableJoint. This call alone covers what the next five calls find separately.
        ins.GetComponentsInParent<UnityEngine.Joint>(false);
        ins.GetComponentsInParent<UnityEngine.HingeJoint>(false);
        ins.GetComponentsInParent<UnityEngine.SpringJoint>(false);
        ins.GetComponentsInParent<UnityEngine.FixedJoint>(false);
        ins.GetComponentsInParent<UnityEngine.CharacterJoint>(false);
        ins.GetComponentsInParent<UnityEngine.ConfigurableJoint>(false);
        ins.GetComponentsInParent<UnityEngine.ConstantForce>(false);
        // Collider covers BoxCollider, SphereCollider, MeshCollider, CapsuleCollider,
        // CharacterController, WheelCollider and TerrainCollider. Each of those also has its own
        // call elsewhere in this method.
        ins.GetComponentsInParent<UnityEngine.Collider>(false);
        ins.GetComponentsInParent<UnityEngine.BoxCollider>(false);
        ins.GetComponentsInParent<UnityEngine.SphereCollider>(false);
        ins.GetComponentsInParent<UnityEngine.MeshCollider>(false);
        ins.GetComponentsInParent<UnityEngine.CapsuleCollider>(false);
        ins.GetComponentsInParent<UnityEngine.CharacterController>(false);
        ins.GetComponentsInParent<UnityEngine.CircleCollider2D>(false);
        ins.GetComponentsInParent<UnityEngine.BoxCollider2D>(false);
        // Joint2D is the base of every 2D joint listed below. AnchoredJoint2D sits between it and
        // SpringJoint2D, DistanceJoint2D, FrictionJoint2D, HingeJoint2D, SliderJoint2D,
        // TargetJoint2D, FixedJoint2D and WheelJoint2D. RelativeJoint2D derives from Joint2D
        // directly.
        ins.GetComponentsInParent<UnityEngine.Joint2D>(false);
        ins.GetComponentsInParent<UnityEngine.AreaEffector2D>(false);
        ins.GetComponentsInParent<UnityEngine.PlatformEffector2D>(false);
        ins.GetComponentsInParent<UnityEngine.Rigidbody2D>(false);
        // Collider2D matches Box, Circle, Edge, Capsule, Polygon and Composite 2D colliders alike.
        ins.GetComponentsInParent<UnityEngine.Collider2D>(false);
        ins.GetComponentsInParent<UnityEngine.EdgeCollider2D>(false);
        ins.GetComponentsInParent<UnityEngine.CapsuleCollider2D>(false);
        ins.GetComponentsInParent<UnityEngine.CompositeCollider2D>(false);
        ins.GetComponentsInParent<UnityEngine.PolygonCollider2D>(false);
        ins.GetComponentsInParent<UnityEngine.AnchoredJoint2D>(false);
        ins.GetComponentsInParent<UnityEngine.SpringJoint2D>(false);
        ins.GetComponentsInParent<UnityEngine.DistanceJoint2D>(false);
        ins.GetComponentsInParent<UnityEngine.FrictionJoint2D>(false);
        ins.GetComponentsInParent<UnityEngine.HingeJoint2D>(false);
        ins.GetComponentsInParent<UnityEngine.RelativeJoint2D>(false);
        ins.GetComponentsInParent<UnityEngine.SliderJoint2D>(false);
        ins.GetComponentsInParent<UnityEngine.TargetJoint2D>(false);
        ins.GetComponentsInParent<UnityEngine.FixedJoint2D>(false);
        ins.GetComponentsInParent<UnityEngine.WheelJoint2D>(false);
        // PhysicsUpdateBehaviour2D is the base of ConstantForce2D, so a ConstantForce2D is found
        // here and again on the next line.
        ins.GetComponentsInParent<UnityEngine.PhysicsUpdateBehaviour2D>(false);
        ins.GetComponentsInParent<UnityEngine.ConstantForce2D>(false);
        // Effector2D is the base of the Area, Platform, Buoyancy, Point and Surface effectors.
        // Those appear both above and below this line.
        ins.GetComponentsInParent<UnityEngine.Effector2D>(false);
        ins.GetComponentsInParent<UnityEngine.BuoyancyEffector2D>(false);
        ins.GetComponentsInParent<UnityEngine.PointEffector2D>(false);
        ins.GetComponentsInParent<UnityEngine.SurfaceEffector2D>(false);
        ins.GetComponentsInParent<UnityEngine.WheelCollider>(false);
        ins.GetComponentsInParent<UnityEngine.Cloth>(false);
        ins.GetComponentsInParent<UnityEngine.AI.NavMeshAgent>(false);
        ins.GetComponentsInParent<UnityEngine.AI.NavMeshObstacle>(false);
        ins.GetComponentsInParent<UnityEngine.AI.OffMeshLink>(false);
        ins.GetComponentsInParent<UnityEngine.AudioSource>(false);
        ins.GetComponentsInParent<UnityEngine.AudioLowPassFilter>(false);
        ins.GetComponentsInParent<UnityEngine.AudioHighPassFilter>(false);
        ins.GetComponentsInParent<UnityEngine.AudioReverbFilter>(false);
        // AudioBehaviour is a base of AudioSource, so an AudioSource found earlier is found again
        // here.
        ins.GetComponentsInParent<UnityEngine.AudioBehaviour>(false);
        ins.GetComponentsInParent<UnityEngine.AudioListener>(false);
        ins.GetComponentsInParent<UnityEngine.AudioReverbZone>(false);
        ins.GetComponentsInParent<UnityEngine.AudioDistortionFilter>(false);
        ins.GetComponentsInParent<UnityEngine.AudioEchoFilter>(false);
        ins.GetComponentsInParent<UnityEngine.AudioChorusFilter>(false);
        // Animator and Animation are unrelated component types, so an object carrying one is not
        // returned by the other's call.
        ins.GetComponentsInParent<UnityEngine.Animator>(false);
        ins.GetComponentsInParent<UnityEngine.Animation>(false);
        ins.GetComponentsInParent<UnityEngine.Terrain>(false);
        ins.GetComponentsInParent<UnityEngine.Tree>(false);
        ins.GetComponentsInParent<UnityEngine.GUIText>(false);
        ins.GetComponentsInParent<UnityEngine.TextMesh>(false);
        // Canvas, CanvasGroup and CanvasRenderer are separate components. A UI object usually
        // carries a CanvasRenderer while its ancestor carries the Canvas, and both are reached
        // because the search climbs upward.
        ins.GetComponentsInParent<UnityEngine.Canvas>(false);
        ins.GetComponentsInParent<UnityEngine.CanvasGroup>(false);
        ins.GetComponentsInParent<UnityEngine.CanvasRenderer>(false);
        ins.GetComponentsInParent<UnityEngine.TerrainCollider>(false);
        ins.GetComponentsInParent<UnityEngine.Networking.Match.NetworkMatch>(false);
        ins.GetComponentsInParent<UnityEngine.Video.VideoPlayer>(false);
        ins.GetComponentsInParent<UnityEngine.EventSystems.EventSystem>(false);
        ins.GetComponentsInParent<UnityEngine.EventSystems.EventTrigger>(false);
        // UIBehaviour is the base of the event-system and UnityEngine.UI components listed around
        // here. EventSystem, BaseInputModule, BaseRaycaster, Graphic, Selectable and the layout
        // types all match this call.
        ins.GetComponentsInParent<UnityEngine.EventSystems.UIBehaviour>(false);
        ins.GetComponentsInParent<UnityEngine.EventSystems.BaseInput>(false);
        // BaseInputModule is the base of PointerInputModule, and PointerInputModule is the base of
        // StandaloneInputModule. A StandaloneInputModule therefore appears in all three of these
        // results.
        ins.GetComponentsInParent<UnityEngine.EventSystems.BaseInputModule>(false);
        ins.GetComponentsInParent<UnityEngine.EventSystems.PointerInputModule>(false);
        ins.GetComponentsInParent<UnityEngine.EventSystems.StandaloneInputModule>(false);
        // BaseRaycaster covers PhysicsRaycaster, Physics2DRaycaster, which derives from
        // PhysicsRaycaster, and the GraphicRaycaster called further down.
        ins.GetComponentsInParent<UnityEngine.EventSystems.BaseRaycaster>(false);
        ins.GetComponentsInParent<UnityEngine.EventSystems.Physics2DRaycaster>(false);
        ins.GetComponentsInParent<UnityEngine.EventSystems.PhysicsRaycaster>(false);
        ins.GetComponentsInParent<UnityEngine.UI.Button>(false);
        ins.GetComponentsInParent<UnityEngine.UI.Dropdown>(false);
        // Graphic is the base of MaskableGraphic, and MaskableGraphic is the base of Image,
        // RawImage and Text. One Text component is thus found by the Graphic, MaskableGraphic and
        // Text calls.
        ins.GetComponentsInParent<UnityEngine.UI.Graphic>(false);
        ins.GetComponentsInParent<UnityEngine.UI.GraphicRaycaster>(false);
        ins.GetComponentsInParent<UnityEngine.UI.Image>(false);
        ins.GetComponentsInParent<UnityEngine.UI.InputField>(false);
        ins.GetComponentsInParent<UnityEngine.UI.Mask>(false);
        ins.GetComponentsInParent<UnityEngine.UI.MaskableGraphic>(false);
        ins.GetComponentsInParent<UnityEngine.UI.RawImage>(false);
        ins.GetComponentsInParent<UnityEngine.UI.RectMask2D>(false);
        ins.GetComponentsInParent<UnityEngine.UI.Scrollbar>(false);
        ins.GetComponentsInParent<UnityEngine.UI.ScrollRect>(false);
        // Selectable is the base of Button, Dropdown, InputField, Scrollbar, Slider and Toggle.
        // For example, a Button on a child of a Canvas object is found both here and on the Button
        // call above.
        ins.GetComponentsInParent<UnityEngine.UI.Selectable>(false);
        ins.GetComponentsInParent<UnityEngine.UI.Slider>(false);
        ins.GetComponentsInParent<UnityEngine.UI.Text>(false);
        ins.GetComponentsInParent<UnityEngine.UI.Toggle>(false);
        ins.GetComponentsInParent<UnityEngine.UI.ToggleGroup>(false);
        ins.GetComponentsInParent<UnityEngine.UI.AspectRatioFitter>(false);
        ins.GetComponentsInParent<UnityEngine.UI.CanvasScaler>(false);
        ins.GetComponentsInParent<UnityEngine.UI.ContentSizeFitter>(false);
        ins.GetComponentsInParent<UnityEngine.UI.GridLayoutGroup>(false);
        ins.GetComponentsInParent<UnityEngine.UI.HorizontalLayoutGroup>(false);
        // HorizontalOrVerticalLayoutGroup derives from LayoutGroup and is the base of both
        // Horizontal and VerticalLayoutGroup. GridLayoutGroup derives from LayoutGroup directly.
        ins.GetComponentsInParent<UnityEngine.UI.HorizontalOrVerticalLayoutGroup>(false);
        ins.GetComponentsInParent<UnityEngine.UI.LayoutElement>(false);
        ins.GetComponentsInParent<UnityEngine.UI.LayoutGroup>(false);
        ins.GetComponentsInParent<UnityEngine.UI.VerticalLayoutGroup>(false);
        // BaseMeshEffect is the base of Shadow and PositionAsUV1, and Outline derives from Shadow.
        // An Outline therefore matches this call, the Outline call and the Shadow call.
        ins.GetComponentsInParent<UnityEngine.UI.BaseMeshEffect>(false);
        ins.GetComponentsInParent<UnityEngine.UI.Outline>(false);
        ins.GetComponentsInParent<UnityEngine.UI.PositionAsUV1>(false);
        ins.GetComponentsInParent<UnityEngine.UI.Shadow>(false);
        // The type arguments from here on are the project's own component types and those of the
        // libraries it uses. What each call returns depends on how those types are declared, and
        // none of that is decided by this method.
        ins.GetComponentsInParent<BuglyInit>(false);
        ins.GetComponentsInParent<EZCameraShake.CameraShaker>(false);
        ins.GetComponentsInParent<I2.CoroutineManager>(false);
        ins.GetComponentsInParent<I2.Loc.CoroutineManager>(false);
        ins.GetComponentsInParent<I2.Loc.LanguageSource>(false);
        ins.GetComponentsInParent<I2.Loc.Localize>(false);
        ins.GetComponentsInParent<I2.Loc.LocalizeDropdown>(false);
        ins.GetComponentsInParent<I2.Loc.AutoChangeCultureInfo>(false);
        ins.GetComponentsInParent<I2.Loc.LocalizationParamsManager>(false);
        ins.GetComponentsInParent<I2.Loc.RegisterGlobalParameters>(false);
        ins.GetComponentsInParent<I2.Loc.ResourceManager>(false);
        ins.GetComponentsInParent<I2.Loc.SetLanguage>(false);
        ins.GetComponentsInParent<WeaponController>(false);
        ins.GetComponentsInParent<_BattleEffectSystem>(false);
        ins.GetComponentsInParent<_BattlePreload>(false);
        ins.GetComponentsInParent<__Game__>(false);
        ins.GetComponentsInParent<_ChangePlayerImg>(false);
        ins.GetComponentsInParent<_LoginBg>(false);
        ins.GetComponentsInParent<_LoginLogo>(false);
        ins.GetComponentsInParent<_OpDirector>(false);
        ins.GetComponentsInParent<_StartAnimation>(false);
        ins.GetComponentsInParent<TouchDrag>(false);
        ins.GetComponentsInParent<_CityTouchMove>(false);
        ins.GetComponentsInParent<_ModelClickable>(false);
        ins.GetComponentsInParent<_SubTitle>(false);
        ins.GetComponentsInParent<CameraToSpaceScroll>(false);
        ins.GetComponentsInParent<_LightPotRunner>(false);
        ins.GetComponentsInParent<_PirateAnim>(false);
        ins.GetComponentsInParent<_TextCountNum>(false);
        ins.GetComponentsInParent<_TextCountNumber>(false);
        ins.GetComponentsInParent<_TextCountTime>(false);
        ins.GetComponentsInParent<SetGridVisible>(false);
        ins.GetComponentsInParent<ImageShine>(false);
        ins.GetComponentsInParent<_SBG_broadcast>(false);
        ins.GetComponentsInParent<_SBG_fleetShip>(false);
        ins.GetComponentsInParent<_SBG_joinPanel>(false);
        ins.GetComponentsInParent<_SBG_planetPanel>(false);
        ins.GetComponentsInParent<_SpaceBattleGuide>(false);
        ins.GetComponentsInParent<_AreaBoard>(false);
        ins.GetComponentsInParent<_BaseWarpEffectControl>(false);
        ins.GetComponentsInParent<_FleetLine>(false);
        ins.GetComponentsInParent<_GalaxyRotate>(false);
        ins.GetComponentsInParent<_Galaxy_NameTag>(false);
        ins.GetComponentsInParent<_SpaceScroll>(false);
        ins.GetComponentsInParent<_WorldMeteor>(false);
        ins.GetComponentsInParent<HelloWorld>(false);
        ins.GetComponentsInParent<Invocation>(false);
        ins.GetComponentsInParent<DelegateDemo>(false);
        ins.GetComponentsInParent<Inheritance>(false);
        ins.GetComponentsInParent<CLRRedirectionDemo>(false);
        ins.GetComponentsInParent<CoroutineDemo>(false);
        // The type argument is a nested type named Adaptor inside MonoBehaviourAdapter. It is
        // searched the same way as any other component type.
        ins.GetComponentsInParent<MonoBehaviourAdapter.Adaptor>(false);
        ins.GetComponentsInParent<MonoBehaviourDemo>(false);
        ins.GetComponentsInParent<ReflectionDemo>(false);
        ins.GetComponentsInParent<LitJsonDemo>(false);
        ins.GetComponentsInParent<ValueTypeBindingDemo>(false);
        ins.GetComponentsInParent<AlwaysLookAtNextPosition>(false);
        ins.GetComponentsInParent<CameraShakerController>(false);
        ins.GetComponentsInParent<Delay>(false);
        ins.GetComponentsInParent<DelayDestroy>(false);
        ins.GetComponentsInParent<EffectOrderUtil>(false);
        ins.GetComponentsInParent<EffectTextGradient>(false);
        ins.GetComponentsInParent<BlurBg>(false);
        ins.GetComponentsInParent<BlurEffect>(false);
        ins.GetComponentsInParent<ModelAlpha>(false);
        ins.GetComponentsInParent<MovingTracker>(false);
        ins.GetComponentsInParent<Orbit2D>(false);
        ins.GetComponentsInParent<PrefabLightmapData>(false);
        ins.GetComponentsInParent<ShipDie>(false);
        ins.GetComponentsInParent<StarFlickering_world>(false);
        ins.GetComponentsInParent<TouchRotateModel>(false);
        ins.GetComponentsInParent<TrailDelayActive>(false);
        ins.GetComponentsInParent<UIDepth>(false);
        ins.GetComponentsInParent<_AnimationRandomDelay>(false);
        ins.GetComponentsInParent<_AnimatorContinueOnEnable>(false);
        ins.GetComponentsInParent<_BillBoard>(false);
        ins.GetComponentsInParent<_BillBoard_UpdatePerFrame>(false);
        ins.GetComponentsInParent<_CameraMove>(false);
        ins.GetComponentsInParent<_CameraMove_Galaxy>(false);
        ins.GetComponentsInParent<_ItemVisibleSetting>(false);
        ins.GetComponentsInParent<_WorldTouchPanel>(false);
        ins.GetComponentsInParent<AudioManager>(false);
        ins.GetComponentsInParent<SoundTrigger>(false);
        ins.GetComponentsInParent<TimeManager>(false);
        ins.GetComponentsInParent<UpdateManager>(false);
        ins.GetComponentsInParent<_Scheduler>(false);
        ins.GetComponentsInParent<FeatureSwitch>(false);
        ins.GetComponentsInParent<_LoadingProfiler>(false);
        ins.GetComponentsInParent<_SwitchServerList>(false);
        ins.GetComponentsInParent<QuickLocalize>(false);
        ins.GetComponentsInParent<_JDHttp>(false);
        ins.GetComponentsInParent<_JDSocketManager>(false);
        ins.GetComponentsInParent<_NetworkLoading>(false);
        ins.GetComponentsInParent<_TouchBlockLayer>(false);
        ins.GetComponentsInParent<ReassignShader>(false);
        ins.GetComponentsInParent<_AssetsManager>(false);
        ins.GetComponentsInParent<LocalAccount>(false);
        ins.GetComponentsInParent<SDKCallback>(false);
        ins.GetComponentsInParent<CameraAdapt>(false);
        ins.GetComponentsInParent<ContinuousSlider>(false);
        // This type lives in the UnityEngine.UI namespace but is not one of the module's standard
        // components listed earlier.
        ins.GetComponentsInParent<UnityEngine.UI.EmptyButton>(false);
        ins.GetComponentsInParent<InputFieldLimit>(false);
        ins.GetComponentsInParent<JDCanvasScaler>(false);
        ins.GetComponentsInParent<ObjectGroup>(false);
        ins.GetComponentsInParent<Text4Coord>(false);
        ins.GetComponentsInParent<TextUnderLine>(false);
        ins.GetComponentsInParent<UIPolygon>(false);
        ins.GetComponentsInParent<VerticalAdaptElement>(false);
        ins.GetComponentsInParent<CameraRotateRound>(false);
        ins.GetComponentsInParent<_AlertError>(false);
        ins.GetComponentsInParent<_AlertLoading>(false);
        ins.GetComponentsInParent<_AlertOk>(false);
        ins.GetComponentsInParent<_AlertYesNo>(false);
        ins.GetComponentsInParent<_FpsCounter>(false);
        ins.GetComponentsInParent<_Hint>(false);
        ins.GetComponentsInParent<_HintOld>(false);
        ins.GetComponentsInParent<Downloader>(false);
        ins.GetComponentsInParent<TestTemplate>(false);
        // An interface type argument makes the call return every component on the path that
        // implements it. Transform implements System.Collections.IEnumerable, so for active
        // objects this result includes at least the Transforms, and the RectTransforms, that the
        // calls on those types find.
        ins.GetComponentsInParent<System.Collections.IEnumerable>(false);
        // The calls from here on use interface types from the engine and UI modules. For example,
        // Image implements ICanvasRaycastFilter, so an Image found by the Graphic call is also
        // found here.
        ins.GetComponentsInParent<UnityEngine.ICanvasRaycastFilter>(false);
        ins.GetComponentsInParent<UnityEngine.EventSystems.IPointerEnterHandler>(false);
        // IEventSystemHandler is the base interface of the pointer, drag, drop, scroll, select,
        // move, submit and cancel handler interfaces around it. Any component implementing one of
        // those also matches this call.
        ins.GetComponentsInParent<UnityEngine.EventSystems.IEventSystemHandler>(false);
        ins.GetComponentsInParent<UnityEngine.EventSystems.IPointerExitHandler>(false);
        ins.GetComponentsInParent<UnityEngine.EventSystems.IPointerDownHandler>(false);
        ins.GetComponentsInParent<UnityEngine.EventSystems.IPointerUpHandler>(false);
        ins.GetComponentsInParent<UnityEngine.EventSystems.IPointerClickHandler>(false);
        ins.GetComponentsInParent<UnityEngine.EventSystems.IInitializePotentialDragHandler>(false);
        ins.GetComponentsInParent<UnityEngine.EventSystems.IBeginDragHandler>(false);
        ins.GetComponentsInParent<UnityEngine.EventSystems.IDragHandler>(false);
        ins.GetComponentsInParent<UnityEngine.EventSystems.IEndDragHandler>(false);
        ins.GetComponentsInParent<UnityEngine.EventSystems.IDropHandler>(false);
        ins.GetComponentsInParent<UnityEngine.EventSystems.IScrollHandler>(false);
        ins.GetComponentsInParent<UnityEngine.EventSystems.IUpdateSelectedHandler>(false);
        ins.GetComponentsInParent<UnityEngine.EventSystems.ISelectHandler>(false);
        ins.GetComponentsInParent<UnityEngine.EventSystems.IDeselectHandler>(false);
        ins.GetComponentsInParent<UnityEngine.EventSystems.IMoveHandler>(false);
        ins.GetComponentsInParent<UnityEngine.EventSystems.ISubmitHandler>(false);
        ins.GetComponentsInParent<UnityEngine.EventSystems.ICancelHandler>(false);
        // ICanvasElement, ILayoutElement, IClippable, IMaskable and IMaterialModifier are
        // implemented by UnityEngine.UI components. Graphic and MaskableGraphic instances shown up
        // above reappear in several of these results.
        ins.GetComponentsInParent<UnityEngine.UI.ICanvasElement>(false);
        // ISerializationCallbackReceiver is implemented by some UnityEngine.UI components such as
        // Graphic, so this result can overlap the UI results above.
        ins.GetComponentsInParent<UnityEngine.ISerializationCallbackReceiver>(false);
        ins.GetComponentsInParent<UnityEngine.UI.ILayoutElement>(false);
        ins.GetComponentsInParent<UnityEngine.UI.IClippable>(false);
        ins.GetComponentsInParent<UnityEngine.UI.IMaskable>(false);
        ins.GetComponentsInParent<UnityEngine.UI.IMaterialModifier>(false);
        ins.GetComponentsInParent<UnityEngine.UI.IClipper>(false);
        // ILayoutGroup extends ILayoutController, and LayoutGroup implements it. Any layout group
        // found earlier therefore matches both this call and the next one.
        ins.GetComponentsInParent<UnityEngine.UI.ILayoutGroup>(false);
        ins.GetComponentsInParent<UnityEngine.UI.ILayoutController>(false);
        ins.GetComponentsInParent<UnityEngine.UI.ILayoutSelfController>(false);
        ins.GetComponentsInParent<UnityEngine.UI.ILayoutIgnorer>(false);
        ins.GetComponentsInParent<UnityEngine.UI.IMeshModifier>(false);
        // This interface belongs to one of the libraries the project uses. The result depends on
        // which of its components implement it.
        ins.GetComponentsInParent<I2.Loc.ILocalizationParamsManager>(false);
        ins.GetComponentsInParent<_PlanetEffect>(false);
        // This last call follows the same pattern, searching upward with inactive objects excluded
        // and discarding the array. Once it returns, the method ends.
        ins.GetComponentsInParent<ILRuntime.Runtime.Enviorment.CrossBindingAdaptorType>(false);
    }
}
