/*
 * Calls GetComponentsInChildren<T>() on the given component once for each type in a long fixed
 * list and discards every array it returns. Nothing is stored, returned or shared, so at runtime
 * the calls only walk the hierarchy, allocate arrays and may raise exceptions. The lasting effect
 * is in the compiled IL, where each line references its own closed instantiation of the generic
 * method. Comments split the list into three groups, run strictly top to bottom: engine and UI
 * types, project types, then interfaces.
 */
using UnityEngine;
using UnityEngine.UI;
partial class CLR_StaticRef
{
    /// <summary>
    /// Each call searches ins's GameObject and its descendants. ins must be non-null, because the
    /// first call is an instance call: a null ins throws NullReferenceException there and no later
    /// line runs. The same holds partway down the list, since an exception from any entry skips
    /// every entry below it. The method touches no fields and returns nothing, so repeated calls
    /// have the same effect apart from the allocations.
    /// </summary>
    public static void Method_Component_GetComponentsInChildren(Component ins)
    {
        //1.Unity
        ins.GetComponentsInChildren<UnityEngine.Behaviour>();
        // Every entry uses the parameterless overload, so includeInactive is false. Components on
        // inactive GameObjects in the subtree are left out of each array, which is then dropped
        // anyway.
        ins.GetComponentsInChildren<UnityEngine.BillboardRenderer>();
        ins.GetComponentsInChildren<UnityEngine.Camera>();
        ins.GetComponentsInChildren<UnityEngine.FlareLayer>();
        ins.GetComponentsInChildren<UnityEngine.OcclusionArea>();
        ins.GetComponentsInChildren<UnityEngine.OcclusionPortal>();
        ins.GetComponentsInChildren<UnityEngine.MeshFilter>();
        ins.GetComponentsInChildren<UnityEngine.SkinnedMeshRenderer>();
        ins.GetComponentsInChildren<UnityEngine.LensFlare>();
        // Base types and their subclasses both get lines because each type argument is its own
        // instantiation. At runtime, GetComponentsInChildren<Renderer>() already finds
        // MeshRenderer and SkinnedMeshRenderer components, but it returns Renderer[]. That makes
        // it a different closed method from GetComponentsInChildren<MeshRenderer>(), which returns
        // MeshRenderer[]. Deleting the MeshRenderer line removes that instantiation even though
        // the Renderer line stays.
        ins.GetComponentsInChildren<UnityEngine.Renderer>();
        ins.GetComponentsInChildren<UnityEngine.Projector>();
        ins.GetComponentsInChildren<UnityEngine.Skybox>();
        ins.GetComponentsInChildren<UnityEngine.TrailRenderer>();
        ins.GetComponentsInChildren<UnityEngine.LineRenderer>();
        ins.GetComponentsInChildren<UnityEngine.MeshRenderer>();
        ins.GetComponentsInChildren<UnityEngine.GUIElement>();
        ins.GetComponentsInChildren<UnityEngine.GUITexture>();
        ins.GetComponentsInChildren<UnityEngine.GUILayer>();
        ins.GetComponentsInChildren<UnityEngine.Light>();
        ins.GetComponentsInChildren<UnityEngine.LightProbeGroup>();
        ins.GetComponentsInChildren<UnityEngine.LightProbeProxyVolume>();
        ins.GetComponentsInChildren<UnityEngine.LODGroup>();
        // At runtime this matches every script component in the subtree, project scripts included.
        // The project types further down still need their own lines, because a base type argument
        // does not produce their instantiations.
        ins.GetComponentsInChildren<UnityEngine.MonoBehaviour>();
        ins.GetComponentsInChildren<UnityEngine.NetworkView>();
        ins.GetComponentsInChildren<UnityEngine.ReflectionProbe>();
        ins.GetComponentsInChildren<UnityEngine.SpriteRenderer>();
        ins.GetComponentsInChildren<UnityEngine.WindZone>();
        // Every GameObject has a Transform, so in an all-active hierarchy this array holds one
        // entry per object in the subtree, ins's own included. For example, ins on a root with two
        // active children gives three entries.
        ins.GetComponentsInChildren<UnityEngine.Transform>();
        ins.GetComponentsInChildren<UnityEngine.RectTransform>();
        ins.GetComponentsInChildren<UnityEngine.Rendering.SortingGroup>();
        ins.GetComponentsInChildren<UnityEngine.ParticleSystem>();
        ins.GetComponentsInChildren<UnityEngine.ParticleSystemRenderer>();
        ins.GetComponentsInChildren<UnityEngine.Rigidbody>();
        // Joint is the base of the 3D joints listed next. As with Renderer, this entry does not
        // stand in for them.
        ins.GetComponentsInChildren<UnityEngine.Joint>();
        ins.GetComponentsInChildren<UnityEngine.HingeJoint>();
        ins.GetComponentsInChildren<UnityEngine.SpringJoint>();
        ins.GetComponentsInChildren<UnityEngine.FixedJoint>();
        ins.GetComponentsInChildren<UnityEngine.CharacterJoint>();
        ins.GetComponentsInChildren<UnityEngine.ConfigurableJoint>();
        ins.GetComponentsInChildren<UnityEngine.ConstantForce>();
        ins.GetComponentsInChildren<UnityEngine.Collider>();
        ins.GetComponentsInChildren<UnityEngine.BoxCollider>();
        ins.GetComponentsInChildren<UnityEngine.SphereCollider>();
        ins.GetComponentsInChildren<UnityEngine.MeshCollider>();
        ins.GetComponentsInChildren<UnityEngine.CapsuleCollider>();
        ins.GetComponentsInChildren<UnityEngine.CharacterController>();
        ins.GetComponentsInChildren<UnityEngine.CircleCollider2D>();
        ins.GetComponentsInChildren<UnityEngine.BoxCollider2D>();
        ins.GetComponentsInChildren<UnityEngine.Joint2D>();
        ins.GetComponentsInChildren<UnityEngine.AreaEffector2D>();
        ins.GetComponentsInChildren<UnityEngine.PlatformEffector2D>();
        ins.GetComponentsInChildren<UnityEngine.Rigidbody2D>();
        ins.GetComponentsInChildren<UnityEngine.Collider2D>();
        ins.GetComponentsInChildren<UnityEngine.EdgeCollider2D>();
        ins.GetComponentsInChildren<UnityEngine.CapsuleCollider2D>();
        ins.GetComponentsInChildren<UnityEngine.CompositeCollider2D>();
        ins.GetComponentsInChildren<UnityEngine.PolygonCollider2D>();
        // AnchoredJoint2D sits between Joint2D and several of the 2D joints around it, such as
        // HingeJoint2D. All three levels of that chain are listed, giving three separate
        // instantiations for one inheritance line.
        ins.GetComponentsInChildren<UnityEngine.AnchoredJoint2D>();
        ins.GetComponentsInChildren<UnityEngine.SpringJoint2D>();
        ins.GetComponentsInChildren<UnityEngine.DistanceJoint2D>();
        ins.GetComponentsInChildren<UnityEngine.FrictionJoint2D>();
        ins.GetComponentsInChildren<UnityEngine.HingeJoint2D>();
        ins.GetComponentsInChildren<UnityEngine.RelativeJoint2D>();
        ins.GetComponentsInChildren<UnityEngine.SliderJoint2D>();
        ins.GetComponentsInChildren<UnityEngine.TargetJoint2D>();
        ins.GetComponentsInChildren<UnityEngine.FixedJoint2D>();
        ins.GetComponentsInChildren<UnityEngine.WheelJoint2D>();
        ins.GetComponentsInChildren<UnityEngine.PhysicsUpdateBehaviour2D>();
        ins.GetComponentsInChildren<UnityEngine.ConstantForce2D>();
        ins.GetComponentsInChildren<UnityEngine.Effector2D>();
        ins.GetComponentsInChildren<UnityEngine.BuoyancyEffector2D>();
        ins.GetComponentsInChildren<UnityEngine.PointEffector2D>();
        ins.GetComponentsInChildren<UnityEngine.SurfaceEffector2D>();
        ins.GetComponentsInChildren<UnityEngine.WheelCollider>();
        ins.GetComponentsInChildren<UnityEngine.Cloth>();
        ins.GetComponentsInChildren<UnityEngine.AI.NavMeshAgent>();
        ins.GetComponentsInChildren<UnityEngine.AI.NavMeshObstacle>();
        ins.GetComponentsInChildren<UnityEngine.AI.OffMeshLink>();
        ins.GetComponentsInChildren<UnityEngine.AudioSource>();
        ins.GetComponentsInChildren<UnityEngine.AudioLowPassFilter>();
        ins.GetComponentsInChildren<UnityEngine.AudioHighPassFilter>();
        ins.GetComponentsInChildren<UnityEngine.AudioReverbFilter>();
        ins.GetComponentsInChildren<UnityEngine.AudioBehaviour>();
        ins.GetComponentsInChildren<UnityEngine.AudioListener>();
        ins.GetComponentsInChildren<UnityEngine.AudioReverbZone>();
        ins.GetComponentsInChildren<UnityEngine.AudioDistortionFilter>();
        ins.GetComponentsInChildren<UnityEngine.AudioEchoFilter>();
        ins.GetComponentsInChildren<UnityEngine.AudioChorusFilter>();
        ins.GetComponentsInChildren<UnityEngine.Animator>();
        ins.GetComponentsInChildren<UnityEngine.Animation>();
        ins.GetComponentsInChildren<UnityEngine.Terrain>();
        ins.GetComponentsInChildren<UnityEngine.Tree>();
        ins.GetComponentsInChildren<UnityEngine.GUIText>();
        ins.GetComponentsInChildren<UnityEngine.TextMesh>();
        ins.GetComponentsInChildren<UnityEngine.Canvas>();
        ins.GetComponentsInChildren<UnityEngine.CanvasGroup>();
        ins.GetComponentsInChildren<UnityEngine.CanvasRenderer>();
        ins.GetComponentsInChildren<UnityEngine.TerrainCollider>();
        ins.GetComponentsInChildren<UnityEngine.Networking.Match.NetworkMatch>();
        ins.GetComponentsInChildren<UnityEngine.Video.VideoPlayer>();
        // The EventSystems and UI entries from here down are fully qualified like the engine ones,
        // so each binds to the named type whatever the using directives bring into scope.
        ins.GetComponentsInChildren<UnityEngine.EventSystems.EventSystem>();
        ins.GetComponentsInChildren<UnityEngine.EventSystems.EventTrigger>();
        ins.GetComponentsInChildren<UnityEngine.EventSystems.UIBehaviour>();
        ins.GetComponentsInChildren<UnityEngine.EventSystems.BaseInput>();
        ins.GetComponentsInChildren<UnityEngine.EventSystems.BaseInputModule>();
        ins.GetComponentsInChildren<UnityEngine.EventSystems.PointerInputModule>();
        ins.GetComponentsInChildren<UnityEngine.EventSystems.StandaloneInputModule>();
        ins.GetComponentsInChildren<UnityEngine.EventSystems.BaseRaycaster>();
        ins.GetComponentsInChildren<UnityEngine.EventSystems.Physics2DRaycaster>();
        ins.GetComponentsInChildren<UnityEngine.EventSystems.PhysicsRaycaster>();
        ins.GetComponentsInChildren<UnityEngine.UI.Button>();
        ins.GetComponentsInChildren<UnityEngine.UI.Dropdown>();
        ins.GetComponentsInChildren<UnityEngine.UI.Graphic>();
        ins.GetComponentsInChildren<UnityEngine.UI.GraphicRaycaster>();
        ins.GetComponentsInChildren<UnityEngine.UI.Image>();
        ins.GetComponentsInChildren<UnityEngine.UI.InputField>();
        ins.GetComponentsInChildren<UnityEngine.UI.Mask>();
        ins.GetComponentsInChildren<UnityEngine.UI.MaskableGraphic>();
        ins.GetComponentsInChildren<UnityEngine.UI.RawImage>();
        ins.GetComponentsInChildren<UnityEngine.UI.RectMask2D>();
        ins.GetComponentsInChildren<UnityEngine.UI.Scrollbar>();
        ins.GetComponentsInChildren<UnityEngine.UI.ScrollRect>();
        ins.GetComponentsInChildren<UnityEngine.UI.Selectable>();
        ins.GetComponentsInChildren<UnityEngine.UI.Slider>();
        ins.GetComponentsInChildren<UnityEngine.UI.Text>();
        ins.GetComponentsInChildren<UnityEngine.UI.Toggle>();
        ins.GetComponentsInChildren<UnityEngine.UI.ToggleGroup>();
        ins.GetComponentsInChildren<UnityEngine.UI.AspectRatioFitter>();
        ins.GetComponentsInChildren<UnityEngine.UI.CanvasScaler>();
        ins.GetComponentsInChildren<UnityEngine.UI.ContentSizeFitter>();
        ins.GetComponentsInChildren<UnityEngine.UI.GridLayoutGroup>();
        ins.GetComponentsInChildren<UnityEngine.UI.HorizontalLayoutGroup>();
        // An abstract base is a valid type argument. HorizontalOrVerticalLayoutGroup, LayoutGroup
        // and BaseMeshEffect match instances of their concrete subclasses at runtime, such as
        // HorizontalLayoutGroup and VerticalLayoutGroup.
        ins.GetComponentsInChildren<UnityEngine.UI.HorizontalOrVerticalLayoutGroup>();
        ins.GetComponentsInChildren<UnityEngine.UI.LayoutElement>();
        ins.GetComponentsInChildren<UnityEngine.UI.LayoutGroup>();
        ins.GetComponentsInChildren<UnityEngine.UI.VerticalLayoutGroup>();
        ins.GetComponentsInChildren<UnityEngine.UI.BaseMeshEffect>();
        ins.GetComponentsInChildren<UnityEngine.UI.Outline>();
        ins.GetComponentsInChildren<UnityEngine.UI.PositionAsUV1>();
        ins.GetComponentsInChildren<UnityEngine.UI.Shadow>();

        //2.Assembly-CSharp

        ins.GetComponentsInChildren<BuglyInit>();
        // The project-side entries start here; some are written with a namespace and the rest by
        // simple name. Every simple name must resolve to exactly one type in scope, or this file
        // stops compiling.
        ins.GetComponentsInChildren<EZCameraShake.CameraShaker>();
        // I2.CoroutineManager and I2.Loc.CoroutineManager are two distinct types with the same
        // simple name. Both lines are needed, and each keeps its qualifier so the call binds to
        // that exact type.
        ins.GetComponentsInChildren<I2.CoroutineManager>();
        ins.GetComponentsInChildren<I2.Loc.CoroutineManager>();
        ins.GetComponentsInChildren<I2.Loc.LanguageSource>();
        ins.GetComponentsInChildren<I2.Loc.Localize>();
        ins.GetComponentsInChildren<I2.Loc.LocalizeDropdown>();
        ins.GetComponentsInChildren<I2.Loc.AutoChangeCultureInfo>();
        ins.GetComponentsInChildren<I2.Loc.LocalizationParamsManager>();
        ins.GetComponentsInChildren<I2.Loc.RegisterGlobalParameters>();
        ins.GetComponentsInChildren<I2.Loc.ResourceManager>();
        ins.GetComponentsInChildren<I2.Loc.SetLanguage>();
        ins.GetComponentsInChildren<WeaponController>();
        ins.GetComponentsInChildren<_BattleEffectSystem>();
        ins.GetComponentsInChildren<_BattlePreload>();
        ins.GetComponentsInChildren<__Game__>();
        ins.GetComponentsInChildren<_ChangePlayerImg>();
        ins.GetComponentsInChildren<_LoginBg>();
        ins.GetComponentsInChildren<_LoginLogo>();
        ins.GetComponentsInChildren<_OpDirector>();
        ins.GetComponentsInChildren<_StartAnimation>();
        ins.GetComponentsInChildren<TouchDrag>();
        ins.GetComponentsInChildren<_CityTouchMove>();
        ins.GetComponentsInChildren<_ModelClickable>();
        ins.GetComponentsInChildren<_SubTitle>();
        ins.GetComponentsInChildren<CameraToSpaceScroll>();
        ins.GetComponentsInChildren<_LightPotRunner>();
        ins.GetComponentsInChildren<_PirateAnim>();
        ins.GetComponentsInChildren<_TextCountNum>();
        // _TextCountNum and _TextCountNumber are separate types, not a repeated entry.
        ins.GetComponentsInChildren<_TextCountNumber>();
        ins.GetComponentsInChildren<_TextCountTime>();
        ins.GetComponentsInChildren<SetGridVisible>();

        ins.GetComponentsInChildren<ImageShine>();
        ins.GetComponentsInChildren<_SBG_broadcast>();
        ins.GetComponentsInChildren<_SBG_fleetShip>();
        ins.GetComponentsInChildren<_SBG_joinPanel>();
        ins.GetComponentsInChildren<_SBG_planetPanel>();
        ins.GetComponentsInChildren<_SpaceBattleGuide>();

        ins.GetComponentsInChildren<_AreaBoard>();
        ins.GetComponentsInChildren<_BaseWarpEffectControl>();
        ins.GetComponentsInChildren<_FleetLine>();
        ins.GetComponentsInChildren<_GalaxyRotate>();
        ins.GetComponentsInChildren<_Galaxy_NameTag>();
        ins.GetComponentsInChildren<_SpaceScroll>();
        ins.GetComponentsInChildren<_WorldMeteor>();

        ins.GetComponentsInChildren<HelloWorld>();
        ins.GetComponentsInChildren<Invocation>();
        ins.GetComponentsInChildren<DelegateDemo>();
        ins.GetComponentsInChildren<Inheritance>();
        ins.GetComponentsInChildren<CLRRedirectionDemo>();
        ins.GetComponentsInChildren<CoroutineDemo>();
        // Adaptor is reached through the MonoBehaviourAdapter qualifier, whether that names a
        // namespace or an enclosing type.
        ins.GetComponentsInChildren<MonoBehaviourAdapter.Adaptor>();
        ins.GetComponentsInChildren<MonoBehaviourDemo>();
        ins.GetComponentsInChildren<ReflectionDemo>();
        ins.GetComponentsInChildren<LitJsonDemo>();
        ins.GetComponentsInChildren<ValueTypeBindingDemo>();

        ins.GetComponentsInChildren<AlwaysLookAtNextPosition>();
        ins.GetComponentsInChildren<CameraShakerController>();
        ins.GetComponentsInChildren<Delay>();
        ins.GetComponentsInChildren<DelayDestroy>();
        ins.GetComponentsInChildren<EffectOrderUtil>();
        ins.GetComponentsInChildren<EffectTextGradient>();
        ins.GetComponentsInChildren<BlurBg>();
        ins.GetComponentsInChildren<BlurEffect>();
        ins.GetComponentsInChildren<ModelAlpha>();
        ins.GetComponentsInChildren<MovingTracker>();
        ins.GetComponentsInChildren<Orbit2D>();
        ins.GetComponentsInChildren<PrefabLightmapData>();
        ins.GetComponentsInChildren<ShipDie>();


        ins.GetComponentsInChildren<StarFlickering_world>();
        ins.GetComponentsInChildren<TouchRotateModel>();
        ins.GetComponentsInChildren<TrailDelayActive>();
        ins.GetComponentsInChildren<UIDepth>();
        ins.GetComponentsInChildren<_AnimationRandomDelay>();
        ins.GetComponentsInChildren<_AnimatorContinueOnEnable>();
        ins.GetComponentsInChildren<_BillBoard>();
        ins.GetComponentsInChildren<_BillBoard_UpdatePerFrame>();
        ins.GetComponentsInChildren<_CameraMove>();
        ins.GetComponentsInChildren<_CameraMove_Galaxy>();
        ins.GetComponentsInChildren<_ItemVisibleSetting>();
        ins.GetComponentsInChildren<_WorldTouchPanel>();
        ins.GetComponentsInChildren<AudioManager>();
        ins.GetComponentsInChildren<SoundTrigger>();
        ins.GetComponentsInChildren<TimeManager>();
        ins.GetComponentsInChildren<UpdateManager>();
        ins.GetComponentsInChildren<_Scheduler>();
        ins.GetComponentsInChildren<FeatureSwitch>();
        ins.GetComponentsInChildren<_LoadingProfiler>();
        ins.GetComponentsInChildren<_SwitchServerList>();
        ins.GetComponentsInChildren<QuickLocalize>();
        ins.GetComponentsInChildren<_JDHttp>();
        ins.GetComponentsInChildren<_JDSocketManager>();
        ins.GetComponentsInChildren<_NetworkLoading>();
        ins.GetComponentsInChildren<_TouchBlockLayer>();
        ins.GetComponentsInChildren<ReassignShader>();
        ins.GetComponentsInChildren<_AssetsManager>();
        ins.GetComponentsInChildren<LocalAccount>();

        ins.GetComponentsInChildren<SDKCallback>();
        ins.GetComponentsInChildren<CameraAdapt>();
        ins.GetComponentsInChildren<ContinuousSlider>();
        // EmptyButton is written under UnityEngine.UI but sits among the project entries. Its
        // position affects only which lines an earlier exception would skip; the instantiation it
        // produces is the same wherever it sits.
        ins.GetComponentsInChildren<UnityEngine.UI.EmptyButton>();
        ins.GetComponentsInChildren<InputFieldLimit>();
        ins.GetComponentsInChildren<JDCanvasScaler>();
        ins.GetComponentsInChildren<ObjectGroup>();
        ins.GetComponentsInChildren<Text4Coord>();
        ins.GetComponentsInChildren<TextUnderLine>();
        ins.GetComponentsInChildren<UIPolygon>();
        ins.GetComponentsInChildren<VerticalAdaptElement>();

        ins.GetComponentsInChildren<CameraRotateRound>();
        ins.GetComponentsInChildren<_AlertError>();
        ins.GetComponentsInChildren<_AlertLoading>();
        ins.GetComponentsInChildren<_AlertOk>();
        ins.GetComponentsInChildren<_AlertYesNo>();
        ins.GetComponentsInChildren<_FpsCounter>();
        ins.GetComponentsInChildren<_Hint>();
        ins.GetComponentsInChildren<_HintOld>();
        ins.GetComponentsInChildren<Downloader>();

        // This is the last project-side entry. A new component type needs its own line here, since
        // no existing line covers it.
        ins.GetComponentsInChildren<TestTemplate>();


        //3.Temaplate

        //Non Unity
        ins.GetComponentsInChildren<System.Collections.IEnumerable>();

        //Unity
        ins.GetComponentsInChildren<UnityEngine.ICanvasRaycastFilter>();
        // Interface type arguments compile because the method's T has no Component constraint, as
        // the IEnumerable call above also shows. At runtime each call returns the components that
        // implement the interface; a Button, for example, is returned by the IPointerClickHandler
        // and ISubmitHandler calls below.
        ins.GetComponentsInChildren<UnityEngine.EventSystems.IPointerEnterHandler>();
        // The pointer, drag and other handler interfaces around this line all extend
        // IEventSystemHandler, so this call matches any component that implements one of them. It
        // is still a separate instantiation from theirs.
        ins.GetComponentsInChildren<UnityEngine.EventSystems.IEventSystemHandler>();
        ins.GetComponentsInChildren<UnityEngine.EventSystems.IPointerExitHandler>();
        ins.GetComponentsInChildren<UnityEngine.EventSystems.IPointerDownHandler>();
        ins.GetComponentsInChildren<UnityEngine.EventSystems.IPointerUpHandler>();
        ins.GetComponentsInChildren<UnityEngine.EventSystems.IPointerClickHandler>();
        ins.GetComponentsInChildren<UnityEngine.EventSystems.IInitializePotentialDragHandler>();
        ins.GetComponentsInChildren<UnityEngine.EventSystems.IBeginDragHandler>();
        ins.GetComponentsInChildren<UnityEngine.EventSystems.IDragHandler>();
        ins.GetComponentsInChildren<UnityEngine.EventSystems.IEndDragHandler>();
        ins.GetComponentsInChildren<UnityEngine.EventSystems.IDropHandler>();
        ins.GetComponentsInChildren<UnityEngine.EventSystems.IScrollHandler>();
        ins.GetComponentsInChildren<UnityEngine.EventSystems.IUpdateSelectedHandler>();
        ins.GetComponentsInChildren<UnityEngine.EventSystems.ISelectHandler>();
        ins.GetComponentsInChildren<UnityEngine.EventSystems.IDeselectHandler>();
        ins.GetComponentsInChildren<UnityEngine.EventSystems.IMoveHandler>();
        ins.GetComponentsInChildren<UnityEngine.EventSystems.ISubmitHandler>();
        ins.GetComponentsInChildren<UnityEngine.EventSystems.ICancelHandler>();
        ins.GetComponentsInChildren<UnityEngine.UI.ICanvasElement>();
        // This engine interface sits outside the UI set and matches any component that implements
        // the serialization callbacks, project scripts included.
        ins.GetComponentsInChildren<UnityEngine.ISerializationCallbackReceiver>();
        ins.GetComponentsInChildren<UnityEngine.UI.ILayoutElement>();
        ins.GetComponentsInChildren<UnityEngine.UI.IClippable>();
        ins.GetComponentsInChildren<UnityEngine.UI.IMaskable>();
        ins.GetComponentsInChildren<UnityEngine.UI.IMaterialModifier>();
        ins.GetComponentsInChildren<UnityEngine.UI.IClipper>();
        ins.GetComponentsInChildren<UnityEngine.UI.ILayoutGroup>();
        ins.GetComponentsInChildren<UnityEngine.UI.ILayoutController>();
        // ILayoutGroup and ILayoutSelfController both extend ILayoutController, so the
        // ILayoutController call matches every component that either of them matches.
        ins.GetComponentsInChildren<UnityEngine.UI.ILayoutSelfController>();
        ins.GetComponentsInChildren<UnityEngine.UI.ILayoutIgnorer>();
        ins.GetComponentsInChildren<UnityEngine.UI.IMeshModifier>();

        //Non Unity
        ins.GetComponentsInChildren<I2.Loc.ILocalizationParamsManager>();
        // _PlanetEffect is kept with the interface entries; the call compiles the same whether it
        // is a class or an interface, since T is unconstrained.
        ins.GetComponentsInChildren<_PlanetEffect>();
        // CrossBindingAdaptorType comes from the same ILRuntime namespace as the AppDomain taken
        // by the bindings initializer. As the final entry, it runs only if every call above it
        // completed.
        ins.GetComponentsInChildren<ILRuntime.Runtime.Enviorment.CrossBindingAdaptorType>();
    }
}
