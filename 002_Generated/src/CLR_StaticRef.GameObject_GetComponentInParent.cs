internal partial class CLR_StaticRef {
    /// <summary>
    /// Each call asks Unity to search ins and then its ancestors, walking up the Transform
    /// hierarchy, for the first component of the named type. It returns that component or null, and
    /// every result here is discarded. So the method's only effect is the lookups themselves. Each
    /// call names a concrete type argument, which gives an ahead-of-time compiler a direct
    /// reference to every GetComponentInParent&lt;T&gt; instantiation listed. If ins is null, the
    /// first call throws NullReferenceException.
    /// </summary>
    public static void Method_GameObject_GetComponentInParent(UnityEngine.GameObject ins) {
        // Behaviour is a base class, and a lookup by base type also matches derived components. So
        // this call can return, for example, a Camera or a MonoBehaviour found on the same object.
        ins.GetComponentInParent<UnityEngine.Behaviour>();
        ins.GetComponentInParent<UnityEngine.BillboardRenderer>();
        ins.GetComponentInParent<UnityEngine.Camera>();
        ins.GetComponentInParent<UnityEngine.FlareLayer>();
        ins.GetComponentInParent<UnityEngine.OcclusionArea>();
        ins.GetComponentInParent<UnityEngine.OcclusionPortal>();
        ins.GetComponentInParent<UnityEngine.MeshFilter>();
        ins.GetComponentInParent<UnityEngine.SkinnedMeshRenderer>();
        ins.GetComponentInParent<UnityEngine.LensFlare>();
        // Renderer is matched by its subclasses too. A MeshRenderer or SpriteRenderer found higher
        // up can satisfy this call, even though those types get their own calls below.
        ins.GetComponentInParent<UnityEngine.Renderer>();
        ins.GetComponentInParent<UnityEngine.Projector>();
        ins.GetComponentInParent<UnityEngine.Skybox>();
        ins.GetComponentInParent<UnityEngine.TrailRenderer>();
        ins.GetComponentInParent<UnityEngine.LineRenderer>();
        ins.GetComponentInParent<UnityEngine.MeshRenderer>();
        // GUIElement, GUITexture, GUILayer and, further down, GUIText, NetworkView and
        // NetworkMatch are only named here. Compilation depends on the UnityEngine assemblies this
        // project builds against still declaring them.
        ins.GetComponentInParent<UnityEngine.GUIElement>();
        ins.GetComponentInParent<UnityEngine.GUITexture>();
        ins.GetComponentInParent<UnityEngine.GUILayer>();
        ins.GetComponentInParent<UnityEngine.Light>();
        ins.GetComponentInParent<UnityEngine.LightProbeGroup>();
        ins.GetComponentInParent<UnityEngine.LightProbeProxyVolume>();
        ins.GetComponentInParent<UnityEngine.LODGroup>();
        // MonoBehaviour matches any script component, so this lookup returns the first script of
        // any class found while walking from ins upward.
        ins.GetComponentInParent<UnityEngine.MonoBehaviour>();
        ins.GetComponentInParent<UnityEngine.NetworkView>();
        ins.GetComponentInParent<UnityEngine.ReflectionProbe>();
        ins.GetComponentInParent<UnityEngine.SpriteRenderer>();
        ins.GetComponentInParent<UnityEngine.WindZone>();
        // The search starts at ins itself, and every GameObject carries a Transform. So when ins
        // is active, this result comes from ins and not from a parent. RectTransform derives from
        // Transform, so the next call's match is also a valid result of this one.
        ins.GetComponentInParent<UnityEngine.Transform>();
        ins.GetComponentInParent<UnityEngine.RectTransform>();
        ins.GetComponentInParent<UnityEngine.Rendering.SortingGroup>();
        ins.GetComponentInParent<UnityEngine.ParticleSystem>();
        ins.GetComponentInParent<UnityEngine.ParticleSystemRenderer>();
        // The 3D physics group begins here. Joint and Collider are base types whose subclasses
        // follow, so the broader calls can be satisfied by any of the narrower ones.
        ins.GetComponentInParent<UnityEngine.Rigidbody>();
        ins.GetComponentInParent<UnityEngine.Joint>();
        ins.GetComponentInParent<UnityEngine.HingeJoint>();
        ins.GetComponentInParent<UnityEngine.SpringJoint>();
        ins.GetComponentInParent<UnityEngine.FixedJoint>();
        ins.GetComponentInParent<UnityEngine.CharacterJoint>();
        ins.GetComponentInParent<UnityEngine.ConfigurableJoint>();
        ins.GetComponentInParent<UnityEngine.ConstantForce>();
        // Collider matches BoxCollider, SphereCollider, MeshCollider, CapsuleCollider,
        // WheelCollider and TerrainCollider as well. That holds despite their separate calls.
        ins.GetComponentInParent<UnityEngine.Collider>();
        ins.GetComponentInParent<UnityEngine.BoxCollider>();
        ins.GetComponentInParent<UnityEngine.SphereCollider>();
        ins.GetComponentInParent<UnityEngine.MeshCollider>();
        ins.GetComponentInParent<UnityEngine.CapsuleCollider>();
        ins.GetComponentInParent<UnityEngine.CharacterController>();
        // The 2D physics types follow. Collider2D, Joint2D, AnchoredJoint2D, Effector2D and
        // PhysicsUpdateBehaviour2D act as base types for several of the entries around them, so
        // their lookups overlap.
        ins.GetComponentInParent<UnityEngine.CircleCollider2D>();
        ins.GetComponentInParent<UnityEngine.BoxCollider2D>();
        ins.GetComponentInParent<UnityEngine.Joint2D>();
        ins.GetComponentInParent<UnityEngine.AreaEffector2D>();
        ins.GetComponentInParent<UnityEngine.PlatformEffector2D>();
        ins.GetComponentInParent<UnityEngine.Rigidbody2D>();
        ins.GetComponentInParent<UnityEngine.Collider2D>();
        ins.GetComponentInParent<UnityEngine.EdgeCollider2D>();
        ins.GetComponentInParent<UnityEngine.CapsuleCollider2D>();
        ins.GetComponentInParent<UnityEngine.CompositeCollider2D>();
        ins.GetComponentInParent<UnityEngine.PolygonCollider2D>();
        ins.GetComponentInParent<UnityEngine.AnchoredJoint2D>();
        ins.GetComponentInParent<UnityEngine.SpringJoint2D>();
        ins.GetComponentInParent<UnityEngine.DistanceJoint2D>();
        ins.GetComponentInParent<UnityEngine.FrictionJoint2D>();
        ins.GetComponentInParent<UnityEngine.HingeJoint2D>();
        ins.GetComponentInParent<UnityEngine.RelativeJoint2D>();
        ins.GetComponentInParent<UnityEngine.SliderJoint2D>();
        ins.GetComponentInParent<UnityEngine.TargetJoint2D>();
        ins.GetComponentInParent<UnityEngine.FixedJoint2D>();
        ins.GetComponentInParent<UnityEngine.WheelJoint2D>();
        ins.GetComponentInParent<UnityEngine.PhysicsUpdateBehaviour2D>();
        ins.GetComponentInParent<UnityEngine.ConstantForce2D>();
        ins.GetComponentInParent<UnityEngine.Effector2D>();
        ins.GetComponentInParent<UnityEngine.BuoyancyEffector2D>();
        ins.GetComponentInParent<UnityEngine.PointEffector2D>();
        ins.GetComponentInParent<UnityEngine.SurfaceEffector2D>();
        ins.GetComponentInParent<UnityEngine.WheelCollider>();
        ins.GetComponentInParent<UnityEngine.Cloth>();
        // The navigation types live in the UnityEngine.AI namespace and are written fully
        // qualified, like every engine type in this method.
        ins.GetComponentInParent<UnityEngine.AI.NavMeshAgent>();
        ins.GetComponentInParent<UnityEngine.AI.NavMeshObstacle>();
        ins.GetComponentInParent<UnityEngine.AI.OffMeshLink>();
        // AudioBehaviour, listed a few lines down, is the shared base of AudioSource,
        // AudioListener and the filter components. A lookup for it can return any of them.
        ins.GetComponentInParent<UnityEngine.AudioSource>();
        ins.GetComponentInParent<UnityEngine.AudioLowPassFilter>();
        ins.GetComponentInParent<UnityEngine.AudioHighPassFilter>();
        ins.GetComponentInParent<UnityEngine.AudioReverbFilter>();
        ins.GetComponentInParent<UnityEngine.AudioBehaviour>();
        ins.GetComponentInParent<UnityEngine.AudioListener>();
        ins.GetComponentInParent<UnityEngine.AudioReverbZone>();
        ins.GetComponentInParent<UnityEngine.AudioDistortionFilter>();
        ins.GetComponentInParent<UnityEngine.AudioEchoFilter>();
        ins.GetComponentInParent<UnityEngine.AudioChorusFilter>();
        // Animator and Animation are separate component types with no base class in common below
        // Behaviour. Each needs its own call to be referenced.
        ins.GetComponentInParent<UnityEngine.Animator>();
        ins.GetComponentInParent<UnityEngine.Animation>();
        ins.GetComponentInParent<UnityEngine.Terrain>();
        ins.GetComponentInParent<UnityEngine.Tree>();
        ins.GetComponentInParent<UnityEngine.GUIText>();
        ins.GetComponentInParent<UnityEngine.TextMesh>();
        // Canvas, CanvasGroup and CanvasRenderer are looked up independently. Finding one on an
        // ancestor says nothing about where the others are.
        ins.GetComponentInParent<UnityEngine.Canvas>();
        ins.GetComponentInParent<UnityEngine.CanvasGroup>();
        ins.GetComponentInParent<UnityEngine.CanvasRenderer>();
        ins.GetComponentInParent<UnityEngine.TerrainCollider>();
        // NetworkMatch and VideoPlayer come from their own sub-namespaces, Networking.Match and
        // Video.
        ins.GetComponentInParent<UnityEngine.Networking.Match.NetworkMatch>();
        ins.GetComponentInParent<UnityEngine.Video.VideoPlayer>();
        // The EventSystems group comes next. UIBehaviour, BaseInputModule, PointerInputModule and
        // BaseRaycaster are bases of other entries here and of the UI components that follow.
        ins.GetComponentInParent<UnityEngine.EventSystems.EventSystem>();
        ins.GetComponentInParent<UnityEngine.EventSystems.EventTrigger>();
        ins.GetComponentInParent<UnityEngine.EventSystems.UIBehaviour>();
        ins.GetComponentInParent<UnityEngine.EventSystems.BaseInput>();
        ins.GetComponentInParent<UnityEngine.EventSystems.BaseInputModule>();
        ins.GetComponentInParent<UnityEngine.EventSystems.PointerInputModule>();
        ins.GetComponentInParent<UnityEngine.EventSystems.StandaloneInputModule>();
        ins.GetComponentInParent<UnityEngine.EventSystems.BaseRaycaster>();
        ins.GetComponentInParent<UnityEngine.EventSystems.Physics2DRaycaster>();
        ins.GetComponentInParent<UnityEngine.EventSystems.PhysicsRaycaster>();
        // The UI group mixes concrete controls with abstract bases such as Graphic,
        // MaskableGraphic, Selectable, LayoutGroup and HorizontalOrVerticalLayoutGroup. A call on
        // an abstract base returns the nearest concrete subclass found.
        ins.GetComponentInParent<UnityEngine.UI.Button>();
        ins.GetComponentInParent<UnityEngine.UI.Dropdown>();
        ins.GetComponentInParent<UnityEngine.UI.Graphic>();
        ins.GetComponentInParent<UnityEngine.UI.GraphicRaycaster>();
        ins.GetComponentInParent<UnityEngine.UI.Image>();
        ins.GetComponentInParent<UnityEngine.UI.InputField>();
        ins.GetComponentInParent<UnityEngine.UI.Mask>();
        ins.GetComponentInParent<UnityEngine.UI.MaskableGraphic>();
        ins.GetComponentInParent<UnityEngine.UI.RawImage>();
        ins.GetComponentInParent<UnityEngine.UI.RectMask2D>();
        ins.GetComponentInParent<UnityEngine.UI.Scrollbar>();
        ins.GetComponentInParent<UnityEngine.UI.ScrollRect>();
        ins.GetComponentInParent<UnityEngine.UI.Selectable>();
        ins.GetComponentInParent<UnityEngine.UI.Slider>();
        ins.GetComponentInParent<UnityEngine.UI.Text>();
        ins.GetComponentInParent<UnityEngine.UI.Toggle>();
        ins.GetComponentInParent<UnityEngine.UI.ToggleGroup>();
        ins.GetComponentInParent<UnityEngine.UI.AspectRatioFitter>();
        ins.GetComponentInParent<UnityEngine.UI.CanvasScaler>();
        ins.GetComponentInParent<UnityEngine.UI.ContentSizeFitter>();
        ins.GetComponentInParent<UnityEngine.UI.GridLayoutGroup>();
        ins.GetComponentInParent<UnityEngine.UI.HorizontalLayoutGroup>();
        ins.GetComponentInParent<UnityEngine.UI.HorizontalOrVerticalLayoutGroup>();
        ins.GetComponentInParent<UnityEngine.UI.LayoutElement>();
        ins.GetComponentInParent<UnityEngine.UI.LayoutGroup>();
        ins.GetComponentInParent<UnityEngine.UI.VerticalLayoutGroup>();
        // BaseMeshEffect is the base of Shadow, and Outline and PositionAsUV1 sit beneath it too.
        // A lookup for any of those three can therefore also satisfy the BaseMeshEffect and Shadow
        // calls.
        ins.GetComponentInParent<UnityEngine.UI.BaseMeshEffect>();
        ins.GetComponentInParent<UnityEngine.UI.Outline>();
        ins.GetComponentInParent<UnityEngine.UI.PositionAsUV1>();
        ins.GetComponentInParent<UnityEngine.UI.Shadow>();
        // From here the type arguments are declared outside the UnityEngine namespaces.
        // GetComponentInParent<T> places no compile-time constraint on T, so each of these
        // compiles whatever it derives from. At runtime Unity throws ArgumentException for a T
        // that is neither a Component subclass nor an interface.
        ins.GetComponentInParent<BuglyInit>();
        ins.GetComponentInParent<EZCameraShake.CameraShaker>();
        ins.GetComponentInParent<I2.CoroutineManager>();
        ins.GetComponentInParent<I2.Loc.CoroutineManager>();
        ins.GetComponentInParent<I2.Loc.LanguageSource>();
        ins.GetComponentInParent<I2.Loc.Localize>();
        ins.GetComponentInParent<I2.Loc.LocalizeDropdown>();
        ins.GetComponentInParent<I2.Loc.AutoChangeCultureInfo>();
        ins.GetComponentInParent<I2.Loc.LocalizationParamsManager>();
        ins.GetComponentInParent<I2.Loc.RegisterGlobalParameters>();
        ins.GetComponentInParent<I2.Loc.ResourceManager>();
        ins.GetComponentInParent<I2.Loc.SetLanguage>();
        // Many of these types sit in the global namespace, and several begin with an underscore.
        // They are named exactly as declared, so renaming one breaks this line at compile time.
        ins.GetComponentInParent<WeaponController>();
        ins.GetComponentInParent<_BattleEffectSystem>();
        ins.GetComponentInParent<_BattlePreload>();
        ins.GetComponentInParent<__Game__>();
        ins.GetComponentInParent<_ChangePlayerImg>();
        ins.GetComponentInParent<_LoginBg>();
        ins.GetComponentInParent<_LoginLogo>();
        ins.GetComponentInParent<_OpDirector>();
        ins.GetComponentInParent<_StartAnimation>();
        ins.GetComponentInParent<TouchDrag>();
        ins.GetComponentInParent<_CityTouchMove>();
        ins.GetComponentInParent<_ModelClickable>();
        ins.GetComponentInParent<_SubTitle>();
        ins.GetComponentInParent<CameraToSpaceScroll>();
        ins.GetComponentInParent<_LightPotRunner>();
        ins.GetComponentInParent<_PirateAnim>();
        ins.GetComponentInParent<_TextCountNum>();
        ins.GetComponentInParent<_TextCountNumber>();
        ins.GetComponentInParent<_TextCountTime>();
        ins.GetComponentInParent<SetGridVisible>();
        ins.GetComponentInParent<ImageShine>();
        ins.GetComponentInParent<_SBG_broadcast>();
        ins.GetComponentInParent<_SBG_fleetShip>();
        ins.GetComponentInParent<_SBG_joinPanel>();
        ins.GetComponentInParent<_SBG_planetPanel>();
        ins.GetComponentInParent<_SpaceBattleGuide>();
        ins.GetComponentInParent<_AreaBoard>();
        ins.GetComponentInParent<_BaseWarpEffectControl>();
        ins.GetComponentInParent<_FleetLine>();
        ins.GetComponentInParent<_GalaxyRotate>();
        ins.GetComponentInParent<_Galaxy_NameTag>();
        ins.GetComponentInParent<_SpaceScroll>();
        ins.GetComponentInParent<_WorldMeteor>();
        // These entries continue the same pattern. Adding or removing a line changes only which
        // instantiations are referenced, because no call depends on another's result.
        ins.GetComponentInParent<HelloWorld>();
        ins.GetComponentInParent<Invocation>();
        ins.GetComponentInParent<DelegateDemo>();
        ins.GetComponentInParent<Inheritance>();
        ins.GetComponentInParent<CLRRedirectionDemo>();
        ins.GetComponentInParent<CoroutineDemo>();
        // Adaptor is a nested type, reached through its enclosing MonoBehaviourAdapter. Its lookup
        // behaves like any other: the first Adaptor found from ins upward, or null.
        ins.GetComponentInParent<MonoBehaviourAdapter.Adaptor>();
        ins.GetComponentInParent<MonoBehaviourDemo>();
        ins.GetComponentInParent<ReflectionDemo>();
        ins.GetComponentInParent<LitJsonDemo>();
        ins.GetComponentInParent<ValueTypeBindingDemo>();
        ins.GetComponentInParent<AlwaysLookAtNextPosition>();
        ins.GetComponentInParent<CameraShakerController>();
        ins.GetComponentInParent<Delay>();
        ins.GetComponentInParent<DelayDestroy>();
        ins.GetComponentInParent<EffectOrderUtil>();
        ins.GetComponentInParent<EffectTextGradient>();
        ins.GetComponentInParent<BlurBg>();
        ins.GetComponentInParent<BlurEffect>();
        ins.GetComponentInParent<ModelAlpha>();
        ins.GetComponentInParent<MovingTracker>();
        ins.GetComponentInParent<Orbit2D>();
        ins.GetComponentInParent<PrefabLightmapData>();
        ins.GetComponentInParent<ShipDie>();
        ins.GetComponentInParent<StarFlickering_world>();
        ins.GetComponentInParent<TouchRotateModel>();
        ins.GetComponentInParent<TrailDelayActive>();
        ins.GetComponentInParent<UIDepth>();
        ins.GetComponentInParent<_AnimationRandomDelay>();
        ins.GetComponentInParent<_AnimatorContinueOnEnable>();
        ins.GetComponentInParent<_BillBoard>();
        ins.GetComponentInParent<_BillBoard_UpdatePerFrame>();
        ins.GetComponentInParent<_CameraMove>();
        ins.GetComponentInParent<_CameraMove_Galaxy>();
        ins.GetComponentInParent<_ItemVisibleSetting>();
        ins.GetComponentInParent<_WorldTouchPanel>();
        // Lookups run one after another, each walking the hierarchy again from ins. With 293 calls
        // and ins three levels deep, up to 293 × 4 = 1172 object checks can run per invocation.
        ins.GetComponentInParent<AudioManager>();
        ins.GetComponentInParent<SoundTrigger>();
        ins.GetComponentInParent<TimeManager>();
        ins.GetComponentInParent<UpdateManager>();
        ins.GetComponentInParent<_Scheduler>();
        ins.GetComponentInParent<FeatureSwitch>();
        ins.GetComponentInParent<_LoadingProfiler>();
        ins.GetComponentInParent<_SwitchServerList>();
        ins.GetComponentInParent<QuickLocalize>();
        // _JDHttp and _JDSocketManager are only located here, never used. Finding or not finding
        // them has no side effect on their state.
        ins.GetComponentInParent<_JDHttp>();
        ins.GetComponentInParent<_JDSocketManager>();
        ins.GetComponentInParent<_NetworkLoading>();
        ins.GetComponentInParent<_TouchBlockLayer>();
        ins.GetComponentInParent<ReassignShader>();
        ins.GetComponentInParent<_AssetsManager>();
        ins.GetComponentInParent<LocalAccount>();
        ins.GetComponentInParent<SDKCallback>();
        ins.GetComponentInParent<CameraAdapt>();
        ins.GetComponentInParent<ContinuousSlider>();
        // EmptyButton is written under the UnityEngine.UI namespace, but it sits among the
        // non-engine types. It resolves to whichever declaration of that name is in that namespace
        // at compile time.
        ins.GetComponentInParent<UnityEngine.UI.EmptyButton>();
        ins.GetComponentInParent<InputFieldLimit>();
        ins.GetComponentInParent<JDCanvasScaler>();
        ins.GetComponentInParent<ObjectGroup>();
        ins.GetComponentInParent<Text4Coord>();
        ins.GetComponentInParent<TextUnderLine>();
        ins.GetComponentInParent<UIPolygon>();
        ins.GetComponentInParent<VerticalAdaptElement>();
        ins.GetComponentInParent<CameraRotateRound>();
        // The _Alert entries and the _Hint pair are separate types, so each one needs its own call
        // even where the names are close.
        ins.GetComponentInParent<_AlertError>();
        ins.GetComponentInParent<_AlertLoading>();
        ins.GetComponentInParent<_AlertOk>();
        ins.GetComponentInParent<_AlertYesNo>();
        ins.GetComponentInParent<_FpsCounter>();
        ins.GetComponentInParent<_Hint>();
        ins.GetComponentInParent<_HintOld>();
        ins.GetComponentInParent<Downloader>();
        ins.GetComponentInParent<TestTemplate>();
        // The interface section begins here. Unity accepts an interface as T and returns the first
        // component from ins upward that implements it. IEnumerable can therefore match any
        // component class that implements it.
        ins.GetComponentInParent<System.Collections.IEnumerable>();
        ins.GetComponentInParent<UnityEngine.ICanvasRaycastFilter>();
        // IEventSystemHandler, on the next line, is the base interface of the pointer, drag,
        // scroll, selection, move, submit and cancel handlers listed here. A lookup for it can
        // match a component implementing any of them.
        ins.GetComponentInParent<UnityEngine.EventSystems.IPointerEnterHandler>();
        ins.GetComponentInParent<UnityEngine.EventSystems.IEventSystemHandler>();
        ins.GetComponentInParent<UnityEngine.EventSystems.IPointerExitHandler>();
        ins.GetComponentInParent<UnityEngine.EventSystems.IPointerDownHandler>();
        ins.GetComponentInParent<UnityEngine.EventSystems.IPointerUpHandler>();
        ins.GetComponentInParent<UnityEngine.EventSystems.IPointerClickHandler>();
        ins.GetComponentInParent<UnityEngine.EventSystems.IInitializePotentialDragHandler>();
        ins.GetComponentInParent<UnityEngine.EventSystems.IBeginDragHandler>();
        ins.GetComponentInParent<UnityEngine.EventSystems.IDragHandler>();
        ins.GetComponentInParent<UnityEngine.EventSystems.IEndDragHandler>();
        ins.GetComponentInParent<UnityEngine.EventSystems.IDropHandler>();
        ins.GetComponentInParent<UnityEngine.EventSystems.IScrollHandler>();
        ins.GetComponentInParent<UnityEngine.EventSystems.IUpdateSelectedHandler>();
        ins.GetComponentInParent<UnityEngine.EventSystems.ISelectHandler>();
        ins.GetComponentInParent<UnityEngine.EventSystems.IDeselectHandler>();
        ins.GetComponentInParent<UnityEngine.EventSystems.IMoveHandler>();
        ins.GetComponentInParent<UnityEngine.EventSystems.ISubmitHandler>();
        ins.GetComponentInParent<UnityEngine.EventSystems.ICancelHandler>();
        // ICanvasElement, ILayoutElement, IClippable, IMaskable and the other UI interfaces are
        // matched the same way. ILayoutGroup and ILayoutSelfController extend ILayoutController,
        // so their matches also satisfy that broader call.
        ins.GetComponentInParent<UnityEngine.UI.ICanvasElement>();
        ins.GetComponentInParent<UnityEngine.ISerializationCallbackReceiver>();
        ins.GetComponentInParent<UnityEngine.UI.ILayoutElement>();
        ins.GetComponentInParent<UnityEngine.UI.IClippable>();
        ins.GetComponentInParent<UnityEngine.UI.IMaskable>();
        ins.GetComponentInParent<UnityEngine.UI.IMaterialModifier>();
        ins.GetComponentInParent<UnityEngine.UI.IClipper>();
        ins.GetComponentInParent<UnityEngine.UI.ILayoutGroup>();
        ins.GetComponentInParent<UnityEngine.UI.ILayoutController>();
        ins.GetComponentInParent<UnityEngine.UI.ILayoutSelfController>();
        ins.GetComponentInParent<UnityEngine.UI.ILayoutIgnorer>();
        ins.GetComponentInParent<UnityEngine.UI.IMeshModifier>();
        // ILocalizationParamsManager is an interface, so, like the engine interfaces above, it
        // resolves against implementing components rather than a base class.
        ins.GetComponentInParent<I2.Loc.ILocalizationParamsManager>();
        ins.GetComponentInParent<_PlanetEffect>();
        // The last entry names a type nested inside the ILRuntime runtime environment namespace.
        // It is treated exactly like every other T: a hierarchy walk from ins with the result
        // thrown away.
        ins.GetComponentInParent<ILRuntime.Runtime.Enviorment.CrossBindingAdaptorType>();
    }
}
