/*
 * Calls GameObject.GetComponent<T> once for each type in a long, fixed list on a single
 * GameObject, and throws every result away. Nothing is stored, returned or branched on, so at run
 * time the only effects are the lookups themselves and any exception they raise. What the method
 * contributes is the set of closed generic instantiations of GetComponent<T> it names, one per
 * listed type. The list covers Unity engine, physics, audio, navigation, event-system and UI
 * types, the I2.Loc localization library, the project's own scripts, several interfaces, and
 * ILRuntime's CrossBindingAdaptorType. No call depends on another, so entries can be added,
 * removed or reordered independently as long as each type argument still resolves.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Rendering;
using UnityEngine.AI;
using UnityEngine.Networking.Match;
using UnityEngine.Video;
using UnityEngine.Audio;
using System.Collections;
using ILRuntime.Runtime.Enviorment;
using I2.Loc;


internal partial class CLR_StaticRef {
	/// <summary>
	/// Takes the object whose components are queried; if ins is null the first call throws
	/// NullReferenceException and none of the later lookups run. It keeps no state and returns
	/// nothing, so repeated calls leave no trace. Because the type arguments include IEnumerable
	/// and other interfaces, GetComponent&lt;T&gt; here accepts any T, not only Component
	/// subclasses.
	/// </summary>
	public static void Method_GameObject_GetComponent(UnityEngine.GameObject ins) {
		// Behaviour is a base type, so this matches the first Behaviour-derived component on the
		// object, such as a Camera or any MonoBehaviour, or yields null.
		ins.GetComponent<UnityEngine.Behaviour>();
		ins.GetComponent<UnityEngine.BillboardRenderer>();
		ins.GetComponent<UnityEngine.Camera>();
		ins.GetComponent<UnityEngine.FlareLayer>();
		ins.GetComponent<UnityEngine.OcclusionArea>();
		ins.GetComponent<UnityEngine.OcclusionPortal>();
		ins.GetComponent<UnityEngine.MeshFilter>();
		ins.GetComponent<UnityEngine.SkinnedMeshRenderer>();
		ins.GetComponent<UnityEngine.LensFlare>();
		// Renderer is a base class, and its instantiation is separate from those of MeshRenderer,
		// SkinnedMeshRenderer and the other subclasses around it, so both levels are named.
		ins.GetComponent<UnityEngine.Renderer>();
		ins.GetComponent<UnityEngine.Projector>();
		ins.GetComponent<UnityEngine.Skybox>();
		ins.GetComponent<UnityEngine.TrailRenderer>();
		ins.GetComponent<UnityEngine.LineRenderer>();
		ins.GetComponent<UnityEngine.MeshRenderer>();
		ins.GetComponent<UnityEngine.GUIElement>();
		ins.GetComponent<UnityEngine.GUITexture>();
		ins.GetComponent<UnityEngine.GUILayer>();
		ins.GetComponent<UnityEngine.Light>();
		ins.GetComponent<UnityEngine.LightProbeGroup>();
		ins.GetComponent<UnityEngine.LightProbeProxyVolume>();
		ins.GetComponent<UnityEngine.LODGroup>();
		// MonoBehaviour is the base of the project scripts from BuglyInit onward, but naming it
		// does not cover them. Each different T is its own instantiation.
		ins.GetComponent<UnityEngine.MonoBehaviour>();
		ins.GetComponent<UnityEngine.NetworkView>();
		ins.GetComponent<UnityEngine.ReflectionProbe>();
		ins.GetComponent<UnityEngine.SpriteRenderer>();
		ins.GetComponent<UnityEngine.WindZone>();
		// A live GameObject always has a Transform, so this lookup never comes back empty on one.
		// On a UI object that Transform is the RectTransform named on the next line.
		ins.GetComponent<UnityEngine.Transform>();
		ins.GetComponent<UnityEngine.RectTransform>();
		ins.GetComponent<UnityEngine.Rendering.SortingGroup>();
		ins.GetComponent<UnityEngine.ParticleSystem>();
		ins.GetComponent<UnityEngine.ParticleSystemRenderer>();
		ins.GetComponent<UnityEngine.Rigidbody>();
		ins.GetComponent<UnityEngine.Joint>();
		ins.GetComponent<UnityEngine.HingeJoint>();
		ins.GetComponent<UnityEngine.SpringJoint>();
		ins.GetComponent<UnityEngine.FixedJoint>();
		ins.GetComponent<UnityEngine.CharacterJoint>();
		ins.GetComponent<UnityEngine.ConfigurableJoint>();
		ins.GetComponent<UnityEngine.ConstantForce>();
		// Collider begins the 3D physics entries. The 2D types below derive from Collider2D rather
		// than Collider, so a BoxCollider2D would not match this lookup.
		ins.GetComponent<UnityEngine.Collider>();
		ins.GetComponent<UnityEngine.BoxCollider>();
		ins.GetComponent<UnityEngine.SphereCollider>();
		ins.GetComponent<UnityEngine.MeshCollider>();
		ins.GetComponent<UnityEngine.CapsuleCollider>();
		// CharacterController derives from Collider, so on an object that has only a
		// CharacterController, the Collider lookup above returns it.
		ins.GetComponent<UnityEngine.CharacterController>();
		ins.GetComponent<UnityEngine.CircleCollider2D>();
		ins.GetComponent<UnityEngine.BoxCollider2D>();
		ins.GetComponent<UnityEngine.Joint2D>();
		ins.GetComponent<UnityEngine.AreaEffector2D>();
		ins.GetComponent<UnityEngine.PlatformEffector2D>();
		ins.GetComponent<UnityEngine.Rigidbody2D>();
		ins.GetComponent<UnityEngine.Collider2D>();
		ins.GetComponent<UnityEngine.EdgeCollider2D>();
		ins.GetComponent<UnityEngine.CapsuleCollider2D>();
		ins.GetComponent<UnityEngine.CompositeCollider2D>();
		ins.GetComponent<UnityEngine.PolygonCollider2D>();
		ins.GetComponent<UnityEngine.AnchoredJoint2D>();
		ins.GetComponent<UnityEngine.SpringJoint2D>();
		ins.GetComponent<UnityEngine.DistanceJoint2D>();
		ins.GetComponent<UnityEngine.FrictionJoint2D>();
		ins.GetComponent<UnityEngine.HingeJoint2D>();
		ins.GetComponent<UnityEngine.RelativeJoint2D>();
		ins.GetComponent<UnityEngine.SliderJoint2D>();
		ins.GetComponent<UnityEngine.TargetJoint2D>();
		ins.GetComponent<UnityEngine.FixedJoint2D>();
		ins.GetComponent<UnityEngine.WheelJoint2D>();
		ins.GetComponent<UnityEngine.PhysicsUpdateBehaviour2D>();
		ins.GetComponent<UnityEngine.ConstantForce2D>();
		ins.GetComponent<UnityEngine.Effector2D>();
		ins.GetComponent<UnityEngine.BuoyancyEffector2D>();
		ins.GetComponent<UnityEngine.PointEffector2D>();
		ins.GetComponent<UnityEngine.SurfaceEffector2D>();
		ins.GetComponent<UnityEngine.WheelCollider>();
		ins.GetComponent<UnityEngine.Cloth>();
		// The navigation, video, networking and event-system types are written with full names, so
		// these lines compile whether or not the matching using directive is present.
		ins.GetComponent<UnityEngine.AI.NavMeshAgent>();
		ins.GetComponent<UnityEngine.AI.NavMeshObstacle>();
		ins.GetComponent<UnityEngine.AI.OffMeshLink>();
		ins.GetComponent<UnityEngine.AudioSource>();
		ins.GetComponent<UnityEngine.AudioLowPassFilter>();
		ins.GetComponent<UnityEngine.AudioHighPassFilter>();
		ins.GetComponent<UnityEngine.AudioReverbFilter>();
		// AudioSource and AudioListener both derive from AudioBehaviour, so on an object with
		// either one, this lookup returns that component.
		ins.GetComponent<UnityEngine.AudioBehaviour>();
		ins.GetComponent<UnityEngine.AudioListener>();
		ins.GetComponent<UnityEngine.AudioReverbZone>();
		ins.GetComponent<UnityEngine.AudioDistortionFilter>();
		ins.GetComponent<UnityEngine.AudioEchoFilter>();
		ins.GetComponent<UnityEngine.AudioChorusFilter>();
		ins.GetComponent<UnityEngine.Animator>();
		ins.GetComponent<UnityEngine.Animation>();
		ins.GetComponent<UnityEngine.Terrain>();
		ins.GetComponent<UnityEngine.Tree>();
		ins.GetComponent<UnityEngine.GUIText>();
		ins.GetComponent<UnityEngine.TextMesh>();
		ins.GetComponent<UnityEngine.Canvas>();
		ins.GetComponent<UnityEngine.CanvasGroup>();
		ins.GetComponent<UnityEngine.CanvasRenderer>();
		ins.GetComponent<UnityEngine.TerrainCollider>();
		ins.GetComponent<UnityEngine.Networking.Match.NetworkMatch>();
		ins.GetComponent<UnityEngine.Video.VideoPlayer>();
		ins.GetComponent<UnityEngine.EventSystems.EventSystem>();
		ins.GetComponent<UnityEngine.EventSystems.EventTrigger>();
		ins.GetComponent<UnityEngine.EventSystems.UIBehaviour>();
		ins.GetComponent<UnityEngine.EventSystems.BaseInput>();
		ins.GetComponent<UnityEngine.EventSystems.BaseInputModule>();
		ins.GetComponent<UnityEngine.EventSystems.PointerInputModule>();
		ins.GetComponent<UnityEngine.EventSystems.StandaloneInputModule>();
		ins.GetComponent<UnityEngine.EventSystems.BaseRaycaster>();
		ins.GetComponent<UnityEngine.EventSystems.Physics2DRaycaster>();
		ins.GetComponent<UnityEngine.EventSystems.PhysicsRaycaster>();
		// Graphic, MaskableGraphic, Selectable, LayoutGroup and BaseMeshEffect are bases of other
		// entries here. An Image, for example, derives from MaskableGraphic, which derives from
		// Graphic, so it matches all three lookups.
		ins.GetComponent<UnityEngine.UI.Button>();
		ins.GetComponent<UnityEngine.UI.Dropdown>();
		ins.GetComponent<UnityEngine.UI.Graphic>();
		ins.GetComponent<UnityEngine.UI.GraphicRaycaster>();
		ins.GetComponent<UnityEngine.UI.Image>();
		ins.GetComponent<UnityEngine.UI.InputField>();
		ins.GetComponent<UnityEngine.UI.Mask>();
		ins.GetComponent<UnityEngine.UI.MaskableGraphic>();
		ins.GetComponent<UnityEngine.UI.RawImage>();
		ins.GetComponent<UnityEngine.UI.RectMask2D>();
		ins.GetComponent<UnityEngine.UI.Scrollbar>();
		ins.GetComponent<UnityEngine.UI.ScrollRect>();
		ins.GetComponent<UnityEngine.UI.Selectable>();
		ins.GetComponent<UnityEngine.UI.Slider>();
		ins.GetComponent<UnityEngine.UI.Text>();
		ins.GetComponent<UnityEngine.UI.Toggle>();
		ins.GetComponent<UnityEngine.UI.ToggleGroup>();
		ins.GetComponent<UnityEngine.UI.AspectRatioFitter>();
		ins.GetComponent<UnityEngine.UI.CanvasScaler>();
		ins.GetComponent<UnityEngine.UI.ContentSizeFitter>();
		ins.GetComponent<UnityEngine.UI.GridLayoutGroup>();
		ins.GetComponent<UnityEngine.UI.HorizontalLayoutGroup>();
		ins.GetComponent<UnityEngine.UI.HorizontalOrVerticalLayoutGroup>();
		ins.GetComponent<UnityEngine.UI.LayoutElement>();
		ins.GetComponent<UnityEngine.UI.LayoutGroup>();
		ins.GetComponent<UnityEngine.UI.VerticalLayoutGroup>();
		ins.GetComponent<UnityEngine.UI.BaseMeshEffect>();
		ins.GetComponent<UnityEngine.UI.Outline>();
		ins.GetComponent<UnityEngine.UI.PositionAsUV1>();
		ins.GetComponent<UnityEngine.UI.Shadow>();
		// Unqualified names from here on resolve through the global namespace or the imported
		// ones, I2.Loc among them. Renaming or removing any of these types stops this method from
		// compiling.
		ins.GetComponent<BuglyInit>();
		ins.GetComponent<EZCameraShake.CameraShaker>();
		// Two distinct CoroutineManager types appear, one under I2 and one under I2.Loc. The
		// explicit qualification on each keeps them apart despite the shared simple name.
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
		// Game-specific scripts follow. A lookup returns one of them only if the object carries
		// that script or a subclass of it.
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
		// EmptyButton is qualified with the UnityEngine.UI namespace while sitting among project
		// types, so it has to be declared in that namespace for this line to compile.
		ins.GetComponent<UnityEngine.UI.EmptyButton>();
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
		// Transform implements IEnumerable to enumerate its children, so on any live GameObject
		// this lookup returns the object's Transform.
		ins.GetComponent<System.Collections.IEnumerable>();
		ins.GetComponent<UnityEngine.ICanvasRaycastFilter>();
		ins.GetComponent<UnityEngine.EventSystems.IPointerEnterHandler>();
		// IEventSystemHandler is the parent interface of the pointer, drag, selection and
		// navigation handler interfaces listed around it. Any component implementing one of those
		// also matches this lookup.
		ins.GetComponent<UnityEngine.EventSystems.IEventSystemHandler>();
		ins.GetComponent<UnityEngine.EventSystems.IPointerExitHandler>();
		ins.GetComponent<UnityEngine.EventSystems.IPointerDownHandler>();
		ins.GetComponent<UnityEngine.EventSystems.IPointerUpHandler>();
		ins.GetComponent<UnityEngine.EventSystems.IPointerClickHandler>();
		ins.GetComponent<UnityEngine.EventSystems.IInitializePotentialDragHandler>();
		ins.GetComponent<UnityEngine.EventSystems.IBeginDragHandler>();
		ins.GetComponent<UnityEngine.EventSystems.IDragHandler>();
		ins.GetComponent<UnityEngine.EventSystems.IEndDragHandler>();
		ins.GetComponent<UnityEngine.EventSystems.IDropHandler>();
		ins.GetComponent<UnityEngine.EventSystems.IScrollHandler>();
		ins.GetComponent<UnityEngine.EventSystems.IUpdateSelectedHandler>();
		ins.GetComponent<UnityEngine.EventSystems.ISelectHandler>();
		ins.GetComponent<UnityEngine.EventSystems.IDeselectHandler>();
		ins.GetComponent<UnityEngine.EventSystems.IMoveHandler>();
		ins.GetComponent<UnityEngine.EventSystems.ISubmitHandler>();
		ins.GetComponent<UnityEngine.EventSystems.ICancelHandler>();
		// The UI interfaces match any component that implements them. Graphic implements
		// ICanvasElement, for instance, so an Image on the object would be returned here.
		ins.GetComponent<UnityEngine.UI.ICanvasElement>();
		ins.GetComponent<UnityEngine.ISerializationCallbackReceiver>();
		ins.GetComponent<UnityEngine.UI.ILayoutElement>();
		ins.GetComponent<UnityEngine.UI.IClippable>();
		ins.GetComponent<UnityEngine.UI.IMaskable>();
		ins.GetComponent<UnityEngine.UI.IMaterialModifier>();
		ins.GetComponent<UnityEngine.UI.IClipper>();
		ins.GetComponent<UnityEngine.UI.ILayoutGroup>();
		ins.GetComponent<UnityEngine.UI.ILayoutController>();
		ins.GetComponent<UnityEngine.UI.ILayoutSelfController>();
		ins.GetComponent<UnityEngine.UI.ILayoutIgnorer>();
		ins.GetComponent<UnityEngine.UI.IMeshModifier>();
		// This I2.Loc interface is matched in the same way as the UI interfaces above, by
		// whichever component implements it.
		ins.GetComponent<I2.Loc.ILocalizationParamsManager>();
		// _PlanetEffect comes after the interface entries rather than among the other project
		// scripts. Its position changes nothing, since no call reads another call's result.
		ins.GetComponent<_PlanetEffect>();
		// The namespace prefix here has to match the using directive at the top and the library's
		// own spelling exactly. The lookup returns a component that derives from
		// CrossBindingAdaptorType, or null if there is none.
		ins.GetComponent<ILRuntime.Runtime.Enviorment.CrossBindingAdaptorType>();
	}
}
