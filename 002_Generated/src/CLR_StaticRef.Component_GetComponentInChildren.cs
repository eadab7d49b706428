/*
 * Calls Component.GetComponentInChildren<T>(false) on the given component once for each type in a
 * long fixed list, and throws every result away. The calls run one after another with no branches.
 * No call reads another's result, and a lookup does not change the hierarchy, so the order of the
 * lines has no effect on behaviour. The type arguments cover core Unity engine components,
 * physics, audio, UI and event-system types, localization and game-specific MonoBehaviours, and
 * interfaces, all through the same generic method. Each lookup starts at the component's own
 * GameObject and continues down through its descendants, and skips inactive objects because
 * includeInactive is false.
 */
using System.Text.RegularExpressions;
using Object = System.Object;
using System;

partial class CLR_StaticRef
{
	/// <summary>
	/// ins must not be null. The first call dereferences it, so a null reference throws a
	/// NullReferenceException before any lookup runs, and none of the later lines execute. The
	/// method returns nothing and stores nothing, so the only work it does is the lookups
	/// themselves. That work is 293 separate hierarchy searches, each of which can walk the whole
	/// active subtree when it finds no match, so the cost grows with both the list length and the
	/// hierarchy size.
	/// </summary>
	public static void Method_Component_GetComponentInChildren(UnityEngine.Component ins, Boolean arg_0)
	{
		// Behaviour is a base class of several later entries, such as Camera, Light and
		// MonoBehaviour. If the first active match under ins is a Light, this call and the Light
		// call further down return the same object. Each one is still its own closed generic call,
		// so removing either line removes a different instantiation.
		ins.GetComponentInChildren<UnityEngine.Behaviour>(false);
		ins.GetComponentInChildren<UnityEngine.BillboardRenderer>(false);
		ins.GetComponentInChildren<UnityEngine.Camera>(false);
		ins.GetComponentInChildren<UnityEngine.FlareLayer>(false);
		ins.GetComponentInChildren<UnityEngine.OcclusionArea>(false);
		ins.GetComponentInChildren<UnityEngine.OcclusionPortal>(false);
		ins.GetComponentInChildren<UnityEngine.MeshFilter>(false);
		ins.GetComponentInChildren<UnityEngine.SkinnedMeshRenderer>(false);
		ins.GetComponentInChildren<UnityEngine.LensFlare>(false);
		// Renderer sits above SkinnedMeshRenderer, TrailRenderer, LineRenderer, MeshRenderer and
		// SpriteRenderer. A child with only a MeshRenderer satisfies this call and the
		// MeshRenderer call, while the SkinnedMeshRenderer call on the same hierarchy returns
		// null.
		ins.GetComponentInChildren<UnityEngine.Renderer>(false);
		ins.GetComponentInChildren<UnityEngine.Projector>(false);
		ins.GetComponentInChildren<UnityEngine.Skybox>(false);
		ins.GetComponentInChildren<UnityEngine.TrailRenderer>(false);
		ins.GetComponentInChildren<UnityEngine.LineRenderer>(false);
		ins.GetComponentInChildren<UnityEngine.MeshRenderer>(false);
		ins.GetComponentInChildren<UnityEngine.GUIElement>(false);
		ins.GetComponentInChildren<UnityEngine.GUITexture>(false);
		ins.GetComponentInChildren<UnityEngine.GUILayer>(false);
		ins.GetComponentInChildren<UnityEngine.Light>(false);
		ins.GetComponentInChildren<UnityEngine.LightProbeGroup>(false);
		ins.GetComponentInChildren<UnityEngine.LightProbeProxyVolume>(false);
		ins.GetComponentInChildren<UnityEngine.LODGroup>(false);
		ins.GetComponentInChildren<UnityEngine.MonoBehaviour>(false);
		ins.GetComponentInChildren<UnityEngine.NetworkView>(false);
		ins.GetComponentInChildren<UnityEngine.ReflectionProbe>(false);
		ins.GetComponentInChildren<UnityEngine.SpriteRenderer>(false);
		ins.GetComponentInChildren<UnityEngine.WindZone>(false);
		// Every GameObject carries a Transform, and the search begins at ins's own GameObject. So
		// whenever that object is active, this returns its own Transform and never reaches the
		// children. RectTransform derives from Transform, so the next line returns a match only if
		// some active object in the subtree actually has a RectTransform.
		ins.GetComponentInChildren<UnityEngine.Transform>(false);
		ins.GetComponentInChildren<UnityEngine.RectTransform>(false);
		ins.GetComponentInChildren<UnityEngine.Rendering.SortingGroup>(false);
		ins.GetComponentInChildren<UnityEngine.ParticleSystem>(false);
		ins.GetComponentInChildren<UnityEngine.ParticleSystemRenderer>(false);
		ins.GetComponentInChildren<UnityEngine.Rigidbody>(false);
		// Joint is the common base of the hinge, spring, fixed, character and configurable joints
		// that follow. Any of those on an active child also satisfies this base-type lookup.
		ins.GetComponentInChildren<UnityEngine.Joint>(false);
		ins.GetComponentInChildren<UnityEngine.HingeJoint>(false);
		ins.GetComponentInChildren<UnityEngine.SpringJoint>(false);
		ins.GetComponentInChildren<UnityEngine.FixedJoint>(false);
		ins.GetComponentInChildren<UnityEngine.CharacterJoint>(false);
		ins.GetComponentInChildren<UnityEngine.ConfigurableJoint>(false);
		ins.GetComponentInChildren<UnityEngine.ConstantForce>(false);
		// Collider is the base for the box, sphere, mesh and capsule colliders and for
		// CharacterController. A lookup for Collider therefore returns whichever of them comes
		// first in the depth-first walk, not a specific shape.
		ins.GetComponentInChildren<UnityEngine.Collider>(false);
		ins.GetComponentInChildren<UnityEngine.BoxCollider>(false);
		ins.GetComponentInChildren<UnityEngine.SphereCollider>(false);
		ins.GetComponentInChildren<UnityEngine.MeshCollider>(false);
		ins.GetComponentInChildren<UnityEngine.CapsuleCollider>(false);
		ins.GetComponentInChildren<UnityEngine.CharacterController>(false);
		// The 2D physics types form a separate hierarchy from the 3D ones above. A BoxCollider2D
		// never satisfies the Collider call, and a BoxCollider never satisfies the Collider2D call
		// below, so both base lookups are needed to cover both kinds.
		ins.GetComponentInChildren<UnityEngine.CircleCollider2D>(false);
		ins.GetComponentInChildren<UnityEngine.BoxCollider2D>(false);
		// Joint2D and AnchoredJoint2D are bases of the concrete 2D joints listed after them.
		// Likewise, Effector2D and PhysicsUpdateBehaviour2D sit above the effector types. The base
		// lookups can match anything the derived lookups match, but not the other way round.
		ins.GetComponentInChildren<UnityEngine.Joint2D>(false);
		ins.GetComponentInChildren<UnityEngine.AreaEffector2D>(false);
		ins.GetComponentInChildren<UnityEngine.PlatformEffector2D>(false);
		ins.GetComponentInChildren<UnityEngine.Rigidbody2D>(false);
		ins.GetComponentInChildren<UnityEngine.Collider2D>(false);
		ins.GetComponentInChildren<UnityEngine.EdgeCollider2D>(false);
		ins.GetComponentInChildren<UnityEngine.CapsuleCollider2D>(false);
		ins.GetComponentInChildren<UnityEngine.CompositeCollider2D>(false);
		ins.GetComponentInChildren<UnityEngine.PolygonCollider2D>(false);
		ins.GetComponentInChildren<UnityEngine.AnchoredJoint2D>(false);
		ins.GetComponentInChildren<UnityEngine.SpringJoint2D>(false);
		ins.GetComponentInChildren<UnityEngine.DistanceJoint2D>(false);
		ins.GetComponentInChildren<UnityEngine.FrictionJoint2D>(false);
		ins.GetComponentInChildren<UnityEngine.HingeJoint2D>(false);
		ins.GetComponentInChildren<UnityEngine.RelativeJoint2D>(false);
		ins.GetComponentInChildren<UnityEngine.SliderJoint2D>(false);
		ins.GetComponentInChildren<UnityEngine.TargetJoint2D>(false);
		ins.GetComponentInChildren<UnityEngine.FixedJoint2D>(false);
		ins.GetComponentInChildren<UnityEngine.WheelJoint2D>(false);
		ins.GetComponentInChildren<UnityEngine.PhysicsUpdateBehaviour2D>(false);
		ins.GetComponentInChildren<UnityEngine.ConstantForce2D>(false);
		ins.GetComponentInChildren<UnityEngine.Effector2D>(false);
		ins.GetComponentInChildren<UnityEngine.BuoyancyEffector2D>(false);
		ins.GetComponentInChildren<UnityEngine.PointEffector2D>(false);
		ins.GetComponentInChildren<UnityEngine.SurfaceEffector2D>(false);
		ins.GetComponentInChildren<UnityEngine.WheelCollider>(false);
		ins.GetComponentInChildren<UnityEngine.Cloth>(false);
		ins.GetComponentInChildren<UnityEngine.AI.NavMeshAgent>(false);
		ins.GetComponentInChildren<UnityEngine.AI.NavMeshObstacle>(false);
		ins.GetComponentInChildren<UnityEngine.AI.OffMeshLink>(false);
		ins.GetComponentInChildren<UnityEngine.AudioSource>(false);
		ins.GetComponentInChildren<UnityEngine.AudioLowPassFilter>(false);
		ins.GetComponentInChildren<UnityEngine.AudioHighPassFilter>(false);
		ins.GetComponentInChildren<UnityEngine.AudioReverbFilter>(false);
		// AudioSource and AudioListener derive from AudioBehaviour, so this call matches either
		// one. The filter components around it are looked up individually.
		ins.GetComponentInChildren<UnityEngine.AudioBehaviour>(false);
		ins.GetComponentInChildren<UnityEngine.AudioListener>(false);
		ins.GetComponentInChildren<UnityEngine.AudioReverbZone>(false);
		ins.GetComponentInChildren<UnityEngine.AudioDistortionFilter>(false);
		ins.GetComponentInChildren<UnityEngine.AudioEchoFilter>(false);
		ins.GetComponentInChildren<UnityEngine.AudioChorusFilter>(false);
		ins.GetComponentInChildren<UnityEngine.Animator>(false);
		ins.GetComponentInChildren<UnityEngine.Animation>(false);
		ins.GetComponentInChildren<UnityEngine.Terrain>(false);
		ins.GetComponentInChildren<UnityEngine.Tree>(false);
		ins.GetComponentInChildren<UnityEngine.GUIText>(false);
		ins.GetComponentInChildren<UnityEngine.TextMesh>(false);
		ins.GetComponentInChildren<UnityEngine.Canvas>(false);
		ins.GetComponentInChildren<UnityEngine.CanvasGroup>(false);
		ins.GetComponentInChildren<UnityEngine.CanvasRenderer>(false);
		ins.GetComponentInChildren<UnityEngine.TerrainCollider>(false);
		ins.GetComponentInChildren<UnityEngine.Networking.Match.NetworkMatch>(false);
		ins.GetComponentInChildren<UnityEngine.Video.VideoPlayer>(false);
		ins.GetComponentInChildren<UnityEngine.EventSystems.EventSystem>(false);
		ins.GetComponentInChildren<UnityEngine.EventSystems.EventTrigger>(false);
		// UIBehaviour is the root of most UnityEngine.UI and EventSystems components further down,
		// including Selectable, Graphic and the layout groups. On a typical UI hierarchy it
		// returns the first such component found, often well before any of the specific types.
		ins.GetComponentInChildren<UnityEngine.EventSystems.UIBehaviour>(false);
		ins.GetComponentInChildren<UnityEngine.EventSystems.BaseInput>(false);
		ins.GetComponentInChildren<UnityEngine.EventSystems.BaseInputModule>(false);
		ins.GetComponentInChildren<UnityEngine.EventSystems.PointerInputModule>(false);
		ins.GetComponentInChildren<UnityEngine.EventSystems.StandaloneInputModule>(false);
		ins.GetComponentInChildren<UnityEngine.EventSystems.BaseRaycaster>(false);
		ins.GetComponentInChildren<UnityEngine.EventSystems.Physics2DRaycaster>(false);
		ins.GetComponentInChildren<UnityEngine.EventSystems.PhysicsRaycaster>(false);
		ins.GetComponentInChildren<UnityEngine.UI.Button>(false);
		ins.GetComponentInChildren<UnityEngine.UI.Dropdown>(false);
		// Graphic and MaskableGraphic are bases of Image, RawImage and Text. On a child holding
		// only a Text, the Graphic, MaskableGraphic and Text calls all return that same Text
		// instance.
		ins.GetComponentInChildren<UnityEngine.UI.Graphic>(false);
		ins.GetComponentInChildren<UnityEngine.UI.GraphicRaycaster>(false);
		ins.GetComponentInChildren<UnityEngine.UI.Image>(false);
		ins.GetComponentInChildren<UnityEngine.UI.InputField>(false);
		ins.GetComponentInChildren<UnityEngine.UI.Mask>(false);
		ins.GetComponentInChildren<UnityEngine.UI.MaskableGraphic>(false);
		ins.GetComponentInChildren<UnityEngine.UI.RawImage>(false);
		ins.GetComponentInChildren<UnityEngine.UI.RectMask2D>(false);
		ins.GetComponentInChildren<UnityEngine.UI.Scrollbar>(false);
		ins.GetComponentInChildren<UnityEngine.UI.ScrollRect>(false);
		ins.GetComponentInChildren<UnityEngine.UI.Selectable>(false);
		ins.GetComponentInChildren<UnityEngine.UI.Slider>(false);
		ins.GetComponentInChildren<UnityEngine.UI.Text>(false);
		ins.GetComponentInChildren<UnityEngine.UI.Toggle>(false);
		ins.GetComponentInChildren<UnityEngine.UI.ToggleGroup>(false);
		ins.GetComponentInChildren<UnityEngine.UI.AspectRatioFitter>(false);
		ins.GetComponentInChildren<UnityEngine.UI.CanvasScaler>(false);
		ins.GetComponentInChildren<UnityEngine.UI.ContentSizeFitter>(false);
		ins.GetComponentInChildren<UnityEngine.UI.GridLayoutGroup>(false);
		ins.GetComponentInChildren<UnityEngine.UI.HorizontalLayoutGroup>(false);
		// HorizontalOrVerticalLayoutGroup is the shared base of the horizontal and vertical
		// groups, and LayoutGroup sits above it and above GridLayoutGroup. A single grid on a
		// child satisfies LayoutGroup and GridLayoutGroup, but not
		// HorizontalOrVerticalLayoutGroup.
		ins.GetComponentInChildren<UnityEngine.UI.HorizontalOrVerticalLayoutGroup>(false);
		ins.GetComponentInChildren<UnityEngine.UI.LayoutElement>(false);
		ins.GetComponentInChildren<UnityEngine.UI.LayoutGroup>(false);
		ins.GetComponentInChildren<UnityEngine.UI.VerticalLayoutGroup>(false);
		// BaseMeshEffect is the base of Shadow, and Outline derives from Shadow. A child with an
		// Outline therefore satisfies the BaseMeshEffect, Outline and Shadow calls alike.
		// PositionAsUV1 is another BaseMeshEffect.
		ins.GetComponentInChildren<UnityEngine.UI.BaseMeshEffect>(false);
		ins.GetComponentInChildren<UnityEngine.UI.Outline>(false);
		ins.GetComponentInChildren<UnityEngine.UI.PositionAsUV1>(false);
		ins.GetComponentInChildren<UnityEngine.UI.Shadow>(false);
		// From here the list moves from engine and UI types to types declared outside UnityEngine.
		// Unity resolves them through exactly the same search, so a type appearing here behaves
		// like any built-in component. Unity only accepts a type argument that is a Component
		// subclass or an interface; any other class makes the call throw at runtime.
		ins.GetComponentInChildren<BuglyInit>(false);
		ins.GetComponentInChildren<EZCameraShake.CameraShaker>(false);
		ins.GetComponentInChildren<I2.CoroutineManager>(false);
		ins.GetComponentInChildren<I2.Loc.CoroutineManager>(false);
		ins.GetComponentInChildren<I2.Loc.LanguageSource>(false);
		ins.GetComponentInChildren<I2.Loc.Localize>(false);
		ins.GetComponentInChildren<I2.Loc.LocalizeDropdown>(false);
		ins.GetComponentInChildren<I2.Loc.AutoChangeCultureInfo>(false);
		ins.GetComponentInChildren<I2.Loc.LocalizationParamsManager>(false);
		ins.GetComponentInChildren<I2.Loc.RegisterGlobalParameters>(false);
		ins.GetComponentInChildren<I2.Loc.ResourceManager>(false);
		ins.GetComponentInChildren<I2.Loc.SetLanguage>(false);
		ins.GetComponentInChildren<WeaponController>(false);
		ins.GetComponentInChildren<_BattleEffectSystem>(false);
		ins.GetComponentInChildren<_BattlePreload>(false);
		ins.GetComponentInChildren<__Game__>(false);
		ins.GetComponentInChildren<_ChangePlayerImg>(false);
		ins.GetComponentInChildren<_LoginBg>(false);
		ins.GetComponentInChildren<_LoginLogo>(false);
		ins.GetComponentInChildren<_OpDirector>(false);
		ins.GetComponentInChildren<_StartAnimation>(false);
		ins.GetComponentInChildren<TouchDrag>(false);
		ins.GetComponentInChildren<_CityTouchMove>(false);
		ins.GetComponentInChildren<_ModelClickable>(false);
		ins.GetComponentInChildren<_SubTitle>(false);
		ins.GetComponentInChildren<CameraToSpaceScroll>(false);
		ins.GetComponentInChildren<_LightPotRunner>(false);
		ins.GetComponentInChildren<_PirateAnim>(false);
		ins.GetComponentInChildren<_TextCountNum>(false);
		ins.GetComponentInChildren<_TextCountNumber>(false);
		ins.GetComponentInChildren<_TextCountTime>(false);
		ins.GetComponentInChildren<SetGridVisible>(false);
		ins.GetComponentInChildren<ImageShine>(false);
		ins.GetComponentInChildren<_SBG_broadcast>(false);
		ins.GetComponentInChildren<_SBG_fleetShip>(false);
		ins.GetComponentInChildren<_SBG_joinPanel>(false);
		ins.GetComponentInChildren<_SBG_planetPanel>(false);
		ins.GetComponentInChildren<_SpaceBattleGuide>(false);
		ins.GetComponentInChildren<_AreaBoard>(false);
		ins.GetComponentInChildren<_BaseWarpEffectControl>(false);
		ins.GetComponentInChildren<_FleetLine>(false);
		ins.GetComponentInChildren<_GalaxyRotate>(false);
		ins.GetComponentInChildren<_Galaxy_NameTag>(false);
		ins.GetComponentInChildren<_SpaceScroll>(false);
		ins.GetComponentInChildren<_WorldMeteor>(false);
		ins.GetComponentInChildren<HelloWorld>(false);
		ins.GetComponentInChildren<Invocation>(false);
		ins.GetComponentInChildren<DelegateDemo>(false);
		ins.GetComponentInChildren<Inheritance>(false);
		ins.GetComponentInChildren<CLRRedirectionDemo>(false);
		ins.GetComponentInChildren<CoroutineDemo>(false);
		// This is a nested type, named through its enclosing type. It is looked up like any
		// top-level component class.
		ins.GetComponentInChildren<MonoBehaviourAdapter.Adaptor>(false);
		ins.GetComponentInChildren<MonoBehaviourDemo>(false);
		ins.GetComponentInChildren<ReflectionDemo>(false);
		ins.GetComponentInChildren<LitJsonDemo>(false);
		ins.GetComponentInChildren<ValueTypeBindingDemo>(false);
		ins.GetComponentInChildren<AlwaysLookAtNextPosition>(false);
		ins.GetComponentInChildren<CameraShakerController>(false);
		ins.GetComponentInChildren<Delay>(false);
		ins.GetComponentInChildren<DelayDestroy>(false);
		ins.GetComponentInChildren<EffectOrderUtil>(false);
		ins.GetComponentInChildren<EffectTextGradient>(false);
		ins.GetComponentInChildren<BlurBg>(false);
		ins.GetComponentInChildren<BlurEffect>(false);
		ins.GetComponentInChildren<ModelAlpha>(false);
		ins.GetComponentInChildren<MovingTracker>(false);
		ins.GetComponentInChildren<Orbit2D>(false);
		ins.GetComponentInChildren<PrefabLightmapData>(false);
		ins.GetComponentInChildren<ShipDie>(false);
		ins.GetComponentInChildren<StarFlickering_world>(false);
		ins.GetComponentInChildren<TouchRotateModel>(false);
		ins.GetComponentInChildren<TrailDelayActive>(false);
		ins.GetComponentInChildren<UIDepth>(false);
		ins.GetComponentInChildren<_AnimationRandomDelay>(false);
		ins.GetComponentInChildren<_AnimatorContinueOnEnable>(false);
		ins.GetComponentInChildren<_BillBoard>(false);
		ins.GetComponentInChildren<_BillBoard_UpdatePerFrame>(false);
		ins.GetComponentInChildren<_CameraMove>(false);
		ins.GetComponentInChildren<_CameraMove_Galaxy>(false);
		ins.GetComponentInChildren<_ItemVisibleSetting>(false);
		ins.GetComponentInChildren<_WorldTouchPanel>(false);
		ins.GetComponentInChildren<AudioManager>(false);
		ins.GetComponentInChildren<SoundTrigger>(false);
		ins.GetComponentInChildren<TimeManager>(false);
		ins.GetComponentInChildren<UpdateManager>(false);
		ins.GetComponentInChildren<_Scheduler>(false);
		ins.GetComponentInChildren<FeatureSwitch>(false);
		ins.GetComponentInChildren<_LoadingProfiler>(false);
		ins.GetComponentInChildren<_SwitchServerList>(false);
		ins.GetComponentInChildren<QuickLocalize>(false);
		ins.GetComponentInChildren<_JDHttp>(false);
		ins.GetComponentInChildren<_JDSocketManager>(false);
		ins.GetComponentInChildren<_NetworkLoading>(false);
		ins.GetComponentInChildren<_TouchBlockLayer>(false);
		ins.GetComponentInChildren<ReassignShader>(false);
		ins.GetComponentInChildren<_AssetsManager>(false);
		ins.GetComponentInChildren<LocalAccount>(false);
		ins.GetComponentInChildren<SDKCallback>(false);
		ins.GetComponentInChildren<CameraAdapt>(false);
		ins.GetComponentInChildren<ContinuousSlider>(false);
		// This type is declared in the UnityEngine.UI namespace, but it is listed among the
		// project types rather than with the UI entries above. Only the namespace qualifier
		// decides which type is meant.
		ins.GetComponentInChildren<UnityEngine.UI.EmptyButton>(false);
		ins.GetComponentInChildren<InputFieldLimit>(false);
		ins.GetComponentInChildren<JDCanvasScaler>(false);
		ins.GetComponentInChildren<ObjectGroup>(false);
		ins.GetComponentInChildren<Text4Coord>(false);
		ins.GetComponentInChildren<TextUnderLine>(false);
		ins.GetComponentInChildren<UIPolygon>(false);
		ins.GetComponentInChildren<VerticalAdaptElement>(false);
		ins.GetComponentInChildren<CameraRotateRound>(false);
		ins.GetComponentInChildren<_AlertError>(false);
		ins.GetComponentInChildren<_AlertLoading>(false);
		ins.GetComponentInChildren<_AlertOk>(false);
		ins.GetComponentInChildren<_AlertYesNo>(false);
		ins.GetComponentInChildren<_FpsCounter>(false);
		ins.GetComponentInChildren<_Hint>(false);
		ins.GetComponentInChildren<_HintOld>(false);
		ins.GetComponentInChildren<Downloader>(false);
		ins.GetComponentInChildren<TestTemplate>(false);
		// IEnumerable is a plain .NET interface, not a Unity one, but Unity accepts interfaces as
		// type arguments. Transform implements IEnumerable, so on an active GameObject this call
		// returns its own Transform, just as the Transform call does.
		ins.GetComponentInChildren<System.Collections.IEnumerable>(false);
		// From here to the end, most type arguments are interfaces. Each call returns the first
		// active component in the walk that implements the interface. For example, a Button on a
		// child satisfies IPointerClickHandler and ISubmitHandler, because Button implements both.
		ins.GetComponentInChildren<UnityEngine.ICanvasRaycastFilter>(false);
		ins.GetComponentInChildren<UnityEngine.EventSystems.IPointerEnterHandler>(false);
		// IEventSystemHandler is the base interface of the pointer, drag, selection and navigation
		// handler interfaces around it. Any component matched by one of those calls also matches
		// this one.
		ins.GetComponentInChildren<UnityEngine.EventSystems.IEventSystemHandler>(false);
		ins.GetComponentInChildren<UnityEngine.EventSystems.IPointerExitHandler>(false);
		ins.GetComponentInChildren<UnityEngine.EventSystems.IPointerDownHandler>(false);
		ins.GetComponentInChildren<UnityEngine.EventSystems.IPointerUpHandler>(false);
		ins.GetComponentInChildren<UnityEngine.EventSystems.IPointerClickHandler>(false);
		ins.GetComponentInChildren<UnityEngine.EventSystems.IInitializePotentialDragHandler>(false);
		ins.GetComponentInChildren<UnityEngine.EventSystems.IBeginDragHandler>(false);
		ins.GetComponentInChildren<UnityEngine.EventSystems.IDragHandler>(false);
		ins.GetComponentInChildren<UnityEngine.EventSystems.IEndDragHandler>(false);
		ins.GetComponentInChildren<UnityEngine.EventSystems.IDropHandler>(false);
		ins.GetComponentInChildren<UnityEngine.EventSystems.IScrollHandler>(false);
		ins.GetComponentInChildren<UnityEngine.EventSystems.IUpdateSelectedHandler>(false);
		ins.GetComponentInChildren<UnityEngine.EventSystems.ISelectHandler>(false);
		ins.GetComponentInChildren<UnityEngine.EventSystems.IDeselectHandler>(false);
		ins.GetComponentInChildren<UnityEngine.EventSystems.IMoveHandler>(false);
		ins.GetComponentInChildren<UnityEngine.EventSystems.ISubmitHandler>(false);
		ins.GetComponentInChildren<UnityEngine.EventSystems.ICancelHandler>(false);
		// The UnityEngine.UI interfaces below are implemented by the UI components listed earlier;
		// for example, MaskableGraphic implements IClippable and IMaskable. The lookups by
		// interface can return the same objects as the lookups by class above, yet each is a
		// separate generic call.
		ins.GetComponentInChildren<UnityEngine.UI.ICanvasElement>(false);
		ins.GetComponentInChildren<UnityEngine.ISerializationCallbackReceiver>(false);
		ins.GetComponentInChildren<UnityEngine.UI.ILayoutElement>(false);
		ins.GetComponentInChildren<UnityEngine.UI.IClippable>(false);
		ins.GetComponentInChildren<UnityEngine.UI.IMaskable>(false);
		ins.GetComponentInChildren<UnityEngine.UI.IMaterialModifier>(false);
		ins.GetComponentInChildren<UnityEngine.UI.IClipper>(false);
		ins.GetComponentInChildren<UnityEngine.UI.ILayoutGroup>(false);
		// ILayoutGroup and ILayoutSelfController both extend ILayoutController. A layout group or
		// ContentSizeFitter on a child satisfies this call as well as its narrower interface.
		ins.GetComponentInChildren<UnityEngine.UI.ILayoutController>(false);
		ins.GetComponentInChildren<UnityEngine.UI.ILayoutSelfController>(false);
		ins.GetComponentInChildren<UnityEngine.UI.ILayoutIgnorer>(false);
		ins.GetComponentInChildren<UnityEngine.UI.IMeshModifier>(false);
		ins.GetComponentInChildren<I2.Loc.ILocalizationParamsManager>(false);
		ins.GetComponentInChildren<_PlanetEffect>(false);
		// This type comes from the ILRuntime namespace and is the last entry. To add a type, add
		// another line in the same form anywhere in the list, since order is irrelevant. Removing
		// a line only removes that one closed generic call.
		ins.GetComponentInChildren<ILRuntime.Runtime.Enviorment.CrossBindingAdaptorType>(false);
	}
}
