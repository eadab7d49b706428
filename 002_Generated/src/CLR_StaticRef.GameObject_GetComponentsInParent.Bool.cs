/*
 * Calls UnityEngine.GameObject.GetComponentsInParent<T>(false) on one GameObject once for each
 * type in a long fixed list, and drops every array it gets back. The lasting effect is that each
 * listed closed form of that generic method is named in compiled code. Control runs straight down
 * the list with no branches, loops or shared state, and no call's result feeds another. Each call
 * walks from the given object up through its ancestors on its own, so the cost grows with the
 * number of listed types times the depth of the hierarchy. The list runs from engine components
 * through UI and event-system components and types named without a namespace, and ends with
 * interfaces.
 */
using System.Collections.Generic;
internal partial class CLR_StaticRef
{
    /// <summary>
    /// Returns nothing: each call builds a fresh array that is dropped at once, so at run time the
    /// method only walks the hierarchy. Each line fixes the generic argument at compile time, so
    /// each line is its own closed instantiation of GetComponentsInParent. Under ahead-of-time
    /// compilation such as IL2CPP, an instantiation written out like this is one the compiler can
    /// see and emit. Every call passes the literal false as includeInactive, so components on
    /// inactive objects are left out. If ins is null, the first call throws NullReferenceException
    /// and none of the later calls run.
    /// </summary>
    public static void Method_GameObject_GetComponentsInParent(UnityEngine.GameObject ins, bool arg_0)
    {
        // Behaviour is a base class of many types listed below, such as Camera, Light,
        // AudioListener and MonoBehaviour, so one component can appear in several calls. For
        // example, a Camera on the object and an AudioListener on its parent give two elements
        // here and one each in the Camera and AudioListener calls.
        ins.GetComponentsInParent<UnityEngine.Behaviour>(false);
        ins.GetComponentsInParent<UnityEngine.BillboardRenderer>(false);
        ins.GetComponentsInParent<UnityEngine.Camera>(false);
        ins.GetComponentsInParent<UnityEngine.FlareLayer>(false);
        ins.GetComponentsInParent<UnityEngine.OcclusionArea>(false);
        ins.GetComponentsInParent<UnityEngine.OcclusionPortal>(false);
        ins.GetComponentsInParent<UnityEngine.MeshFilter>(false);
        ins.GetComponentsInParent<UnityEngine.SkinnedMeshRenderer>(false);
        ins.GetComponentsInParent<UnityEngine.LensFlare>(false);
        // Renderer is the base of the renderer types around it: MeshRenderer, SkinnedMeshRenderer,
        // LineRenderer, TrailRenderer, SpriteRenderer, BillboardRenderer and
        // ParticleSystemRenderer. On a hierarchy with one MeshRenderer, this call and the
        // MeshRenderer call each return one element, and the other renderer calls return empty
        // arrays.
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
        ins.GetComponentsInParent<UnityEngine.MonoBehaviour>(false);
        ins.GetComponentsInParent<UnityEngine.NetworkView>(false);
        ins.GetComponentsInParent<UnityEngine.ReflectionProbe>(false);
        ins.GetComponentsInParent<UnityEngine.SpriteRenderer>(false);
        ins.GetComponentsInParent<UnityEngine.WindZone>(false);
        // Every GameObject carries exactly one Transform, which is sometimes a RectTransform, a
        // subclass. So when the object and all of its ancestors are active, this call returns one
        // element per level. For example, an object under two parents gives 3.
        ins.GetComponentsInParent<UnityEngine.Transform>(false);
        ins.GetComponentsInParent<UnityEngine.RectTransform>(false);
        ins.GetComponentsInParent<UnityEngine.Rendering.SortingGroup>(false);
        ins.GetComponentsInParent<UnityEngine.ParticleSystem>(false);
        ins.GetComponentsInParent<UnityEngine.ParticleSystemRenderer>(false);
        ins.GetComponentsInParent<UnityEngine.Rigidbody>(false);
        // Joint is the base of the hinge, spring, fixed, character and configurable joints listed
        // next, so a HingeJoint on a parent is found both here and by the HingeJoint call.
        ins.GetComponentsInParent<UnityEngine.Joint>(false);
        ins.GetComponentsInParent<UnityEngine.HingeJoint>(false);
        ins.GetComponentsInParent<UnityEngine.SpringJoint>(false);
        ins.GetComponentsInParent<UnityEngine.FixedJoint>(false);
        ins.GetComponentsInParent<UnityEngine.CharacterJoint>(false);
        ins.GetComponentsInParent<UnityEngine.ConfigurableJoint>(false);
        ins.GetComponentsInParent<UnityEngine.ConstantForce>(false);
        // Collider is the base of the box, sphere, mesh and capsule colliders that follow. It is
        // also the base of CharacterController, WheelCollider and TerrainCollider, which are
        // listed further down. Each of those is therefore reported both here and under its own
        // type.
        ins.GetComponentsInParent<UnityEngine.Collider>(false);
        ins.GetComponentsInParent<UnityEngine.BoxCollider>(false);
        ins.GetComponentsInParent<UnityEngine.SphereCollider>(false);
        ins.GetComponentsInParent<UnityEngine.MeshCollider>(false);
        ins.GetComponentsInParent<UnityEngine.CapsuleCollider>(false);
        ins.GetComponentsInParent<UnityEngine.CharacterController>(false);
        // The 2D physics types have their own bases: Collider2D, Joint2D, AnchoredJoint2D,
        // Effector2D and PhysicsUpdateBehaviour2D. As with the 3D types, a derived 2D component
        // matches its own call and every call for one of its bases.
        ins.GetComponentsInParent<UnityEngine.CircleCollider2D>(false);
        ins.GetComponentsInParent<UnityEngine.BoxCollider2D>(false);
        ins.GetComponentsInParent<UnityEngine.Joint2D>(false);
        ins.GetComponentsInParent<UnityEngine.AreaEffector2D>(false);
        ins.GetComponentsInParent<UnityEngine.PlatformEffector2D>(false);
        ins.GetComponentsInParent<UnityEngine.Rigidbody2D>(false);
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
        ins.GetComponentsInParent<UnityEngine.PhysicsUpdateBehaviour2D>(false);
        ins.GetComponentsInParent<UnityEngine.ConstantForce2D>(false);
        ins.GetComponentsInParent<UnityEngine.Effector2D>(false);
        ins.GetComponentsInParent<UnityEngine.BuoyancyEffector2D>(false);
        ins.GetComponentsInParent<UnityEngine.PointEffector2D>(false);
        ins.GetComponentsInParent<UnityEngine.SurfaceEffector2D>(false);
        ins.GetComponentsInParent<UnityEngine.WheelCollider>(false);
        ins.GetComponentsInParent<UnityEngine.Cloth>(false);
        ins.GetComponentsInParent<UnityEngine.AI.NavMeshAgent>(false);
        ins.GetComponentsInParent<UnityEngine.AI.NavMeshObstacle>(false);
        ins.GetComponentsInParent<UnityEngine.AI.OffMeshLink>(false);
        // AudioBehaviour is a base of AudioSource and AudioListener, so either one also shows up
        // in the AudioBehaviour call. The filter components are matched only by their own type and
        // by Behaviour.
        ins.GetComponentsInParent<UnityEngine.AudioSource>(false);
        ins.GetComponentsInParent<UnityEngine.AudioLowPassFilter>(false);
        ins.GetComponentsInParent<UnityEngine.AudioHighPassFilter>(false);
        ins.GetComponentsInParent<UnityEngine.AudioReverbFilter>(false);
        ins.GetComponentsInParent<UnityEngine.AudioBehaviour>(false);
        ins.GetComponentsInParent<UnityEngine.AudioListener>(false);
        ins.GetComponentsInParent<UnityEngine.AudioReverbZone>(false);
        ins.GetComponentsInParent<UnityEngine.AudioDistortionFilter>(false);
        ins.GetComponentsInParent<UnityEngine.AudioEchoFilter>(false);
        ins.GetComponentsInParent<UnityEngine.AudioChorusFilter>(false);
        ins.GetComponentsInParent<UnityEngine.Animator>(false);
        ins.GetComponentsInParent<UnityEngine.Animation>(false);
        ins.GetComponentsInParent<UnityEngine.Terrain>(false);
        ins.GetComponentsInParent<UnityEngine.Tree>(false);
        ins.GetComponentsInParent<UnityEngine.GUIText>(false);
        ins.GetComponentsInParent<UnityEngine.TextMesh>(false);
        ins.GetComponentsInParent<UnityEngine.Canvas>(false);
        ins.GetComponentsInParent<UnityEngine.CanvasGroup>(false);
        ins.GetComponentsInParent<UnityEngine.CanvasRenderer>(false);
        ins.GetComponentsInParent<UnityEngine.TerrainCollider>(false);
        // These types are written with their full namespaces. The search is the same for them: it
        // starts at the given object and climbs through its parents.
        ins.GetComponentsInParent<UnityEngine.Networking.Match.NetworkMatch>(false);
        ins.GetComponentsInParent<UnityEngine.Video.VideoPlayer>(false);
        // UIBehaviour is the base of the event-system and UI components that follow, so any of
        // them on the chain is also counted here.
        ins.GetComponentsInParent<UnityEngine.EventSystems.EventSystem>(false);
        ins.GetComponentsInParent<UnityEngine.EventSystems.EventTrigger>(false);
        ins.GetComponentsInParent<UnityEngine.EventSystems.UIBehaviour>(false);
        ins.GetComponentsInParent<UnityEngine.EventSystems.BaseInput>(false);
        ins.GetComponentsInParent<UnityEngine.EventSystems.BaseInputModule>(false);
        ins.GetComponentsInParent<UnityEngine.EventSystems.PointerInputModule>(false);
        ins.GetComponentsInParent<UnityEngine.EventSystems.StandaloneInputModule>(false);
        ins.GetComponentsInParent<UnityEngine.EventSystems.BaseRaycaster>(false);
        ins.GetComponentsInParent<UnityEngine.EventSystems.Physics2DRaycaster>(false);
        ins.GetComponentsInParent<UnityEngine.EventSystems.PhysicsRaycaster>(false);
        // Selectable is the base of Button, Toggle, Slider, Scrollbar, Dropdown and InputField,
        // and Graphic and MaskableGraphic are bases of Image, RawImage and Text. Because of this,
        // one UI control on a parent shows up in three or more of these calls.
        ins.GetComponentsInParent<UnityEngine.UI.Button>(false);
        ins.GetComponentsInParent<UnityEngine.UI.Dropdown>(false);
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
        ins.GetComponentsInParent<UnityEngine.UI.HorizontalOrVerticalLayoutGroup>(false);
        ins.GetComponentsInParent<UnityEngine.UI.LayoutElement>(false);
        ins.GetComponentsInParent<UnityEngine.UI.LayoutGroup>(false);
        ins.GetComponentsInParent<UnityEngine.UI.VerticalLayoutGroup>(false);
        // BaseMeshEffect is the base of Shadow and PositionAsUV1, and Outline derives from Shadow.
        // An Outline on the chain is therefore returned by the Outline, Shadow and BaseMeshEffect
        // calls.
        ins.GetComponentsInParent<UnityEngine.UI.BaseMeshEffect>(false);
        ins.GetComponentsInParent<UnityEngine.UI.Outline>(false);
        ins.GetComponentsInParent<UnityEngine.UI.PositionAsUV1>(false);
        ins.GetComponentsInParent<UnityEngine.UI.Shadow>(false);
        // From here the type arguments are named without a namespace. GetComponentsInParent<T>
        // puts no constraint on T, so any type compiles here. When no component on the chain is of
        // the type, the call returns an empty array, not null.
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
        // These arguments are handled exactly like the ones above. Each call is a separate walk,
        // and a derived type matches both its own call and the call for any listed base.
        ins.GetComponentsInParent<HelloWorld>(false);
        ins.GetComponentsInParent<Invocation>(false);
        ins.GetComponentsInParent<DelegateDemo>(false);
        ins.GetComponentsInParent<Inheritance>(false);
        ins.GetComponentsInParent<CLRRedirectionDemo>(false);
        ins.GetComponentsInParent<CoroutineDemo>(false);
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
        // The calls keep going in the same way. Calls for types that no object on the chain
        // carries return empty arrays and have no side effect on the hierarchy.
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
        // This type is written with a UnityEngine.UI qualifier. It is matched by exact type or by
        // inheritance, like every other argument.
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
        // Interface arguments match any component whose class implements the interface. Transform
        // implements System.Collections.IEnumerable, so on a chain of three active levels this
        // returns the same 3 Transform objects as the Transform call.
        ins.GetComponentsInParent<System.Collections.IEnumerable>(false);
        ins.GetComponentsInParent<UnityEngine.ICanvasRaycastFilter>(false);
        // IEventSystemHandler is the base of the pointer, drag, selection and submit handler
        // interfaces that follow. A Button on a parent implements several of them, including
        // IPointerClickHandler and ISubmitHandler, so it appears in each of those calls and in
        // this one.
        ins.GetComponentsInParent<UnityEngine.EventSystems.IPointerEnterHandler>(false);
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
        // ILayoutController is the base of ILayoutGroup and ILayoutSelfController, so a layout
        // group on the chain is returned by both its own interface call and the ILayoutController
        // call.
        ins.GetComponentsInParent<UnityEngine.UI.ICanvasElement>(false);
        ins.GetComponentsInParent<UnityEngine.ISerializationCallbackReceiver>(false);
        ins.GetComponentsInParent<UnityEngine.UI.ILayoutElement>(false);
        ins.GetComponentsInParent<UnityEngine.UI.IClippable>(false);
        ins.GetComponentsInParent<UnityEngine.UI.IMaskable>(false);
        ins.GetComponentsInParent<UnityEngine.UI.IMaterialModifier>(false);
        ins.GetComponentsInParent<UnityEngine.UI.IClipper>(false);
        ins.GetComponentsInParent<UnityEngine.UI.ILayoutGroup>(false);
        ins.GetComponentsInParent<UnityEngine.UI.ILayoutController>(false);
        ins.GetComponentsInParent<UnityEngine.UI.ILayoutSelfController>(false);
        ins.GetComponentsInParent<UnityEngine.UI.ILayoutIgnorer>(false);
        ins.GetComponentsInParent<UnityEngine.UI.IMeshModifier>(false);
        // Interfaces from libraries are matched the same way. A component implementing this one is
        // returned here no matter what its class is.
        ins.GetComponentsInParent<I2.Loc.ILocalizationParamsManager>(false);
        ins.GetComponentsInParent<_PlanetEffect>(false);
        // The last call uses an ILRuntime interface type and follows the same rules. When it
        // returns, the method ends, and none of the arrays built along the way has been kept or
        // handed back.
        ins.GetComponentsInParent<ILRuntime.Runtime.Enviorment.CrossBindingAdaptorType>(false);
    }
}
