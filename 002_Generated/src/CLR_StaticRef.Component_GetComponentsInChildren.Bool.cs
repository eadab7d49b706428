internal partial class CLR_StaticRef {
    /// <summary>
    /// Runs Component.GetComponentsInChildren&lt;T&gt;(false) once for each of 293 type arguments
    /// against the same component, in source order, and throws away every array it gets back. The
    /// method returns nothing, so its only effects are the hierarchy searches and the arrays they
    /// build. Each call site also names one closed generic instantiation of GetComponentsInChildren
    /// in this assembly. If ins is null, the first call throws NullReferenceException and none of
    /// the later searches run.
    /// </summary>
    public static void Method_Component_GetComponentsInChildren(UnityEngine.Component ins, bool arg_0) {
        // Passing false limits each search to ins's GameObject and the descendants whose
        // GameObject is active in the hierarchy. A disabled Behaviour on an active object is still
        // returned, because the flag tests GameObject activity, not the enabled property.
        // Behaviour is a base class, so this first query already matches many types that are
        // queried again below, such as Camera, Light, Animator and every MonoBehaviour.
        ins.GetComponentsInChildren<UnityEngine.Behaviour>(false);
        ins.GetComponentsInChildren<UnityEngine.BillboardRenderer>(false);
        ins.GetComponentsInChildren<UnityEngine.Camera>(false);
        ins.GetComponentsInChildren<UnityEngine.FlareLayer>(false);
        ins.GetComponentsInChildren<UnityEngine.OcclusionArea>(false);
        ins.GetComponentsInChildren<UnityEngine.OcclusionPortal>(false);
        ins.GetComponentsInChildren<UnityEngine.MeshFilter>(false);
        ins.GetComponentsInChildren<UnityEngine.SkinnedMeshRenderer>(false);
        ins.GetComponentsInChildren<UnityEngine.LensFlare>(false);
        ins.GetComponentsInChildren<UnityEngine.Renderer>(false);
        ins.GetComponentsInChildren<UnityEngine.Projector>(false);
        ins.GetComponentsInChildren<UnityEngine.Skybox>(false);
        ins.GetComponentsInChildren<UnityEngine.TrailRenderer>(false);
        ins.GetComponentsInChildren<UnityEngine.LineRenderer>(false);
        ins.GetComponentsInChildren<UnityEngine.MeshRenderer>(false);
        ins.GetComponentsInChildren<UnityEngine.GUIElement>(false);
        ins.GetComponentsInChildren<UnityEngine.GUITexture>(false);
        ins.GetComponentsInChildren<UnityEngine.GUILayer>(false);
        ins.GetComponentsInChildren<UnityEngine.Light>(false);
        ins.GetComponentsInChildren<UnityEngine.LightProbeGroup>(false);
        ins.GetComponentsInChildren<UnityEngine.LightProbeProxyVolume>(false);
        ins.GetComponentsInChildren<UnityEngine.LODGroup>(false);
        ins.GetComponentsInChildren<UnityEngine.MonoBehaviour>(false);
        ins.GetComponentsInChildren<UnityEngine.NetworkView>(false);
        ins.GetComponentsInChildren<UnityEngine.ReflectionProbe>(false);
        ins.GetComponentsInChildren<UnityEngine.SpriteRenderer>(false);
        ins.GetComponentsInChildren<UnityEngine.WindZone>(false);
        // Every GameObject carries a Transform, and RectTransform derives from Transform, so this
        // query yields one entry per searched active object. For example, a UI root with three
        // active RectTransform children and one active child with a plain Transform gives 5
        // entries here and 4 on the next line.
        ins.GetComponentsInChildren<UnityEngine.Transform>(false);
        ins.GetComponentsInChildren<UnityEngine.RectTransform>(false);
        ins.GetComponentsInChildren<UnityEngine.Rendering.SortingGroup>(false);
        ins.GetComponentsInChildren<UnityEngine.ParticleSystem>(false);
        ins.GetComponentsInChildren<UnityEngine.ParticleSystemRenderer>(false);
        ins.GetComponentsInChildren<UnityEngine.Rigidbody>(false);
        // Joint is the base of the hinge, spring, fixed, character and configurable joints on the
        // following five lines, so its result is the union of theirs.
        ins.GetComponentsInChildren<UnityEngine.Joint>(false);
        ins.GetComponentsInChildren<UnityEngine.HingeJoint>(false);
        ins.GetComponentsInChildren<UnityEngine.SpringJoint>(false);
        ins.GetComponentsInChildren<UnityEngine.FixedJoint>(false);
        ins.GetComponentsInChildren<UnityEngine.CharacterJoint>(false);
        ins.GetComponentsInChildren<UnityEngine.ConfigurableJoint>(false);
        ins.GetComponentsInChildren<UnityEngine.ConstantForce>(false);
        // Collider is the base of the box, sphere, mesh and capsule colliders on the next lines,
        // of CharacterController, and of WheelCollider and TerrainCollider further down. One
        // component can therefore appear in several of these results. Each call is a read-only
        // lookup whose result is discarded, so the order of the calls changes no result.
        ins.GetComponentsInChildren<UnityEngine.Collider>(false);
        ins.GetComponentsInChildren<UnityEngine.BoxCollider>(false);
        ins.GetComponentsInChildren<UnityEngine.SphereCollider>(false);
        ins.GetComponentsInChildren<UnityEngine.MeshCollider>(false);
        ins.GetComponentsInChildren<UnityEngine.CapsuleCollider>(false);
        ins.GetComponentsInChildren<UnityEngine.CharacterController>(false);
        ins.GetComponentsInChildren<UnityEngine.CircleCollider2D>(false);
        ins.GetComponentsInChildren<UnityEngine.BoxCollider2D>(false);
        ins.GetComponentsInChildren<UnityEngine.Joint2D>(false);
        ins.GetComponentsInChildren<UnityEngine.AreaEffector2D>(false);
        ins.GetComponentsInChildren<UnityEngine.PlatformEffector2D>(false);
        ins.GetComponentsInChildren<UnityEngine.Rigidbody2D>(false);
        // Collider2D is the base of the circle, box, edge, capsule, composite and polygon 2D
        // colliders, so each of those queries returns a subset of this one.
        ins.GetComponentsInChildren<UnityEngine.Collider2D>(false);
        ins.GetComponentsInChildren<UnityEngine.EdgeCollider2D>(false);
        ins.GetComponentsInChildren<UnityEngine.CapsuleCollider2D>(false);
        ins.GetComponentsInChildren<UnityEngine.CompositeCollider2D>(false);
        ins.GetComponentsInChildren<UnityEngine.PolygonCollider2D>(false);
        ins.GetComponentsInChildren<UnityEngine.AnchoredJoint2D>(false);
        ins.GetComponentsInChildren<UnityEngine.SpringJoint2D>(false);
        ins.GetComponentsInChildren<UnityEngine.DistanceJoint2D>(false);
        ins.GetComponentsInChildren<UnityEngine.FrictionJoint2D>(false);
        ins.GetComponentsInChildren<UnityEngine.HingeJoint2D>(false);
        ins.GetComponentsInChildren<UnityEngine.RelativeJoint2D>(false);
        ins.GetComponentsInChildren<UnityEngine.SliderJoint2D>(false);
        ins.GetComponentsInChildren<UnityEngine.TargetJoint2D>(false);
        ins.GetComponentsInChildren<UnityEngine.FixedJoint2D>(false);
        ins.GetComponentsInChildren<UnityEngine.WheelJoint2D>(false);
        // PhysicsUpdateBehaviour2D is the base of ConstantForce2D on the next line, so a
        // ConstantForce2D shows up in both results.
        ins.GetComponentsInChildren<UnityEngine.PhysicsUpdateBehaviour2D>(false);
        ins.GetComponentsInChildren<UnityEngine.ConstantForce2D>(false);
        // Effector2D is the base of the area, platform, buoyancy, point and surface effectors, so
        // each of those queries returns a subset of this one.
        ins.GetComponentsInChildren<UnityEngine.Effector2D>(false);
        ins.GetComponentsInChildren<UnityEngine.BuoyancyEffector2D>(false);
        ins.GetComponentsInChildren<UnityEngine.PointEffector2D>(false);
        ins.GetComponentsInChildren<UnityEngine.SurfaceEffector2D>(false);
        ins.GetComponentsInChildren<UnityEngine.WheelCollider>(false);
        ins.GetComponentsInChildren<UnityEngine.Cloth>(false);
        ins.GetComponentsInChildren<UnityEngine.AI.NavMeshAgent>(false);
        ins.GetComponentsInChildren<UnityEngine.AI.NavMeshObstacle>(false);
        ins.GetComponentsInChildren<UnityEngine.AI.OffMeshLink>(false);
        ins.GetComponentsInChildren<UnityEngine.AudioSource>(false);
        ins.GetComponentsInChildren<UnityEngine.AudioLowPassFilter>(false);
        ins.GetComponentsInChildren<UnityEngine.AudioHighPassFilter>(false);
        ins.GetComponentsInChildren<UnityEngine.AudioReverbFilter>(false);
        ins.GetComponentsInChildren<UnityEngine.AudioBehaviour>(false);
        ins.GetComponentsInChildren<UnityEngine.AudioListener>(false);
        ins.GetComponentsInChildren<UnityEngine.AudioReverbZone>(false);
        ins.GetComponentsInChildren<UnityEngine.AudioDistortionFilter>(false);
        ins.GetComponentsInChildren<UnityEngine.AudioEchoFilter>(false);
        ins.GetComponentsInChildren<UnityEngine.AudioChorusFilter>(false);
        ins.GetComponentsInChildren<UnityEngine.Animator>(false);
        ins.GetComponentsInChildren<UnityEngine.Animation>(false);
        ins.GetComponentsInChildren<UnityEngine.Terrain>(false);
        ins.GetComponentsInChildren<UnityEngine.Tree>(false);
        ins.GetComponentsInChildren<UnityEngine.GUIText>(false);
        ins.GetComponentsInChildren<UnityEngine.TextMesh>(false);
        ins.GetComponentsInChildren<UnityEngine.Canvas>(false);
        ins.GetComponentsInChildren<UnityEngine.CanvasGroup>(false);
        ins.GetComponentsInChildren<UnityEngine.CanvasRenderer>(false);
        ins.GetComponentsInChildren<UnityEngine.TerrainCollider>(false);
        ins.GetComponentsInChildren<UnityEngine.Networking.Match.NetworkMatch>(false);
        ins.GetComponentsInChildren<UnityEngine.Video.VideoPlayer>(false);
        ins.GetComponentsInChildren<UnityEngine.EventSystems.EventSystem>(false);
        ins.GetComponentsInChildren<UnityEngine.EventSystems.EventTrigger>(false);
        // UIBehaviour is the base of EventSystem, BaseInput, the input modules, the raycasters and
        // the UI components queried below, such as Graphic, Selectable, LayoutGroup and
        // BaseMeshEffect. A UI Image is therefore counted here as well as in its own, more
        // specific queries.
        ins.GetComponentsInChildren<UnityEngine.EventSystems.UIBehaviour>(false);
        ins.GetComponentsInChildren<UnityEngine.EventSystems.BaseInput>(false);
        // BaseInputModule, PointerInputModule and StandaloneInputModule form a chain of base
        // classes, so a StandaloneInputModule is returned by all three of these lines.
        ins.GetComponentsInChildren<UnityEngine.EventSystems.BaseInputModule>(false);
        ins.GetComponentsInChildren<UnityEngine.EventSystems.PointerInputModule>(false);
        ins.GetComponentsInChildren<UnityEngine.EventSystems.StandaloneInputModule>(false);
        ins.GetComponentsInChildren<UnityEngine.EventSystems.BaseRaycaster>(false);
        ins.GetComponentsInChildren<UnityEngine.EventSystems.Physics2DRaycaster>(false);
        ins.GetComponentsInChildren<UnityEngine.EventSystems.PhysicsRaycaster>(false);
        ins.GetComponentsInChildren<UnityEngine.UI.Button>(false);
        ins.GetComponentsInChildren<UnityEngine.UI.Dropdown>(false);
        ins.GetComponentsInChildren<UnityEngine.UI.Graphic>(false);
        ins.GetComponentsInChildren<UnityEngine.UI.GraphicRaycaster>(false);
        ins.GetComponentsInChildren<UnityEngine.UI.Image>(false);
        ins.GetComponentsInChildren<UnityEngine.UI.InputField>(false);
        ins.GetComponentsInChildren<UnityEngine.UI.Mask>(false);
        ins.GetComponentsInChildren<UnityEngine.UI.MaskableGraphic>(false);
        ins.GetComponentsInChildren<UnityEngine.UI.RawImage>(false);
        ins.GetComponentsInChildren<UnityEngine.UI.RectMask2D>(false);
        ins.GetComponentsInChildren<UnityEngine.UI.Scrollbar>(false);
        ins.GetComponentsInChildren<UnityEngine.UI.ScrollRect>(false);
        // Selectable is the base of Button, Dropdown, InputField, Scrollbar, Slider and Toggle, so
        // its result is the union of those six queries.
        ins.GetComponentsInChildren<UnityEngine.UI.Selectable>(false);
        ins.GetComponentsInChildren<UnityEngine.UI.Slider>(false);
        ins.GetComponentsInChildren<UnityEngine.UI.Text>(false);
        ins.GetComponentsInChildren<UnityEngine.UI.Toggle>(false);
        ins.GetComponentsInChildren<UnityEngine.UI.ToggleGroup>(false);
        ins.GetComponentsInChildren<UnityEngine.UI.AspectRatioFitter>(false);
        ins.GetComponentsInChildren<UnityEngine.UI.CanvasScaler>(false);
        ins.GetComponentsInChildren<UnityEngine.UI.ContentSizeFitter>(false);
        ins.GetComponentsInChildren<UnityEngine.UI.GridLayoutGroup>(false);
        ins.GetComponentsInChildren<UnityEngine.UI.HorizontalLayoutGroup>(false);
        ins.GetComponentsInChildren<UnityEngine.UI.HorizontalOrVerticalLayoutGroup>(false);
        ins.GetComponentsInChildren<UnityEngine.UI.LayoutElement>(false);
        ins.GetComponentsInChildren<UnityEngine.UI.LayoutGroup>(false);
        ins.GetComponentsInChildren<UnityEngine.UI.VerticalLayoutGroup>(false);
        ins.GetComponentsInChildren<UnityEngine.UI.BaseMeshEffect>(false);
        ins.GetComponentsInChildren<UnityEngine.UI.Outline>(false);
        ins.GetComponentsInChildren<UnityEngine.UI.PositionAsUV1>(false);
        ins.GetComponentsInChildren<UnityEngine.UI.Shadow>(false);
        // These searches follow the same matching rule as the engine types above. A component
        // counts when its type is the type argument or derives from it, so a subclass of any of
        // these types is also found by its base type's query.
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
        ins.GetComponentsInChildren<UnityEngine.UI.EmptyButton>(false);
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
        ins.GetComponentsInChildren<System.Collections.IEnumerable>(false);
        ins.GetComponentsInChildren<UnityEngine.ICanvasRaycastFilter>(false);
        ins.GetComponentsInChildren<UnityEngine.EventSystems.IPointerEnterHandler>(false);
        // IEventSystemHandler is the base interface of the pointer, drag, drop, scroll, select,
        // move, submit and cancel handler interfaces queried around it. Its result is therefore a
        // superset of each of theirs.
        ins.GetComponentsInChildren<UnityEngine.EventSystems.IEventSystemHandler>(false);
        ins.GetComponentsInChildren<UnityEngine.EventSystems.IPointerExitHandler>(false);
        ins.GetComponentsInChildren<UnityEngine.EventSystems.IPointerDownHandler>(false);
        ins.GetComponentsInChildren<UnityEngine.EventSystems.IPointerUpHandler>(false);
        ins.GetComponentsInChildren<UnityEngine.EventSystems.IPointerClickHandler>(false);
        ins.GetComponentsInChildren<UnityEngine.EventSystems.IInitializePotentialDragHandler>(false);
        ins.GetComponentsInChildren<UnityEngine.EventSystems.IBeginDragHandler>(false);
        ins.GetComponentsInChildren<UnityEngine.EventSystems.IDragHandler>(false);
        ins.GetComponentsInChildren<UnityEngine.EventSystems.IEndDragHandler>(false);
        ins.GetComponentsInChildren<UnityEngine.EventSystems.IDropHandler>(false);
        ins.GetComponentsInChildren<UnityEngine.EventSystems.IScrollHandler>(false);
        ins.GetComponentsInChildren<UnityEngine.EventSystems.IUpdateSelectedHandler>(false);
        ins.GetComponentsInChildren<UnityEngine.EventSystems.ISelectHandler>(false);
        ins.GetComponentsInChildren<UnityEngine.EventSystems.IDeselectHandler>(false);
        ins.GetComponentsInChildren<UnityEngine.EventSystems.IMoveHandler>(false);
        ins.GetComponentsInChildren<UnityEngine.EventSystems.ISubmitHandler>(false);
        ins.GetComponentsInChildren<UnityEngine.EventSystems.ICancelHandler>(false);
        // The UI interfaces from here on are implemented by the UI component classes queried
        // above. An Image, for example, implements ICanvasElement, IClippable, IMaskable and
        // IMaterialModifier, so it is returned by each of those queries too.
        ins.GetComponentsInChildren<UnityEngine.UI.ICanvasElement>(false);
        ins.GetComponentsInChildren<UnityEngine.ISerializationCallbackReceiver>(false);
        ins.GetComponentsInChildren<UnityEngine.UI.ILayoutElement>(false);
        ins.GetComponentsInChildren<UnityEngine.UI.IClippable>(false);
        ins.GetComponentsInChildren<UnityEngine.UI.IMaskable>(false);
        ins.GetComponentsInChildren<UnityEngine.UI.IMaterialModifier>(false);
        ins.GetComponentsInChildren<UnityEngine.UI.IClipper>(false);
        ins.GetComponentsInChildren<UnityEngine.UI.ILayoutGroup>(false);
        // ILayoutController is the base interface of ILayoutGroup and ILayoutSelfController.
        // LayoutGroup implements ILayoutGroup, and ContentSizeFitter and AspectRatioFitter
        // implement ILayoutSelfController, so all three are returned here.
        ins.GetComponentsInChildren<UnityEngine.UI.ILayoutController>(false);
        ins.GetComponentsInChildren<UnityEngine.UI.ILayoutSelfController>(false);
        ins.GetComponentsInChildren<UnityEngine.UI.ILayoutIgnorer>(false);
        ins.GetComponentsInChildren<UnityEngine.UI.IMeshModifier>(false);
        ins.GetComponentsInChildren<I2.Loc.ILocalizationParamsManager>(false);
        ins.GetComponentsInChildren<_PlanetEffect>(false);
        // This query is last only by position. Removing or reordering any of these statements
        // changes no other result; it only changes which generic instantiation the method names
        // and which search it runs.
        ins.GetComponentsInChildren<ILRuntime.Runtime.Enviorment.CrossBindingAdaptorType>(false);
    }
}
