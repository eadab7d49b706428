/*
 * Holds one static method that calls Component.GetComponent<T> on a caller-supplied component once
 * for each listed type: engine components, UI and event-system types, project classes, and several
 * interfaces. Each call site names a separate closed generic instantiation of GetComponent<T>, so
 * the compiled code holds a reference to every one of them. Every result is discarded, and no
 * field is read or written. The lookups therefore do not depend on one another, and their order
 * carries no meaning. Nothing is kept after the method returns.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.Events;
using ILRuntime.CLR.Method;
using ILRuntime.Runtime.Enviorment;
using ILRuntime.Runtime.Intepreter;
using ILRuntime.Runtime.Stack;

partial class CLR_StaticRef
{
    /// <summary>
    /// Performs a GetComponent&lt;T&gt; lookup on the GameObject that ins is attached to, once per
    /// type below, and returns nothing. It has no branches or loops, so every line runs in sequence
    /// unless one throws. A null ins throws NullReferenceException at the first call, because
    /// GetComponent&lt;T&gt; is an instance method, and none of the later lookups run.
    /// </summary>
    public static void Method_Component_GetComponent(Component ins)
    {
        // The returned reference is dropped at each statement, so a type that is absent from the
        // GameObject just yields an unused null. Adding a new type means adding one more statement
        // of this form. Removing one changes only which instantiations are referenced.
        ins.GetComponent<Behaviour>();
        ins.GetComponent<BillboardRenderer>();
        ins.GetComponent<Camera>();
        ins.GetComponent<FlareLayer>();
        ins.GetComponent<OcclusionArea>();
        ins.GetComponent<OcclusionPortal>();
        ins.GetComponent<MeshFilter>();
        ins.GetComponent<SkinnedMeshRenderer>();
        ins.GetComponent<LensFlare>();
        // Renderer, like Behaviour before it, is a base class. A lookup by base type matches any
        // derived component, so on an object with a MeshRenderer this returns that MeshRenderer,
        // which is then discarded like every other result.
        ins.GetComponent<Renderer>();
        ins.GetComponent<Projector>();
        ins.GetComponent<Skybox>();
        ins.GetComponent<TrailRenderer>();
        ins.GetComponent<LineRenderer>();
        ins.GetComponent<MeshRenderer>();
        ins.GetComponent<GUIElement>();
        ins.GetComponent<GUITexture>();
        ins.GetComponent<GUILayer>();
        ins.GetComponent<Light>();
        ins.GetComponent<LightProbeGroup>();
        ins.GetComponent<LightProbeProxyVolume>();
        ins.GetComponent<LODGroup>();
        // MonoBehaviour is the base of the script components further down. It is listed separately
        // because each type argument produces its own instantiation, even when the class hierarchy
        // overlaps.
        ins.GetComponent<MonoBehaviour>();
        ins.GetComponent<NetworkView>();
        ins.GetComponent<ReflectionProbe>();
        ins.GetComponent<SpriteRenderer>();
        ins.GetComponent<WindZone>();
        // Every GameObject carries a Transform, so this lookup finds one on any live component.
        // RectTransform on the next line derives from Transform and is found only on objects that
        // use one.
        ins.GetComponent<Transform>();
        ins.GetComponent<RectTransform>();
        ins.GetComponent<UnityEngine.Rendering.SortingGroup>();
        ins.GetComponent<ParticleSystem>();
        ins.GetComponent<ParticleSystemRenderer>();
        // The 3D physics types run from here to CharacterController. Joint and Collider are base
        // classes listed alongside their concrete subclasses.
        ins.GetComponent<Rigidbody>();
        ins.GetComponent<Joint>();
        ins.GetComponent<HingeJoint>();
        ins.GetComponent<SpringJoint>();
        ins.GetComponent<FixedJoint>();
        ins.GetComponent<CharacterJoint>();
        ins.GetComponent<ConfigurableJoint>();
        ins.GetComponent<ConstantForce>();
        ins.GetComponent<Collider>();
        ins.GetComponent<BoxCollider>();
        ins.GetComponent<SphereCollider>();
        ins.GetComponent<MeshCollider>();
        ins.GetComponent<CapsuleCollider>();
        ins.GetComponent<CharacterController>();
        // The 2D physics block mixes base types such as Joint2D, Collider2D, Effector2D and
        // PhysicsUpdateBehaviour2D with their subclasses. The base and the derived types each get
        // their own call.
        ins.GetComponent<CircleCollider2D>();
        ins.GetComponent<BoxCollider2D>();
        ins.GetComponent<Joint2D>();
        ins.GetComponent<AreaEffector2D>();
        ins.GetComponent<PlatformEffector2D>();
        ins.GetComponent<Rigidbody2D>();
        ins.GetComponent<Collider2D>();
        ins.GetComponent<EdgeCollider2D>();
        ins.GetComponent<CapsuleCollider2D>();
        ins.GetComponent<CompositeCollider2D>();
        ins.GetComponent<PolygonCollider2D>();
        ins.GetComponent<AnchoredJoint2D>();
        ins.GetComponent<SpringJoint2D>();
        ins.GetComponent<DistanceJoint2D>();
        ins.GetComponent<FrictionJoint2D>();
        ins.GetComponent<HingeJoint2D>();
        ins.GetComponent<RelativeJoint2D>();
        ins.GetComponent<SliderJoint2D>();
        ins.GetComponent<TargetJoint2D>();
        ins.GetComponent<FixedJoint2D>();
        ins.GetComponent<WheelJoint2D>();
        ins.GetComponent<PhysicsUpdateBehaviour2D>();
        ins.GetComponent<ConstantForce2D>();
        ins.GetComponent<Effector2D>();
        ins.GetComponent<BuoyancyEffector2D>();
        ins.GetComponent<PointEffector2D>();
        ins.GetComponent<SurfaceEffector2D>();
        ins.GetComponent<WheelCollider>();
        ins.GetComponent<Cloth>();
        // These types live outside the namespaces imported at the top, so they are written fully
        // qualified. The same applies to SortingGroup, NetworkMatch and VideoPlayer elsewhere in
        // the list.
        ins.GetComponent<UnityEngine.AI.NavMeshAgent>();
        ins.GetComponent<UnityEngine.AI.NavMeshObstacle>();
        ins.GetComponent<UnityEngine.AI.OffMeshLink>();
        // Audio components, including AudioBehaviour, the base of several of the filters listed
        // after it.
        ins.GetComponent<AudioSource>();
        ins.GetComponent<AudioLowPassFilter>();
        ins.GetComponent<AudioHighPassFilter>();
        ins.GetComponent<AudioReverbFilter>();
        ins.GetComponent<AudioBehaviour>();
        ins.GetComponent<AudioListener>();
        ins.GetComponent<AudioReverbZone>();
        ins.GetComponent<AudioDistortionFilter>();
        ins.GetComponent<AudioEchoFilter>();
        ins.GetComponent<AudioChorusFilter>();
        ins.GetComponent<Animator>();
        ins.GetComponent<Animation>();
        ins.GetComponent<Terrain>();
        ins.GetComponent<Tree>();
        ins.GetComponent<GUIText>();
        ins.GetComponent<TextMesh>();
        // Canvas, CanvasGroup and CanvasRenderer come from UnityEngine. The EventSystem and UI
        // types that follow come from the UnityEngine.EventSystems and UnityEngine.UI imports.
        ins.GetComponent<Canvas>();
        ins.GetComponent<CanvasGroup>();
        ins.GetComponent<CanvasRenderer>();
        ins.GetComponent<TerrainCollider>();
        ins.GetComponent<UnityEngine.Networking.Match.NetworkMatch>();
        ins.GetComponent<UnityEngine.Video.VideoPlayer>();
        // Event-system types. BaseInputModule, PointerInputModule and StandaloneInputModule form
        // one inheritance chain, and BaseRaycaster is the base of both raycasters.
        ins.GetComponent<EventSystem>();
        ins.GetComponent<EventTrigger>();
        ins.GetComponent<UIBehaviour>();
        ins.GetComponent<BaseInput>();
        ins.GetComponent<BaseInputModule>();
        ins.GetComponent<PointerInputModule>();
        ins.GetComponent<StandaloneInputModule>();
        ins.GetComponent<BaseRaycaster>();
        ins.GetComponent<Physics2DRaycaster>();
        ins.GetComponent<PhysicsRaycaster>();
        // UI controls, layout components and mesh effects. Graphic, MaskableGraphic, Selectable,
        // LayoutGroup, HorizontalOrVerticalLayoutGroup and BaseMeshEffect are base classes that
        // sit in the list next to types deriving from them.
        ins.GetComponent<Button>();
        ins.GetComponent<Dropdown>();
        ins.GetComponent<Graphic>();
        ins.GetComponent<GraphicRaycaster>();
        ins.GetComponent<Image>();
        ins.GetComponent<InputField>();
        ins.GetComponent<Mask>();
        ins.GetComponent<MaskableGraphic>();
        ins.GetComponent<RawImage>();
        ins.GetComponent<RectMask2D>();
        ins.GetComponent<Scrollbar>();
        ins.GetComponent<ScrollRect>();
        ins.GetComponent<Selectable>();
        ins.GetComponent<Slider>();
        ins.GetComponent<Text>();
        ins.GetComponent<Toggle>();
        ins.GetComponent<ToggleGroup>();
        ins.GetComponent<AspectRatioFitter>();
        ins.GetComponent<CanvasScaler>();
        ins.GetComponent<ContentSizeFitter>();
        ins.GetComponent<GridLayoutGroup>();
        ins.GetComponent<HorizontalLayoutGroup>();
        ins.GetComponent<HorizontalOrVerticalLayoutGroup>();
        ins.GetComponent<LayoutElement>();
        ins.GetComponent<LayoutGroup>();
        ins.GetComponent<VerticalLayoutGroup>();
        ins.GetComponent<BaseMeshEffect>();
        ins.GetComponent<Outline>();
        ins.GetComponent<PositionAsUV1>();
        ins.GetComponent<Shadow>();
        // From here the list names types declared in the program itself and in third-party
        // assemblies rather than in the engine. Their names are used here exactly as declared.
        ins.GetComponent<BuglyInit>();
        ins.GetComponent<EZCameraShake.CameraShaker>();
        // I2.CoroutineManager and I2.Loc.CoroutineManager on the next line share a simple name but
        // sit in different namespaces. They are two distinct types with two distinct
        // instantiations, not a repeated line.
        ins.GetComponent<I2.CoroutineManager>();
        ins.GetComponent<I2.Loc.CoroutineManager>();
        ins.GetComponent<I2.Loc.LanguageSource>();
        ins.GetComponent<I2.Loc.Localize>();
        ins.GetComponent<I2.Loc.LocalizeDropdown>();
        ins.GetComponent<I2.Loc.AutoChangeCultureInfo>();
        ins.GetComponent<I2.Loc.LocalizationParamsManager>();
        ins.GetComponent<I2.Loc.RegisterGlobalParameters>();
        ins.GetComponent<I2.Loc.ResourceManager>();
        ins.GetComponent<I2.Loc.SetLanguage>();
        ins.GetComponent<WeaponController>();
        ins.GetComponent<_BattleEffectSystem>();
        ins.GetComponent<_BattlePreload>();
        ins.GetComponent<__Game__>();
        ins.GetComponent<_ChangePlayerImg>();
        ins.GetComponent<_LoginBg>();
        ins.GetComponent<_LoginLogo>();
        ins.GetComponent<_OpDirector>();
        ins.GetComponent<_StartAnimation>();
        ins.GetComponent<TouchDrag>();
        ins.GetComponent<_CityTouchMove>();
        ins.GetComponent<_ModelClickable>();
        ins.GetComponent<_SubTitle>();
        ins.GetComponent<CameraToSpaceScroll>();
        ins.GetComponent<_LightPotRunner>();
        ins.GetComponent<_PirateAnim>();
        ins.GetComponent<_TextCountNum>();
        ins.GetComponent<_TextCountNumber>();
        ins.GetComponent<_TextCountTime>();
        ins.GetComponent<SetGridVisible>();
        ins.GetComponent<ImageShine>();
        ins.GetComponent<_SBG_broadcast>();
        ins.GetComponent<_SBG_fleetShip>();
        ins.GetComponent<_SBG_joinPanel>();
        ins.GetComponent<_SBG_planetPanel>();
        ins.GetComponent<_SpaceBattleGuide>();
        ins.GetComponent<_AreaBoard>();
        ins.GetComponent<_BaseWarpEffectControl>();
        ins.GetComponent<_FleetLine>();
        ins.GetComponent<_GalaxyRotate>();
        ins.GetComponent<_Galaxy_NameTag>();
        ins.GetComponent<_SpaceScroll>();
        ins.GetComponent<_WorldMeteor>();
        ins.GetComponent<HelloWorld>();
        ins.GetComponent<Invocation>();
        ins.GetComponent<DelegateDemo>();
        ins.GetComponent<Inheritance>();
        ins.GetComponent<CLRRedirectionDemo>();
        ins.GetComponent<CoroutineDemo>();
        // A nested type, written with its enclosing type as a qualifier.
        ins.GetComponent<MonoBehaviourAdapter.Adaptor>();
        ins.GetComponent<MonoBehaviourDemo>();
        ins.GetComponent<ReflectionDemo>();
        ins.GetComponent<LitJsonDemo>();
        ins.GetComponent<ValueTypeBindingDemo>();
        ins.GetComponent<AlwaysLookAtNextPosition>();
        ins.GetComponent<CameraShakerController>();
        ins.GetComponent<Delay>();
        ins.GetComponent<DelayDestroy>();
        ins.GetComponent<EffectOrderUtil>();
        ins.GetComponent<EffectTextGradient>();
        ins.GetComponent<BlurBg>();
        ins.GetComponent<BlurEffect>();
        ins.GetComponent<ModelAlpha>();
        ins.GetComponent<MovingTracker>();
        ins.GetComponent<Orbit2D>();
        ins.GetComponent<PrefabLightmapData>();
        ins.GetComponent<ShipDie>();
        ins.GetComponent<StarFlickering_world>();
        ins.GetComponent<TouchRotateModel>();
        ins.GetComponent<TrailDelayActive>();
        ins.GetComponent<UIDepth>();
        ins.GetComponent<_AnimationRandomDelay>();
        ins.GetComponent<_AnimatorContinueOnEnable>();
        ins.GetComponent<_BillBoard>();
        ins.GetComponent<_BillBoard_UpdatePerFrame>();
        ins.GetComponent<_CameraMove>();
        ins.GetComponent<_CameraMove_Galaxy>();
        ins.GetComponent<_ItemVisibleSetting>();
        ins.GetComponent<_WorldTouchPanel>();
        ins.GetComponent<AudioManager>();
        ins.GetComponent<SoundTrigger>();
        ins.GetComponent<TimeManager>();
        ins.GetComponent<UpdateManager>();
        ins.GetComponent<_Scheduler>();
        ins.GetComponent<FeatureSwitch>();
        ins.GetComponent<_LoadingProfiler>();
        ins.GetComponent<_SwitchServerList>();
        ins.GetComponent<QuickLocalize>();
        ins.GetComponent<_JDHttp>();
        ins.GetComponent<_JDSocketManager>();
        ins.GetComponent<_NetworkLoading>();
        ins.GetComponent<_TouchBlockLayer>();
        ins.GetComponent<ReassignShader>();
        ins.GetComponent<_AssetsManager>();
        ins.GetComponent<LocalAccount>();
        ins.GetComponent<SDKCallback>();
        ins.GetComponent<CameraAdapt>();
        ins.GetComponent<ContinuousSlider>();
        ins.GetComponent<EmptyButton>();
        ins.GetComponent<InputFieldLimit>();
        ins.GetComponent<JDCanvasScaler>();
        ins.GetComponent<ObjectGroup>();
        ins.GetComponent<Text4Coord>();
        ins.GetComponent<TextUnderLine>();
        ins.GetComponent<UIPolygon>();
        ins.GetComponent<VerticalAdaptElement>();
        ins.GetComponent<CameraRotateRound>();
        ins.GetComponent<_AlertError>();
        ins.GetComponent<_AlertLoading>();
        ins.GetComponent<_AlertOk>();
        ins.GetComponent<_AlertYesNo>();
        ins.GetComponent<_FpsCounter>();
        ins.GetComponent<_Hint>();
        ins.GetComponent<_HintOld>();
        ins.GetComponent<Downloader>();
        ins.GetComponent<TestTemplate>();
        // GetComponent<T> places no constraint on T, so interface type arguments compile. At run
        // time the lookup returns the first attached component that implements the interface.
        // IEnumerable here comes from the System.Collections import, not from the engine.
        ins.GetComponent<IEnumerable>();
        ins.GetComponent<ICanvasRaycastFilter>();
        // The pointer, drag, selection and submit handler interfaces all come from
        // UnityEngine.EventSystems. IEventSystemHandler is the interface the others extend.
        ins.GetComponent<IPointerEnterHandler>();
        ins.GetComponent<IEventSystemHandler>();
        ins.GetComponent<IPointerExitHandler>();
        ins.GetComponent<IPointerDownHandler>();
        ins.GetComponent<IPointerUpHandler>();
        ins.GetComponent<IPointerClickHandler>();
        ins.GetComponent<IInitializePotentialDragHandler>();
        ins.GetComponent<IBeginDragHandler>();
        ins.GetComponent<IDragHandler>();
        ins.GetComponent<IEndDragHandler>();
        ins.GetComponent<IDropHandler>();
        ins.GetComponent<IScrollHandler>();
        ins.GetComponent<IUpdateSelectedHandler>();
        ins.GetComponent<ISelectHandler>();
        ins.GetComponent<IDeselectHandler>();
        ins.GetComponent<IMoveHandler>();
        ins.GetComponent<ISubmitHandler>();
        ins.GetComponent<ICancelHandler>();
        // UI-side interfaces for canvas elements, layout, clipping, masking and mesh modification.
        // ISerializationCallbackReceiver comes from UnityEngine.
        ins.GetComponent<ICanvasElement>();
        ins.GetComponent<ISerializationCallbackReceiver>();
        ins.GetComponent<ILayoutElement>();
        ins.GetComponent<IClippable>();
        ins.GetComponent<IMaskable>();
        ins.GetComponent<IMaterialModifier>();
        ins.GetComponent<IClipper>();
        ins.GetComponent<ILayoutGroup>();
        ins.GetComponent<ILayoutController>();
        ins.GetComponent<ILayoutSelfController>();
        ins.GetComponent<ILayoutIgnorer>();
        ins.GetComponent<IMeshModifier>();
        // An interface from the I2.Loc namespace, fully qualified because that namespace is not
        // imported.
        ins.GetComponent<I2.Loc.ILocalizationParamsManager>();
        ins.GetComponent<_PlanetEffect>();
        // The final lookup. Like every call above, its result is discarded, and the method returns
        // once it completes.
        ins.GetComponent<CrossBindingAdaptorType>();
    }
}
