internal partial class CLR_StaticRef
{
    /// <summary>
    /// Takes one component and calls the generic GetComponentsInParent&lt;T&gt;() on it once for
    /// each of the 293 type arguments below, discarding every returned array. The method returns
    /// nothing and touches no fields. No call depends on an earlier one, so a line can be added,
    /// removed or reordered without changing the others. A null ins makes the first call throw
    /// NullReferenceException, and none of the later calls then run.
    /// </summary>
    public static void Method_Component_GetComponentsInParent(UnityEngine.Component ins)
    {
        // With no argument, GetComponentsInParent<T>() searches the GameObject that ins is
        // attached to, then each ancestor up the Transform hierarchy, skipping inactive objects.
        // It returns a new T[] that is empty, not null, when nothing matches. Behaviour is a base
        // class, so this single call already returns instances of subclasses such as Camera, Light
        // and every MonoBehaviour, each of which is also queried on its own further down.
        ins.GetComponentsInParent<UnityEngine.Behaviour>();
        ins.GetComponentsInParent<UnityEngine.BillboardRenderer>();
        ins.GetComponentsInParent<UnityEngine.Camera>();
        ins.GetComponentsInParent<UnityEngine.FlareLayer>();
        ins.GetComponentsInParent<UnityEngine.OcclusionArea>();
        ins.GetComponentsInParent<UnityEngine.OcclusionPortal>();
        ins.GetComponentsInParent<UnityEngine.MeshFilter>();
        ins.GetComponentsInParent<UnityEngine.SkinnedMeshRenderer>();
        ins.GetComponentsInParent<UnityEngine.LensFlare>();
        // Renderer matches derived types too. A chain holding a MeshRenderer on the object and a
        // SpriteRenderer on its parent yields a two-element array here, and each of those
        // components shows up again in its own call below. The overlap has no effect because no
        // result is kept.
        ins.GetComponentsInParent<UnityEngine.Renderer>();
        ins.GetComponentsInParent<UnityEngine.Projector>();
        ins.GetComponentsInParent<UnityEngine.Skybox>();
        ins.GetComponentsInParent<UnityEngine.TrailRenderer>();
        ins.GetComponentsInParent<UnityEngine.LineRenderer>();
        ins.GetComponentsInParent<UnityEngine.MeshRenderer>();
        ins.GetComponentsInParent<UnityEngine.GUIElement>();
        ins.GetComponentsInParent<UnityEngine.GUITexture>();
        ins.GetComponentsInParent<UnityEngine.GUILayer>();
        ins.GetComponentsInParent<UnityEngine.Light>();
        ins.GetComponentsInParent<UnityEngine.LightProbeGroup>();
        ins.GetComponentsInParent<UnityEngine.LightProbeProxyVolume>();
        ins.GetComponentsInParent<UnityEngine.LODGroup>();
        ins.GetComponentsInParent<UnityEngine.MonoBehaviour>();
        ins.GetComponentsInParent<UnityEngine.NetworkView>();
        ins.GetComponentsInParent<UnityEngine.ReflectionProbe>();
        ins.GetComponentsInParent<UnityEngine.SpriteRenderer>();
        ins.GetComponentsInParent<UnityEngine.WindZone>();
        // Every GameObject carries exactly one Transform, so this call returns one element per
        // active object walked. For example, a component on an object with two active ancestors
        // gets an array of three Transforms, starting with its own.
        ins.GetComponentsInParent<UnityEngine.Transform>();
        // RectTransform derives from Transform, so this returns only those objects from the
        // Transform result whose Transform is a RectTransform.
        ins.GetComponentsInParent<UnityEngine.RectTransform>();
        ins.GetComponentsInParent<UnityEngine.Rendering.SortingGroup>();
        ins.GetComponentsInParent<UnityEngine.ParticleSystem>();
        ins.GetComponentsInParent<UnityEngine.ParticleSystemRenderer>();
        ins.GetComponentsInParent<UnityEngine.Rigidbody>();
        // Joint is the base of HingeJoint, SpringJoint, FixedJoint, CharacterJoint and
        // ConfigurableJoint, listed next. A HingeJoint on a parent is therefore returned both by
        // this call and by the HingeJoint call.
        ins.GetComponentsInParent<UnityEngine.Joint>();
        ins.GetComponentsInParent<UnityEngine.HingeJoint>();
        ins.GetComponentsInParent<UnityEngine.SpringJoint>();
        ins.GetComponentsInParent<UnityEngine.FixedJoint>();
        ins.GetComponentsInParent<UnityEngine.CharacterJoint>();
        ins.GetComponentsInParent<UnityEngine.ConfigurableJoint>();
        ins.GetComponentsInParent<UnityEngine.ConstantForce>();
        // Collider covers the 3D collider types: BoxCollider, SphereCollider, MeshCollider,
        // CapsuleCollider, CharacterController, WheelCollider and TerrainCollider. They match here
        // whether or not they also have their own line.
        ins.GetComponentsInParent<UnityEngine.Collider>();
        ins.GetComponentsInParent<UnityEngine.BoxCollider>();
        ins.GetComponentsInParent<UnityEngine.SphereCollider>();
        ins.GetComponentsInParent<UnityEngine.MeshCollider>();
        ins.GetComponentsInParent<UnityEngine.CapsuleCollider>();
        ins.GetComponentsInParent<UnityEngine.CharacterController>();
        // 2D physics types form a separate hierarchy from the 3D ones, and Collider2D does not
        // derive from Collider. A BoxCollider2D is returned by the Collider2D and BoxCollider2D
        // calls but never by the Collider call above.
        ins.GetComponentsInParent<UnityEngine.CircleCollider2D>();
        ins.GetComponentsInParent<UnityEngine.BoxCollider2D>();
        // Joint2D and AnchoredJoint2D are base classes of several of the 2D joint types listed
        // after them. A single joint component can therefore appear in the result of more than one
        // of these calls.
        ins.GetComponentsInParent<UnityEngine.Joint2D>();
        ins.GetComponentsInParent<UnityEngine.AreaEffector2D>();
        ins.GetComponentsInParent<UnityEngine.PlatformEffector2D>();
        ins.GetComponentsInParent<UnityEngine.Rigidbody2D>();
        ins.GetComponentsInParent<UnityEngine.Collider2D>();
        ins.GetComponentsInParent<UnityEngine.EdgeCollider2D>();
        ins.GetComponentsInParent<UnityEngine.CapsuleCollider2D>();
        ins.GetComponentsInParent<UnityEngine.CompositeCollider2D>();
        ins.GetComponentsInParent<UnityEngine.PolygonCollider2D>();
        ins.GetComponentsInParent<UnityEngine.AnchoredJoint2D>();
        ins.GetComponentsInParent<UnityEngine.SpringJoint2D>();
        ins.GetComponentsInParent<UnityEngine.DistanceJoint2D>();
        ins.GetComponentsInParent<UnityEngine.FrictionJoint2D>();
        ins.GetComponentsInParent<UnityEngine.HingeJoint2D>();
        ins.GetComponentsInParent<UnityEngine.RelativeJoint2D>();
        ins.GetComponentsInParent<UnityEngine.SliderJoint2D>();
        ins.GetComponentsInParent<UnityEngine.TargetJoint2D>();
        ins.GetComponentsInParent<UnityEngine.FixedJoint2D>();
        ins.GetComponentsInParent<UnityEngine.WheelJoint2D>();
        // PhysicsUpdateBehaviour2D is the base of ConstantForce2D and Effector2D. Effector2D in
        // turn is the base of the area, buoyancy, point, surface and platform effectors. One
        // effector on a parent is thus found by up to three of the calls in this group.
        ins.GetComponentsInParent<UnityEngine.PhysicsUpdateBehaviour2D>();
        ins.GetComponentsInParent<UnityEngine.ConstantForce2D>();
        ins.GetComponentsInParent<UnityEngine.Effector2D>();
        ins.GetComponentsInParent<UnityEngine.BuoyancyEffector2D>();
        ins.GetComponentsInParent<UnityEngine.PointEffector2D>();
        ins.GetComponentsInParent<UnityEngine.SurfaceEffector2D>();
        ins.GetComponentsInParent<UnityEngine.WheelCollider>();
        ins.GetComponentsInParent<UnityEngine.Cloth>();
        ins.GetComponentsInParent<UnityEngine.AI.NavMeshAgent>();
        ins.GetComponentsInParent<UnityEngine.AI.NavMeshObstacle>();
        ins.GetComponentsInParent<UnityEngine.AI.OffMeshLink>();
        ins.GetComponentsInParent<UnityEngine.AudioSource>();
        ins.GetComponentsInParent<UnityEngine.AudioLowPassFilter>();
        ins.GetComponentsInParent<UnityEngine.AudioHighPassFilter>();
        ins.GetComponentsInParent<UnityEngine.AudioReverbFilter>();
        // AudioBehaviour is the base of AudioSource and AudioListener, so both of those are also
        // returned here, alongside their own calls.
        ins.GetComponentsInParent<UnityEngine.AudioBehaviour>();
        ins.GetComponentsInParent<UnityEngine.AudioListener>();
        ins.GetComponentsInParent<UnityEngine.AudioReverbZone>();
        ins.GetComponentsInParent<UnityEngine.AudioDistortionFilter>();
        ins.GetComponentsInParent<UnityEngine.AudioEchoFilter>();
        ins.GetComponentsInParent<UnityEngine.AudioChorusFilter>();
        ins.GetComponentsInParent<UnityEngine.Animator>();
        ins.GetComponentsInParent<UnityEngine.Animation>();
        ins.GetComponentsInParent<UnityEngine.Terrain>();
        ins.GetComponentsInParent<UnityEngine.Tree>();
        ins.GetComponentsInParent<UnityEngine.GUIText>();
        ins.GetComponentsInParent<UnityEngine.TextMesh>();
        ins.GetComponentsInParent<UnityEngine.Canvas>();
        ins.GetComponentsInParent<UnityEngine.CanvasGroup>();
        ins.GetComponentsInParent<UnityEngine.CanvasRenderer>();
        ins.GetComponentsInParent<UnityEngine.TerrainCollider>();
        ins.GetComponentsInParent<UnityEngine.Networking.Match.NetworkMatch>();
        ins.GetComponentsInParent<UnityEngine.Video.VideoPlayer>();
        // UIBehaviour is the base of the event-system types listed here and of the UnityEngine.UI
        // components below. The UIBehaviour call therefore matches every one of them found on the
        // chain, including input modules, raycasters, graphics and selectables.
        ins.GetComponentsInParent<UnityEngine.EventSystems.EventSystem>();
        ins.GetComponentsInParent<UnityEngine.EventSystems.EventTrigger>();
        ins.GetComponentsInParent<UnityEngine.EventSystems.UIBehaviour>();
        ins.GetComponentsInParent<UnityEngine.EventSystems.BaseInput>();
        ins.GetComponentsInParent<UnityEngine.EventSystems.BaseInputModule>();
        ins.GetComponentsInParent<UnityEngine.EventSystems.PointerInputModule>();
        ins.GetComponentsInParent<UnityEngine.EventSystems.StandaloneInputModule>();
        ins.GetComponentsInParent<UnityEngine.EventSystems.BaseRaycaster>();
        ins.GetComponentsInParent<UnityEngine.EventSystems.Physics2DRaycaster>();
        ins.GetComponentsInParent<UnityEngine.EventSystems.PhysicsRaycaster>();
        // Button, Dropdown, InputField, Scrollbar, Slider and Toggle all derive from Selectable.
        // Each of them is returned both by its own call and by the Selectable call further down.
        ins.GetComponentsInParent<UnityEngine.UI.Button>();
        ins.GetComponentsInParent<UnityEngine.UI.Dropdown>();
        // Graphic is the base of MaskableGraphic, which is in turn the base of Image, RawImage and
        // Text. An Image on the object is therefore counted in three results: Graphic,
        // MaskableGraphic and Image.
        ins.GetComponentsInParent<UnityEngine.UI.Graphic>();
        ins.GetComponentsInParent<UnityEngine.UI.GraphicRaycaster>();
        ins.GetComponentsInParent<UnityEngine.UI.Image>();
        ins.GetComponentsInParent<UnityEngine.UI.InputField>();
        ins.GetComponentsInParent<UnityEngine.UI.Mask>();
        ins.GetComponentsInParent<UnityEngine.UI.MaskableGraphic>();
        ins.GetComponentsInParent<UnityEngine.UI.RawImage>();
        ins.GetComponentsInParent<UnityEngine.UI.RectMask2D>();
        ins.GetComponentsInParent<UnityEngine.UI.Scrollbar>();
        ins.GetComponentsInParent<UnityEngine.UI.ScrollRect>();
        ins.GetComponentsInParent<UnityEngine.UI.Selectable>();
        ins.GetComponentsInParent<UnityEngine.UI.Slider>();
        ins.GetComponentsInParent<UnityEngine.UI.Text>();
        ins.GetComponentsInParent<UnityEngine.UI.Toggle>();
        ins.GetComponentsInParent<UnityEngine.UI.ToggleGroup>();
        ins.GetComponentsInParent<UnityEngine.UI.AspectRatioFitter>();
        ins.GetComponentsInParent<UnityEngine.UI.CanvasScaler>();
        ins.GetComponentsInParent<UnityEngine.UI.ContentSizeFitter>();
        ins.GetComponentsInParent<UnityEngine.UI.GridLayoutGroup>();
        ins.GetComponentsInParent<UnityEngine.UI.HorizontalLayoutGroup>();
        // HorizontalOrVerticalLayoutGroup is the base of the horizontal and vertical groups.
        // LayoutGroup is the base of all three groups and of GridLayoutGroup, so these calls
        // overlap in the same way as the ones above.
        ins.GetComponentsInParent<UnityEngine.UI.HorizontalOrVerticalLayoutGroup>();
        ins.GetComponentsInParent<UnityEngine.UI.LayoutElement>();
        ins.GetComponentsInParent<UnityEngine.UI.LayoutGroup>();
        ins.GetComponentsInParent<UnityEngine.UI.VerticalLayoutGroup>();
        // BaseMeshEffect is the base of Shadow and PositionAsUV1, and Outline derives from Shadow.
        // An Outline is returned by the BaseMeshEffect, Shadow and Outline calls.
        ins.GetComponentsInParent<UnityEngine.UI.BaseMeshEffect>();
        ins.GetComponentsInParent<UnityEngine.UI.Outline>();
        ins.GetComponentsInParent<UnityEngine.UI.PositionAsUV1>();
        ins.GetComponentsInParent<UnityEngine.UI.Shadow>();
        // From this line on, most type arguments come from outside the UnityEngine namespace. The
        // same search rules apply to them: only instances attached to the object or its active
        // ancestors are returned, in a fresh array per call.
        ins.GetComponentsInParent<BuglyInit>();
        ins.GetComponentsInParent<EZCameraShake.CameraShaker>();
        ins.GetComponentsInParent<I2.CoroutineManager>();
        ins.GetComponentsInParent<I2.Loc.CoroutineManager>();
        ins.GetComponentsInParent<I2.Loc.LanguageSource>();
        ins.GetComponentsInParent<I2.Loc.Localize>();
        ins.GetComponentsInParent<I2.Loc.LocalizeDropdown>();
        ins.GetComponentsInParent<I2.Loc.AutoChangeCultureInfo>();
        ins.GetComponentsInParent<I2.Loc.LocalizationParamsManager>();
        ins.GetComponentsInParent<I2.Loc.RegisterGlobalParameters>();
        ins.GetComponentsInParent<I2.Loc.ResourceManager>();
        ins.GetComponentsInParent<I2.Loc.SetLanguage>();
        ins.GetComponentsInParent<WeaponController>();
        ins.GetComponentsInParent<_BattleEffectSystem>();
        ins.GetComponentsInParent<_BattlePreload>();
        ins.GetComponentsInParent<__Game__>();
        ins.GetComponentsInParent<_ChangePlayerImg>();
        ins.GetComponentsInParent<_LoginBg>();
        ins.GetComponentsInParent<_LoginLogo>();
        ins.GetComponentsInParent<_OpDirector>();
        ins.GetComponentsInParent<_StartAnimation>();
        ins.GetComponentsInParent<TouchDrag>();
        ins.GetComponentsInParent<_CityTouchMove>();
        ins.GetComponentsInParent<_ModelClickable>();
        ins.GetComponentsInParent<_SubTitle>();
        ins.GetComponentsInParent<CameraToSpaceScroll>();
        ins.GetComponentsInParent<_LightPotRunner>();
        ins.GetComponentsInParent<_PirateAnim>();
        ins.GetComponentsInParent<_TextCountNum>();
        ins.GetComponentsInParent<_TextCountNumber>();
        ins.GetComponentsInParent<_TextCountTime>();
        ins.GetComponentsInParent<SetGridVisible>();
        ins.GetComponentsInParent<ImageShine>();
        ins.GetComponentsInParent<_SBG_broadcast>();
        ins.GetComponentsInParent<_SBG_fleetShip>();
        ins.GetComponentsInParent<_SBG_joinPanel>();
        ins.GetComponentsInParent<_SBG_planetPanel>();
        ins.GetComponentsInParent<_SpaceBattleGuide>();
        ins.GetComponentsInParent<_AreaBoard>();
        ins.GetComponentsInParent<_BaseWarpEffectControl>();
        ins.GetComponentsInParent<_FleetLine>();
        ins.GetComponentsInParent<_GalaxyRotate>();
        ins.GetComponentsInParent<_Galaxy_NameTag>();
        ins.GetComponentsInParent<_SpaceScroll>();
        ins.GetComponentsInParent<_WorldMeteor>();
        ins.GetComponentsInParent<HelloWorld>();
        ins.GetComponentsInParent<Invocation>();
        ins.GetComponentsInParent<DelegateDemo>();
        ins.GetComponentsInParent<Inheritance>();
        ins.GetComponentsInParent<CLRRedirectionDemo>();
        ins.GetComponentsInParent<CoroutineDemo>();
        // The nested type is used exactly as named. It is queried like any other type argument,
        // and an empty array comes back when no instance sits on the chain.
        ins.GetComponentsInParent<MonoBehaviourAdapter.Adaptor>();
        ins.GetComponentsInParent<MonoBehaviourDemo>();
        ins.GetComponentsInParent<ReflectionDemo>();
        ins.GetComponentsInParent<LitJsonDemo>();
        ins.GetComponentsInParent<ValueTypeBindingDemo>();
        ins.GetComponentsInParent<AlwaysLookAtNextPosition>();
        ins.GetComponentsInParent<CameraShakerController>();
        ins.GetComponentsInParent<Delay>();
        ins.GetComponentsInParent<DelayDestroy>();
        ins.GetComponentsInParent<EffectOrderUtil>();
        ins.GetComponentsInParent<EffectTextGradient>();
        ins.GetComponentsInParent<BlurBg>();
        ins.GetComponentsInParent<BlurEffect>();
        ins.GetComponentsInParent<ModelAlpha>();
        ins.GetComponentsInParent<MovingTracker>();
        ins.GetComponentsInParent<Orbit2D>();
        ins.GetComponentsInParent<PrefabLightmapData>();
        ins.GetComponentsInParent<ShipDie>();
        ins.GetComponentsInParent<StarFlickering_world>();
        ins.GetComponentsInParent<TouchRotateModel>();
        ins.GetComponentsInParent<TrailDelayActive>();
        ins.GetComponentsInParent<UIDepth>();
        ins.GetComponentsInParent<_AnimationRandomDelay>();
        ins.GetComponentsInParent<_AnimatorContinueOnEnable>();
        ins.GetComponentsInParent<_BillBoard>();
        ins.GetComponentsInParent<_BillBoard_UpdatePerFrame>();
        ins.GetComponentsInParent<_CameraMove>();
        ins.GetComponentsInParent<_CameraMove_Galaxy>();
        ins.GetComponentsInParent<_ItemVisibleSetting>();
        ins.GetComponentsInParent<_WorldTouchPanel>();
        ins.GetComponentsInParent<AudioManager>();
        ins.GetComponentsInParent<SoundTrigger>();
        ins.GetComponentsInParent<TimeManager>();
        ins.GetComponentsInParent<UpdateManager>();
        ins.GetComponentsInParent<_Scheduler>();
        ins.GetComponentsInParent<FeatureSwitch>();
        ins.GetComponentsInParent<_LoadingProfiler>();
        ins.GetComponentsInParent<_SwitchServerList>();
        ins.GetComponentsInParent<QuickLocalize>();
        ins.GetComponentsInParent<_JDHttp>();
        ins.GetComponentsInParent<_JDSocketManager>();
        ins.GetComponentsInParent<_NetworkLoading>();
        ins.GetComponentsInParent<_TouchBlockLayer>();
        ins.GetComponentsInParent<ReassignShader>();
        ins.GetComponentsInParent<_AssetsManager>();
        ins.GetComponentsInParent<LocalAccount>();
        ins.GetComponentsInParent<SDKCallback>();
        ins.GetComponentsInParent<CameraAdapt>();
        ins.GetComponentsInParent<ContinuousSlider>();
        // This type is named under the UnityEngine.UI namespace but is queried by the same generic
        // call as every other line, with no special handling.
        ins.GetComponentsInParent<UnityEngine.UI.EmptyButton>();
        ins.GetComponentsInParent<InputFieldLimit>();
        ins.GetComponentsInParent<JDCanvasScaler>();
        ins.GetComponentsInParent<ObjectGroup>();
        ins.GetComponentsInParent<Text4Coord>();
        ins.GetComponentsInParent<TextUnderLine>();
        ins.GetComponentsInParent<UIPolygon>();
        ins.GetComponentsInParent<VerticalAdaptElement>();
        ins.GetComponentsInParent<CameraRotateRound>();
        ins.GetComponentsInParent<_AlertError>();
        ins.GetComponentsInParent<_AlertLoading>();
        ins.GetComponentsInParent<_AlertOk>();
        ins.GetComponentsInParent<_AlertYesNo>();
        ins.GetComponentsInParent<_FpsCounter>();
        ins.GetComponentsInParent<_Hint>();
        ins.GetComponentsInParent<_HintOld>();
        ins.GetComponentsInParent<Downloader>();
        ins.GetComponentsInParent<TestTemplate>();
        // The type arguments from here on are interfaces. For these, GetComponentsInParent<T>
        // returns every component on the chain whose class implements T. Transform implements
        // System.Collections.IEnumerable, so this call returns at least one element per active
        // object walked. For example, a component with two active ancestors gets at least three
        // elements.
        ins.GetComponentsInParent<System.Collections.IEnumerable>();
        ins.GetComponentsInParent<UnityEngine.ICanvasRaycastFilter>();
        // IEventSystemHandler is the base interface of every pointer, drag, drop, scroll,
        // selection, move, submit and cancel handler interface queried around it. Any component
        // implementing one of those is also returned by the IEventSystemHandler call.
        ins.GetComponentsInParent<UnityEngine.EventSystems.IPointerEnterHandler>();
        ins.GetComponentsInParent<UnityEngine.EventSystems.IEventSystemHandler>();
        ins.GetComponentsInParent<UnityEngine.EventSystems.IPointerExitHandler>();
        ins.GetComponentsInParent<UnityEngine.EventSystems.IPointerDownHandler>();
        ins.GetComponentsInParent<UnityEngine.EventSystems.IPointerUpHandler>();
        ins.GetComponentsInParent<UnityEngine.EventSystems.IPointerClickHandler>();
        ins.GetComponentsInParent<UnityEngine.EventSystems.IInitializePotentialDragHandler>();
        ins.GetComponentsInParent<UnityEngine.EventSystems.IBeginDragHandler>();
        ins.GetComponentsInParent<UnityEngine.EventSystems.IDragHandler>();
        ins.GetComponentsInParent<UnityEngine.EventSystems.IEndDragHandler>();
        ins.GetComponentsInParent<UnityEngine.EventSystems.IDropHandler>();
        ins.GetComponentsInParent<UnityEngine.EventSystems.IScrollHandler>();
        ins.GetComponentsInParent<UnityEngine.EventSystems.IUpdateSelectedHandler>();
        ins.GetComponentsInParent<UnityEngine.EventSystems.ISelectHandler>();
        ins.GetComponentsInParent<UnityEngine.EventSystems.IDeselectHandler>();
        ins.GetComponentsInParent<UnityEngine.EventSystems.IMoveHandler>();
        ins.GetComponentsInParent<UnityEngine.EventSystems.ISubmitHandler>();
        ins.GetComponentsInParent<UnityEngine.EventSystems.ICancelHandler>();
        // Graphic implements ICanvasElement, so every Image, RawImage or Text on the chain is
        // returned here as well as by the class-based calls above.
        ins.GetComponentsInParent<UnityEngine.UI.ICanvasElement>();
        ins.GetComponentsInParent<UnityEngine.ISerializationCallbackReceiver>();
        ins.GetComponentsInParent<UnityEngine.UI.ILayoutElement>();
        ins.GetComponentsInParent<UnityEngine.UI.IClippable>();
        ins.GetComponentsInParent<UnityEngine.UI.IMaskable>();
        ins.GetComponentsInParent<UnityEngine.UI.IMaterialModifier>();
        ins.GetComponentsInParent<UnityEngine.UI.IClipper>();
        // ILayoutGroup and ILayoutSelfController both extend ILayoutController. Components
        // implementing either of them also appear in the ILayoutController result on the next
        // line.
        ins.GetComponentsInParent<UnityEngine.UI.ILayoutGroup>();
        ins.GetComponentsInParent<UnityEngine.UI.ILayoutController>();
        ins.GetComponentsInParent<UnityEngine.UI.ILayoutSelfController>();
        ins.GetComponentsInParent<UnityEngine.UI.ILayoutIgnorer>();
        ins.GetComponentsInParent<UnityEngine.UI.IMeshModifier>();
        ins.GetComponentsInParent<I2.Loc.ILocalizationParamsManager>();
        ins.GetComponentsInParent<_PlanetEffect>();
        // This last call, like each one before it, allocates a new array that is dropped at once.
        // A full run of the method therefore costs 293 array allocations and 293 separate walks up
        // the same parent chain.
        ins.GetComponentsInParent<ILRuntime.Runtime.Enviorment.CrossBindingAdaptorType>();
    }
}
