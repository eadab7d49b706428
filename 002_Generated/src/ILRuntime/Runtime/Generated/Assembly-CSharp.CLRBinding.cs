/*
 * Calls Component.GetComponentInChildren<T> on one component once for each type in a long fixed
 * list and discards every result, so nothing is stored, returned or shared between calls. Its
 * lasting effect is that the method body names each closed instantiation GetComponentInChildren<T>
 * explicitly. Under ahead-of-time compilation such as IL2CPP, a generic method instantiation gets
 * native code only when compiled code references it, and the namespaces imported here belong to
 * the ILRuntime interpreter, which calls into compiled engine code. The list runs from engine
 * components through event-system and UI types to the program's own types, then interfaces, then
 * two trailing entries.
 */
using System.Collections.Generic;

using ILRuntime.CLR.TypeSystem;
using ILRuntime.CLR.Method;
using ILRuntime.Runtime.Enviorment;
using ILRuntime.Runtime.Intepreter;
using ILRuntime.Runtime.Stack;
using ILRuntime.Reflection;
using ILRuntime.CLR.Utils;

namespace ILRuntime.Runtime.Generated
{
    unsafe partial class CLR_StaticRef
    {
        /// <summary>
        /// Takes any Component, and ins must be non-null: the first call on a null reference throws
        /// NullReferenceException and none of the later lookups run. Each line uses the
        /// parameterless overload, which searches ins's GameObject and then its children depth
        /// first and returns the first match or null. That result is thrown away, so the order of
        /// lines changes no outcome. Each call still costs one walk of the hierarchy per listed
        /// type, which is real work on a deep hierarchy for no returned value.
        /// </summary>
        public static void Method_Component_GetComponentInChildren(UnityEngine.Component ins)
        {
            // Behaviour is a base class of several types below, such as Camera, Light and
            // MonoBehaviour, so a search for it can already return those.
            // GetComponentInChildren<Behaviour> and GetComponentInChildren<Camera> are still
            // different closed generic methods, so each needs its own line. The same holds for
            // every base and derived pair in this list, such as Renderer with MeshRenderer or
            // Collider with BoxCollider.
            ins.GetComponentInChildren<UnityEngine.Behaviour>();
            ins.GetComponentInChildren<UnityEngine.BillboardRenderer>();
            ins.GetComponentInChildren<UnityEngine.Camera>();
            ins.GetComponentInChildren<UnityEngine.FlareLayer>();
            ins.GetComponentInChildren<UnityEngine.OcclusionArea>();
            ins.GetComponentInChildren<UnityEngine.OcclusionPortal>();
            ins.GetComponentInChildren<UnityEngine.MeshFilter>();
            ins.GetComponentInChildren<UnityEngine.SkinnedMeshRenderer>();
            ins.GetComponentInChildren<UnityEngine.LensFlare>();
            ins.GetComponentInChildren<UnityEngine.Renderer>();
            ins.GetComponentInChildren<UnityEngine.Projector>();
            ins.GetComponentInChildren<UnityEngine.Skybox>();
            ins.GetComponentInChildren<UnityEngine.TrailRenderer>();
            ins.GetComponentInChildren<UnityEngine.LineRenderer>();
            ins.GetComponentInChildren<UnityEngine.MeshRenderer>();
            ins.GetComponentInChildren<UnityEngine.GUIElement>();
            ins.GetComponentInChildren<UnityEngine.GUITexture>();
            ins.GetComponentInChildren<UnityEngine.GUILayer>();
            ins.GetComponentInChildren<UnityEngine.Light>();
            ins.GetComponentInChildren<UnityEngine.LightProbeGroup>();
            ins.GetComponentInChildren<UnityEngine.LightProbeProxyVolume>();
            ins.GetComponentInChildren<UnityEngine.LODGroup>();
            ins.GetComponentInChildren<UnityEngine.MonoBehaviour>();
            ins.GetComponentInChildren<UnityEngine.NetworkView>();
            ins.GetComponentInChildren<UnityEngine.ReflectionProbe>();
            ins.GetComponentInChildren<UnityEngine.SpriteRenderer>();
            ins.GetComponentInChildren<UnityEngine.WindZone>();
            // RectTransform derives from Transform, so the Transform search can return a
            // RectTransform on UI objects, while the RectTransform search skips plain Transforms.
            // Both instantiations are named separately because each is its own generic method.
            ins.GetComponentInChildren<UnityEngine.Transform>();
            ins.GetComponentInChildren<UnityEngine.RectTransform>();
            ins.GetComponentInChildren<UnityEngine.Rendering.SortingGroup>();
            ins.GetComponentInChildren<UnityEngine.ParticleSystem>();
            ins.GetComponentInChildren<UnityEngine.ParticleSystemRenderer>();
            ins.GetComponentInChildren<UnityEngine.Rigidbody>();
            // Joint is the base of the four 3D joints that follow it. A search for Joint returns
            // whichever of them comes first in the depth-first walk, and a search for
            // ConfigurableJoint ignores the other kinds.
            ins.GetComponentInChildren<UnityEngine.Joint>();
            ins.GetComponentInChildren<UnityEngine.HingeJoint>();
            ins.GetComponentInChildren<UnityEngine.SpringJoint>();
            ins.GetComponentInChildren<UnityEngine.FixedJoint>();
            ins.GetComponentInChildren<UnityEngine.CharacterJoint>();
            ins.GetComponentInChildren<UnityEngine.ConfigurableJoint>();
            ins.GetComponentInChildren<UnityEngine.ConstantForce>();
            ins.GetComponentInChildren<UnityEngine.Collider>();
            ins.GetComponentInChildren<UnityEngine.BoxCollider>();
            ins.GetComponentInChildren<UnityEngine.SphereCollider>();
            ins.GetComponentInChildren<UnityEngine.MeshCollider>();
            ins.GetComponentInChildren<UnityEngine.CapsuleCollider>();
            ins.GetComponentInChildren<UnityEngine.CharacterController>();
            // Many of the 2D physics types are related by inheritance: Joint2D sits above
            // AnchoredJoint2D, which sits above several of the 2D joints, and Effector2D sits
            // above the area, buoyancy, point, platform and surface effectors. Every level is
            // listed so that each closed instantiation exists.
            ins.GetComponentInChildren<UnityEngine.CircleCollider2D>();
            ins.GetComponentInChildren<UnityEngine.BoxCollider2D>();
            ins.GetComponentInChildren<UnityEngine.Joint2D>();
            ins.GetComponentInChildren<UnityEngine.AreaEffector2D>();
            ins.GetComponentInChildren<UnityEngine.PlatformEffector2D>();
            ins.GetComponentInChildren<UnityEngine.Rigidbody2D>();
            ins.GetComponentInChildren<UnityEngine.Collider2D>();
            ins.GetComponentInChildren<UnityEngine.EdgeCollider2D>();
            ins.GetComponentInChildren<UnityEngine.CapsuleCollider2D>();
            ins.GetComponentInChildren<UnityEngine.CompositeCollider2D>();
            ins.GetComponentInChildren<UnityEngine.PolygonCollider2D>();
            ins.GetComponentInChildren<UnityEngine.AnchoredJoint2D>();
            ins.GetComponentInChildren<UnityEngine.SpringJoint2D>();
            ins.GetComponentInChildren<UnityEngine.DistanceJoint2D>();
            ins.GetComponentInChildren<UnityEngine.FrictionJoint2D>();
            ins.GetComponentInChildren<UnityEngine.HingeJoint2D>();
            ins.GetComponentInChildren<UnityEngine.RelativeJoint2D>();
            ins.GetComponentInChildren<UnityEngine.SliderJoint2D>();
            ins.GetComponentInChildren<UnityEngine.TargetJoint2D>();
            ins.GetComponentInChildren<UnityEngine.FixedJoint2D>();
            ins.GetComponentInChildren<UnityEngine.WheelJoint2D>();
            ins.GetComponentInChildren<UnityEngine.PhysicsUpdateBehaviour2D>();
            ins.GetComponentInChildren<UnityEngine.ConstantForce2D>();
            ins.GetComponentInChildren<UnityEngine.Effector2D>();
            ins.GetComponentInChildren<UnityEngine.BuoyancyEffector2D>();
            ins.GetComponentInChildren<UnityEngine.PointEffector2D>();
            ins.GetComponentInChildren<UnityEngine.SurfaceEffector2D>();
            ins.GetComponentInChildren<UnityEngine.WheelCollider>();
            ins.GetComponentInChildren<UnityEngine.Cloth>();
            // Engine types in sub-namespaces such as UnityEngine.AI are written fully qualified,
            // as is every engine type here, because the file has no using directive for any
            // UnityEngine namespace. Dropping the qualifier would stop the name from resolving.
            ins.GetComponentInChildren<UnityEngine.AI.NavMeshAgent>();
            ins.GetComponentInChildren<UnityEngine.AI.NavMeshObstacle>();
            ins.GetComponentInChildren<UnityEngine.AI.OffMeshLink>();
            ins.GetComponentInChildren<UnityEngine.AudioSource>();
            ins.GetComponentInChildren<UnityEngine.AudioLowPassFilter>();
            ins.GetComponentInChildren<UnityEngine.AudioHighPassFilter>();
            ins.GetComponentInChildren<UnityEngine.AudioReverbFilter>();
            ins.GetComponentInChildren<UnityEngine.AudioBehaviour>();
            ins.GetComponentInChildren<UnityEngine.AudioListener>();
            ins.GetComponentInChildren<UnityEngine.AudioReverbZone>();
            ins.GetComponentInChildren<UnityEngine.AudioDistortionFilter>();
            ins.GetComponentInChildren<UnityEngine.AudioEchoFilter>();
            ins.GetComponentInChildren<UnityEngine.AudioChorusFilter>();
            ins.GetComponentInChildren<UnityEngine.Animator>();
            ins.GetComponentInChildren<UnityEngine.Animation>();
            ins.GetComponentInChildren<UnityEngine.Terrain>();
            ins.GetComponentInChildren<UnityEngine.Tree>();
            ins.GetComponentInChildren<UnityEngine.GUIText>();
            ins.GetComponentInChildren<UnityEngine.TextMesh>();
            ins.GetComponentInChildren<UnityEngine.Canvas>();
            ins.GetComponentInChildren<UnityEngine.CanvasGroup>();
            ins.GetComponentInChildren<UnityEngine.CanvasRenderer>();
            ins.GetComponentInChildren<UnityEngine.TerrainCollider>();
            ins.GetComponentInChildren<UnityEngine.Networking.Match.NetworkMatch>();
            ins.GetComponentInChildren<UnityEngine.Video.VideoPlayer>();
            // UIBehaviour is the base of most event-system and UI types that follow. The input
            // modules form a chain (BaseInputModule, then PointerInputModule, then
            // StandaloneInputModule), and Physics2DRaycaster derives from PhysicsRaycaster, which
            // derives from BaseRaycaster. A BaseRaycaster search can therefore return a
            // GraphicRaycaster, a PhysicsRaycaster or a Physics2DRaycaster.
            ins.GetComponentInChildren<UnityEngine.EventSystems.EventSystem>();
            ins.GetComponentInChildren<UnityEngine.EventSystems.EventTrigger>();
            ins.GetComponentInChildren<UnityEngine.EventSystems.UIBehaviour>();
            ins.GetComponentInChildren<UnityEngine.EventSystems.BaseInput>();
            ins.GetComponentInChildren<UnityEngine.EventSystems.BaseInputModule>();
            ins.GetComponentInChildren<UnityEngine.EventSystems.PointerInputModule>();
            ins.GetComponentInChildren<UnityEngine.EventSystems.StandaloneInputModule>();
            ins.GetComponentInChildren<UnityEngine.EventSystems.BaseRaycaster>();
            ins.GetComponentInChildren<UnityEngine.EventSystems.Physics2DRaycaster>();
            ins.GetComponentInChildren<UnityEngine.EventSystems.PhysicsRaycaster>();
            // Selectable is the base of Button, Dropdown, InputField, Scrollbar, Slider and
            // Toggle. Graphic and MaskableGraphic sit above Image, RawImage and Text. A search for
            // Selectable on a panel holding a Slider and a Button returns whichever the
            // depth-first walk reaches first.
            ins.GetComponentInChildren<UnityEngine.UI.Button>();
            ins.GetComponentInChildren<UnityEngine.UI.Dropdown>();
            ins.GetComponentInChildren<UnityEngine.UI.Graphic>();
            ins.GetComponentInChildren<UnityEngine.UI.GraphicRaycaster>();
            ins.GetComponentInChildren<UnityEngine.UI.Image>();
            ins.GetComponentInChildren<UnityEngine.UI.InputField>();
            ins.GetComponentInChildren<UnityEngine.UI.Mask>();
            ins.GetComponentInChildren<UnityEngine.UI.MaskableGraphic>();
            ins.GetComponentInChildren<UnityEngine.UI.RawImage>();
            ins.GetComponentInChildren<UnityEngine.UI.RectMask2D>();
            ins.GetComponentInChildren<UnityEngine.UI.Scrollbar>();
            ins.GetComponentInChildren<UnityEngine.UI.ScrollRect>();
            ins.GetComponentInChildren<UnityEngine.UI.Selectable>();
            ins.GetComponentInChildren<UnityEngine.UI.Slider>();
            ins.GetComponentInChildren<UnityEngine.UI.Text>();
            ins.GetComponentInChildren<UnityEngine.UI.Toggle>();
            ins.GetComponentInChildren<UnityEngine.UI.ToggleGroup>();
            ins.GetComponentInChildren<UnityEngine.UI.AspectRatioFitter>();
            ins.GetComponentInChildren<UnityEngine.UI.CanvasScaler>();
            ins.GetComponentInChildren<UnityEngine.UI.ContentSizeFitter>();
            // LayoutGroup is the base of GridLayoutGroup and HorizontalOrVerticalLayoutGroup, and
            // the latter is the base of the horizontal and vertical groups. All three levels are
            // listed even though a search at one level can return an instance from a lower one.
            ins.GetComponentInChildren<UnityEngine.UI.GridLayoutGroup>();
            ins.GetComponentInChildren<UnityEngine.UI.HorizontalLayoutGroup>();
            ins.GetComponentInChildren<UnityEngine.UI.HorizontalOrVerticalLayoutGroup>();
            ins.GetComponentInChildren<UnityEngine.UI.LayoutElement>();
            ins.GetComponentInChildren<UnityEngine.UI.LayoutGroup>();
            ins.GetComponentInChildren<UnityEngine.UI.VerticalLayoutGroup>();
            // BaseMeshEffect is the base of Shadow and PositionAsUV1, and Outline derives from
            // Shadow. A Shadow search can therefore return an Outline, while an Outline search
            // never returns a plain Shadow.
            ins.GetComponentInChildren<UnityEngine.UI.BaseMeshEffect>();
            ins.GetComponentInChildren<UnityEngine.UI.Outline>();
            ins.GetComponentInChildren<UnityEngine.UI.PositionAsUV1>();
            ins.GetComponentInChildren<UnityEngine.UI.Shadow>();
            // From here the types are unqualified or live in namespaces such as I2.Loc and
            // EZCameraShake. Unqualified names resolve through the enclosing
            // ILRuntime.Runtime.Generated namespace and its parents, the using directives, or the
            // global namespace. Because every listed type must exist for this method to compile,
            // renaming or removing one of these types breaks this file, so the list has to be kept
            // in step with the program's components.
            ins.GetComponentInChildren<BuglyInit>();
            ins.GetComponentInChildren<EZCameraShake.CameraShaker>();
            // I2.CoroutineManager and I2.Loc.CoroutineManager share a simple name and differ only
            // by namespace, so the qualification is what keeps them apart. Writing
            // CoroutineManager alone would not name either one from here.
            ins.GetComponentInChildren<I2.CoroutineManager>();
            ins.GetComponentInChildren<I2.Loc.CoroutineManager>();
            ins.GetComponentInChildren<I2.Loc.LanguageSource>();
            ins.GetComponentInChildren<I2.Loc.Localize>();
            ins.GetComponentInChildren<I2.Loc.LocalizeDropdown>();
            ins.GetComponentInChildren<I2.Loc.AutoChangeCultureInfo>();
            ins.GetComponentInChildren<I2.Loc.LocalizationParamsManager>();
            ins.GetComponentInChildren<I2.Loc.RegisterGlobalParameters>();
            ins.GetComponentInChildren<I2.Loc.ResourceManager>();
            ins.GetComponentInChildren<I2.Loc.SetLanguage>();
            ins.GetComponentInChildren<WeaponController>();
            ins.GetComponentInChildren<_BattleEffectSystem>();
            ins.GetComponentInChildren<_BattlePreload>();
            ins.GetComponentInChildren<__Game__>();
            ins.GetComponentInChildren<_ChangePlayerImg>();
            ins.GetComponentInChildren<_LoginBg>();
            ins.GetComponentInChildren<_LoginLogo>();
            ins.GetComponentInChildren<_OpDirector>();
            ins.GetComponentInChildren<_StartAnimation>();
            ins.GetComponentInChildren<TouchDrag>();
            ins.GetComponentInChildren<_CityTouchMove>();
            ins.GetComponentInChildren<_ModelClickable>();
            ins.GetComponentInChildren<_SubTitle>();
            ins.GetComponentInChildren<CameraToSpaceScroll>();
            ins.GetComponentInChildren<_LightPotRunner>();
            ins.GetComponentInChildren<_PirateAnim>();
            ins.GetComponentInChildren<_TextCountNum>();
            // _TextCountNum and _TextCountNumber are distinct types with similar names, and each
            // needs its own instantiation. Deleting one because it looks like a duplicate would
            // drop that instantiation.
            ins.GetComponentInChildren<_TextCountNumber>();
            ins.GetComponentInChildren<_TextCountTime>();
            ins.GetComponentInChildren<SetGridVisible>();
            ins.GetComponentInChildren<ImageShine>();
            ins.GetComponentInChildren<_SBG_broadcast>();
            ins.GetComponentInChildren<_SBG_fleetShip>();
            ins.GetComponentInChildren<_SBG_joinPanel>();
            ins.GetComponentInChildren<_SBG_planetPanel>();
            ins.GetComponentInChildren<_SpaceBattleGuide>();
            ins.GetComponentInChildren<_AreaBoard>();
            ins.GetComponentInChildren<_BaseWarpEffectControl>();
            ins.GetComponentInChildren<_FleetLine>();
            ins.GetComponentInChildren<_GalaxyRotate>();
            ins.GetComponentInChildren<_Galaxy_NameTag>();
            ins.GetComponentInChildren<_SpaceScroll>();
            ins.GetComponentInChildren<_WorldMeteor>();
            ins.GetComponentInChildren<HelloWorld>();
            ins.GetComponentInChildren<Invocation>();
            ins.GetComponentInChildren<DelegateDemo>();
            ins.GetComponentInChildren<Inheritance>();
            ins.GetComponentInChildren<CLRRedirectionDemo>();
            ins.GetComponentInChildren<CoroutineDemo>();
            // MonoBehaviourAdapter.Adaptor is a nested type, reached through its enclosing type's
            // name. It is named here as a concrete class, separately from the
            // CrossBindingAdaptorType entry at the end, because the two produce different
            // instantiations.
            ins.GetComponentInChildren<MonoBehaviourAdapter.Adaptor>();
            ins.GetComponentInChildren<MonoBehaviourDemo>();
            ins.GetComponentInChildren<ReflectionDemo>();
            ins.GetComponentInChildren<LitJsonDemo>();
            ins.GetComponentInChildren<ValueTypeBindingDemo>();
            ins.GetComponentInChildren<AlwaysLookAtNextPosition>();
            ins.GetComponentInChildren<CameraShakerController>();
            ins.GetComponentInChildren<Delay>();
            ins.GetComponentInChildren<DelayDestroy>();
            ins.GetComponentInChildren<EffectOrderUtil>();
            ins.GetComponentInChildren<EffectTextGradient>();
            ins.GetComponentInChildren<BlurBg>();
            ins.GetComponentInChildren<BlurEffect>();
            ins.GetComponentInChildren<ModelAlpha>();
            ins.GetComponentInChildren<MovingTracker>();
            ins.GetComponentInChildren<Orbit2D>();
            ins.GetComponentInChildren<PrefabLightmapData>();
            ins.GetComponentInChildren<ShipDie>();
            ins.GetComponentInChildren<StarFlickering_world>();
            ins.GetComponentInChildren<TouchRotateModel>();
            ins.GetComponentInChildren<TrailDelayActive>();
            ins.GetComponentInChildren<UIDepth>();
            ins.GetComponentInChildren<_AnimationRandomDelay>();
            ins.GetComponentInChildren<_AnimatorContinueOnEnable>();
            ins.GetComponentInChildren<_BillBoard>();
            ins.GetComponentInChildren<_BillBoard_UpdatePerFrame>();
            ins.GetComponentInChildren<_CameraMove>();
            ins.GetComponentInChildren<_CameraMove_Galaxy>();
            ins.GetComponentInChildren<_ItemVisibleSetting>();
            ins.GetComponentInChildren<_WorldTouchPanel>();
            ins.GetComponentInChildren<AudioManager>();
            ins.GetComponentInChildren<SoundTrigger>();
            ins.GetComponentInChildren<TimeManager>();
            ins.GetComponentInChildren<UpdateManager>();
            ins.GetComponentInChildren<_Scheduler>();
            ins.GetComponentInChildren<FeatureSwitch>();
            ins.GetComponentInChildren<_LoadingProfiler>();
            ins.GetComponentInChildren<_SwitchServerList>();
            ins.GetComponentInChildren<QuickLocalize>();
            ins.GetComponentInChildren<_JDHttp>();
            ins.GetComponentInChildren<_JDSocketManager>();
            ins.GetComponentInChildren<_NetworkLoading>();
            ins.GetComponentInChildren<_TouchBlockLayer>();
            ins.GetComponentInChildren<ReassignShader>();
            ins.GetComponentInChildren<_AssetsManager>();
            ins.GetComponentInChildren<LocalAccount>();
            ins.GetComponentInChildren<SDKCallback>();
            ins.GetComponentInChildren<CameraAdapt>();
            ins.GetComponentInChildren<ContinuousSlider>();
            // UnityEngine.UI.EmptyButton carries a UnityEngine.UI qualification although it sits
            // among the program's own types. The full name, not the position in the list, decides
            // which type is meant.
            ins.GetComponentInChildren<UnityEngine.UI.EmptyButton>();
            ins.GetComponentInChildren<InputFieldLimit>();
            ins.GetComponentInChildren<JDCanvasScaler>();
            ins.GetComponentInChildren<ObjectGroup>();
            ins.GetComponentInChildren<Text4Coord>();
            ins.GetComponentInChildren<TextUnderLine>();
            ins.GetComponentInChildren<UIPolygon>();
            ins.GetComponentInChildren<VerticalAdaptElement>();
            ins.GetComponentInChildren<CameraRotateRound>();
            ins.GetComponentInChildren<_AlertError>();
            ins.GetComponentInChildren<_AlertLoading>();
            ins.GetComponentInChildren<_AlertOk>();
            ins.GetComponentInChildren<_AlertYesNo>();
            ins.GetComponentInChildren<_FpsCounter>();
            ins.GetComponentInChildren<_Hint>();
            ins.GetComponentInChildren<_HintOld>();
            ins.GetComponentInChildren<Downloader>();
            ins.GetComponentInChildren<TestTemplate>();

            // From here T is an interface rather than a component class, and a lookup matches any
            // component on the object or its children whose class implements it.
            // System.Collections.IEnumerable is accepted even though it is not an engine type,
            // because this generic overload puts no Component constraint on T. It matches a
            // component only if that component's class implements IEnumerable.
            ins.GetComponentInChildren<System.Collections.IEnumerable>();
            ins.GetComponentInChildren<UnityEngine.ICanvasRaycastFilter>();
            ins.GetComponentInChildren<UnityEngine.EventSystems.IPointerEnterHandler>();
            // IEventSystemHandler is the base interface of the pointer, drag, scroll, selection
            // and submit handler interfaces listed around it. A component implementing only
            // IPointerClickHandler is found both by this search and by the IPointerClickHandler
            // search.
            ins.GetComponentInChildren<UnityEngine.EventSystems.IEventSystemHandler>();
            ins.GetComponentInChildren<UnityEngine.EventSystems.IPointerExitHandler>();
            ins.GetComponentInChildren<UnityEngine.EventSystems.IPointerDownHandler>();
            ins.GetComponentInChildren<UnityEngine.EventSystems.IPointerUpHandler>();
            ins.GetComponentInChildren<UnityEngine.EventSystems.IPointerClickHandler>();
            ins.GetComponentInChildren<UnityEngine.EventSystems.IInitializePotentialDragHandler>();
            ins.GetComponentInChildren<UnityEngine.EventSystems.IBeginDragHandler>();
            ins.GetComponentInChildren<UnityEngine.EventSystems.IDragHandler>();
            ins.GetComponentInChildren<UnityEngine.EventSystems.IEndDragHandler>();
            ins.GetComponentInChildren<UnityEngine.EventSystems.IDropHandler>();
            ins.GetComponentInChildren<UnityEngine.EventSystems.IScrollHandler>();
            ins.GetComponentInChildren<UnityEngine.EventSystems.IUpdateSelectedHandler>();
            ins.GetComponentInChildren<UnityEngine.EventSystems.ISelectHandler>();
            ins.GetComponentInChildren<UnityEngine.EventSystems.IDeselectHandler>();
            ins.GetComponentInChildren<UnityEngine.EventSystems.IMoveHandler>();
            ins.GetComponentInChildren<UnityEngine.EventSystems.ISubmitHandler>();
            ins.GetComponentInChildren<UnityEngine.EventSystems.ICancelHandler>();
            // ICanvasElement and ISerializationCallbackReceiver are interfaces that engine classes
            // can implement as well as the program's own classes. The searches can therefore
            // return built-in components, not only ones the program declares.
            ins.GetComponentInChildren<UnityEngine.UI.ICanvasElement>();
            ins.GetComponentInChildren<UnityEngine.ISerializationCallbackReceiver>();
            ins.GetComponentInChildren<UnityEngine.UI.ILayoutElement>();
            ins.GetComponentInChildren<UnityEngine.UI.IClippable>();
            ins.GetComponentInChildren<UnityEngine.UI.IMaskable>();
            ins.GetComponentInChildren<UnityEngine.UI.IMaterialModifier>();
            ins.GetComponentInChildren<UnityEngine.UI.IClipper>();
            ins.GetComponentInChildren<UnityEngine.UI.ILayoutGroup>();
            // ILayoutController is the base interface of ILayoutGroup and ILayoutSelfController.
            // Its search matches components implementing either one, while each of the two
            // narrower searches matches only its own kind.
            ins.GetComponentInChildren<UnityEngine.UI.ILayoutController>();
            ins.GetComponentInChildren<UnityEngine.UI.ILayoutSelfController>();
            ins.GetComponentInChildren<UnityEngine.UI.ILayoutIgnorer>();
            ins.GetComponentInChildren<UnityEngine.UI.IMeshModifier>();
            // I2.Loc.ILocalizationParamsManager is the only interface here outside the System and
            // UnityEngine namespaces. Like the I2.Loc classes above, it must stay resolvable for
            // the method to compile.
            ins.GetComponentInChildren<I2.Loc.ILocalizationParamsManager>();

            // _PlanetEffect follows the interfaces instead of sitting with the other project
            // types. Since no result is kept and the order of calls changes no outcome, where a
            // new entry is placed affects only how the list reads.
            ins.GetComponentInChildren<_PlanetEffect>();
            // CrossBindingAdaptorType lives in ILRuntime.Runtime.Enviorment, which is also
            // imported by a using directive at the top, so the full qualification here is not
            // needed to resolve it. The instantiation it produces is separate from the
            // MonoBehaviourAdapter.Adaptor entry and must stay even though a search for one type
            // can return an instance of the other.
            ins.GetComponentInChildren<ILRuntime.Runtime.Enviorment.CrossBindingAdaptorType>();
        }
    }
}
