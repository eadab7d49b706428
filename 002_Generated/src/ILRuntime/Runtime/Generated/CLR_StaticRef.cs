/*
 * Calls the generic Component.GetComponents<T> method on one component, once for each type in a
 * long fixed list, and drops every result. Each call is its own closed instantiation, so the
 * method body is a place where every one of those GetComponents<X> forms is named in statically
 * compiled code. That matters for ahead-of-time builds, which only produce the generic code they
 * see referenced. The list runs from engine base classes and concrete components, through physics,
 * navigation, audio, animation, event system and UI types, to types under the global namespace and
 * finally a set of interfaces. No state is read or kept, the calls do not depend on their order,
 * and the only runtime effects are the lookups and the arrays they return.
 */
using ILRuntime.CLR.TypeSystem;
using ILRuntime.CLR.Method;
using ILRuntime.Runtime.Enviorment;
using ILRuntime.Runtime.Intepreter;
using ILRuntime.Runtime.Stack;
using ILRuntime.Reflection;
using ILRuntime.CLR.Utils;
using System.Collections.Generic;

namespace ILRuntime.Runtime.Generated
{
    unsafe partial class CLR_StaticRef
    {
        /// <summary>
        /// Takes any Component and returns nothing. Each GetComponents&lt;T&gt; array is dropped as
        /// soon as it is made, so a caller gains nothing from running this beyond the lookups
        /// themselves. If ins is null, the very first call throws NullReferenceException, because
        /// every line is an instance call on ins. Every type argument must resolve at compile time,
        /// so deleting a type that is listed here breaks this file until its line is removed too.
        /// To cover another type, add one more line of the same form.
        /// </summary>
        public static void Method_Component_GetComponents(UnityEngine.Component ins)
        {
            // Behaviour is a base class of several later entries, such as Camera and
            // MonoBehaviour. At runtime a base-type lookup also finds derived components, but
            // GetComponents<Behaviour> is a different closed method from GetComponents<Camera>. So
            // a base type and its subclasses are not duplicates here, and both lines are needed.
            ins.GetComponents<UnityEngine.Behaviour>();
            ins.GetComponents<UnityEngine.BillboardRenderer>();
            ins.GetComponents<UnityEngine.Camera>();
            ins.GetComponents<UnityEngine.FlareLayer>();
            ins.GetComponents<UnityEngine.OcclusionArea>();
            ins.GetComponents<UnityEngine.OcclusionPortal>();
            ins.GetComponents<UnityEngine.MeshFilter>();
            ins.GetComponents<UnityEngine.SkinnedMeshRenderer>();
            ins.GetComponents<UnityEngine.LensFlare>();
            // Renderer is listed next to concrete renderers (SkinnedMeshRenderer, TrailRenderer,
            // LineRenderer, MeshRenderer, SpriteRenderer). At runtime, GetComponents<Renderer>()
            // on an object with a MeshRenderer returns that MeshRenderer in a one-element array,
            // while each concrete line still instantiates its own form.
            ins.GetComponents<UnityEngine.Renderer>();
            ins.GetComponents<UnityEngine.Projector>();
            ins.GetComponents<UnityEngine.Skybox>();
            ins.GetComponents<UnityEngine.TrailRenderer>();
            ins.GetComponents<UnityEngine.LineRenderer>();
            ins.GetComponents<UnityEngine.MeshRenderer>();
            ins.GetComponents<UnityEngine.GUIElement>();
            ins.GetComponents<UnityEngine.GUITexture>();
            ins.GetComponents<UnityEngine.GUILayer>();
            ins.GetComponents<UnityEngine.Light>();
            ins.GetComponents<UnityEngine.LightProbeGroup>();
            ins.GetComponents<UnityEngine.LightProbeProxyVolume>();
            ins.GetComponents<UnityEngine.LODGroup>();
            ins.GetComponents<UnityEngine.MonoBehaviour>();
            ins.GetComponents<UnityEngine.NetworkView>();
            ins.GetComponents<UnityEngine.ReflectionProbe>();
            ins.GetComponents<UnityEngine.SpriteRenderer>();
            ins.GetComponents<UnityEngine.WindZone>();
            // RectTransform derives from Transform. On a UI object, GetComponents<Transform>()
            // therefore returns the RectTransform, and GetComponents<RectTransform>() returns the
            // same single object, typed differently.
            ins.GetComponents<UnityEngine.Transform>();
            ins.GetComponents<UnityEngine.RectTransform>();
            // This type lives in the UnityEngine.Rendering namespace, so it is written with that
            // qualified name. The using directives at the top do not import UnityEngine, so every
            // engine type in the list is spelled out with its namespace.
            ins.GetComponents<UnityEngine.Rendering.SortingGroup>();
            // The particle system and its renderer are separate component types, so each needs its
            // own line for its own closed form.
            ins.GetComponents<UnityEngine.ParticleSystem>();
            ins.GetComponents<UnityEngine.ParticleSystemRenderer>();
            // Three-dimensional physics types begin here: the rigidbody, the Joint base class
            // followed by its joint subclasses, constant force, then the Collider base and its
            // collider shapes. Within a group the base class may come before or after its
            // subclasses, which changes nothing, because the calls are independent.
            ins.GetComponents<UnityEngine.Rigidbody>();
            ins.GetComponents<UnityEngine.Joint>();
            ins.GetComponents<UnityEngine.HingeJoint>();
            ins.GetComponents<UnityEngine.SpringJoint>();
            ins.GetComponents<UnityEngine.FixedJoint>();
            ins.GetComponents<UnityEngine.CharacterJoint>();
            ins.GetComponents<UnityEngine.ConfigurableJoint>();
            ins.GetComponents<UnityEngine.ConstantForce>();
            ins.GetComponents<UnityEngine.Collider>();
            ins.GetComponents<UnityEngine.BoxCollider>();
            ins.GetComponents<UnityEngine.SphereCollider>();
            ins.GetComponents<UnityEngine.MeshCollider>();
            ins.GetComponents<UnityEngine.CapsuleCollider>();
            ins.GetComponents<UnityEngine.CharacterController>();
            // Two-dimensional physics types follow. The Collider2D base comes after two of its
            // shapes, and the Joint2D, AnchoredJoint2D and Effector2D bases are mixed in with
            // their subclasses. Order has no effect, so a new type can be added anywhere.
            ins.GetComponents<UnityEngine.CircleCollider2D>();
            ins.GetComponents<UnityEngine.BoxCollider2D>();
            ins.GetComponents<UnityEngine.Joint2D>();
            ins.GetComponents<UnityEngine.AreaEffector2D>();
            ins.GetComponents<UnityEngine.PlatformEffector2D>();
            ins.GetComponents<UnityEngine.Rigidbody2D>();
            ins.GetComponents<UnityEngine.Collider2D>();
            ins.GetComponents<UnityEngine.EdgeCollider2D>();
            ins.GetComponents<UnityEngine.CapsuleCollider2D>();
            ins.GetComponents<UnityEngine.CompositeCollider2D>();
            ins.GetComponents<UnityEngine.PolygonCollider2D>();
            ins.GetComponents<UnityEngine.AnchoredJoint2D>();
            ins.GetComponents<UnityEngine.SpringJoint2D>();
            ins.GetComponents<UnityEngine.DistanceJoint2D>();
            ins.GetComponents<UnityEngine.FrictionJoint2D>();
            ins.GetComponents<UnityEngine.HingeJoint2D>();
            ins.GetComponents<UnityEngine.RelativeJoint2D>();
            ins.GetComponents<UnityEngine.SliderJoint2D>();
            ins.GetComponents<UnityEngine.TargetJoint2D>();
            ins.GetComponents<UnityEngine.FixedJoint2D>();
            ins.GetComponents<UnityEngine.WheelJoint2D>();
            ins.GetComponents<UnityEngine.PhysicsUpdateBehaviour2D>();
            ins.GetComponents<UnityEngine.ConstantForce2D>();
            ins.GetComponents<UnityEngine.Effector2D>();
            ins.GetComponents<UnityEngine.BuoyancyEffector2D>();
            ins.GetComponents<UnityEngine.PointEffector2D>();
            ins.GetComponents<UnityEngine.SurfaceEffector2D>();
            ins.GetComponents<UnityEngine.WheelCollider>();
            ins.GetComponents<UnityEngine.Cloth>();
            // Navigation components come from the UnityEngine.AI namespace. These lines only
            // compile while those types exist in the referenced engine assemblies.
            ins.GetComponents<UnityEngine.AI.NavMeshAgent>();
            ins.GetComponents<UnityEngine.AI.NavMeshObstacle>();
            ins.GetComponents<UnityEngine.AI.OffMeshLink>();
            // Audio components. AudioBehaviour is listed among the filters and sources that derive
            // from it, and it still counts as its own instantiation.
            ins.GetComponents<UnityEngine.AudioSource>();
            ins.GetComponents<UnityEngine.AudioLowPassFilter>();
            ins.GetComponents<UnityEngine.AudioHighPassFilter>();
            ins.GetComponents<UnityEngine.AudioReverbFilter>();
            ins.GetComponents<UnityEngine.AudioBehaviour>();
            ins.GetComponents<UnityEngine.AudioListener>();
            ins.GetComponents<UnityEngine.AudioReverbZone>();
            ins.GetComponents<UnityEngine.AudioDistortionFilter>();
            ins.GetComponents<UnityEngine.AudioEchoFilter>();
            ins.GetComponents<UnityEngine.AudioChorusFilter>();
            // Animator and Animation are unrelated component types, so a lookup for one never
            // returns the other. Both lines are needed.
            ins.GetComponents<UnityEngine.Animator>();
            ins.GetComponents<UnityEngine.Animation>();
            ins.GetComponents<UnityEngine.Terrain>();
            ins.GetComponents<UnityEngine.Tree>();
            ins.GetComponents<UnityEngine.GUIText>();
            ins.GetComponents<UnityEngine.TextMesh>();
            // The canvas types are separate components. A CanvasGroup or CanvasRenderer is not
            // returned by a Canvas lookup.
            ins.GetComponents<UnityEngine.Canvas>();
            ins.GetComponents<UnityEngine.CanvasGroup>();
            ins.GetComponents<UnityEngine.CanvasRenderer>();
            ins.GetComponents<UnityEngine.TerrainCollider>();
            ins.GetComponents<UnityEngine.Networking.Match.NetworkMatch>();
            // The video player is named through its own namespace, like the networking match type
            // before it.
            ins.GetComponents<UnityEngine.Video.VideoPlayer>();
            // Event system classes follow. BaseInputModule, PointerInputModule and
            // StandaloneInputModule form a base-to-derived chain, listed base first. The same
            // pattern holds for BaseRaycaster and its two raycasters.
            ins.GetComponents<UnityEngine.EventSystems.EventSystem>();
            ins.GetComponents<UnityEngine.EventSystems.EventTrigger>();
            ins.GetComponents<UnityEngine.EventSystems.UIBehaviour>();
            ins.GetComponents<UnityEngine.EventSystems.BaseInput>();
            ins.GetComponents<UnityEngine.EventSystems.BaseInputModule>();
            ins.GetComponents<UnityEngine.EventSystems.PointerInputModule>();
            ins.GetComponents<UnityEngine.EventSystems.StandaloneInputModule>();
            ins.GetComponents<UnityEngine.EventSystems.BaseRaycaster>();
            ins.GetComponents<UnityEngine.EventSystems.Physics2DRaycaster>();
            ins.GetComponents<UnityEngine.EventSystems.PhysicsRaycaster>();
            // UI controls. Selectable is listed after Button, Dropdown and InputField, which
            // derive from it, and Graphic, MaskableGraphic, Image, RawImage and Text form another
            // chain. Each still needs its own line.
            ins.GetComponents<UnityEngine.UI.Button>();
            ins.GetComponents<UnityEngine.UI.Dropdown>();
            ins.GetComponents<UnityEngine.UI.Graphic>();
            ins.GetComponents<UnityEngine.UI.GraphicRaycaster>();
            ins.GetComponents<UnityEngine.UI.Image>();
            ins.GetComponents<UnityEngine.UI.InputField>();
            ins.GetComponents<UnityEngine.UI.Mask>();
            ins.GetComponents<UnityEngine.UI.MaskableGraphic>();
            ins.GetComponents<UnityEngine.UI.RawImage>();
            ins.GetComponents<UnityEngine.UI.RectMask2D>();
            ins.GetComponents<UnityEngine.UI.Scrollbar>();
            ins.GetComponents<UnityEngine.UI.ScrollRect>();
            ins.GetComponents<UnityEngine.UI.Selectable>();
            ins.GetComponents<UnityEngine.UI.Slider>();
            ins.GetComponents<UnityEngine.UI.Text>();
            ins.GetComponents<UnityEngine.UI.Toggle>();
            ins.GetComponents<UnityEngine.UI.ToggleGroup>();
            // Layout types include the abstract bases LayoutGroup and
            // HorizontalOrVerticalLayoutGroup. An abstract type argument is valid here, and at
            // runtime it returns whichever concrete layout groups are attached.
            ins.GetComponents<UnityEngine.UI.AspectRatioFitter>();
            ins.GetComponents<UnityEngine.UI.CanvasScaler>();
            ins.GetComponents<UnityEngine.UI.ContentSizeFitter>();
            ins.GetComponents<UnityEngine.UI.GridLayoutGroup>();
            ins.GetComponents<UnityEngine.UI.HorizontalLayoutGroup>();
            ins.GetComponents<UnityEngine.UI.HorizontalOrVerticalLayoutGroup>();
            ins.GetComponents<UnityEngine.UI.LayoutElement>();
            ins.GetComponents<UnityEngine.UI.LayoutGroup>();
            ins.GetComponents<UnityEngine.UI.VerticalLayoutGroup>();
            // Mesh effect types. Outline and PositionAsUV1 sit next to Shadow and the
            // BaseMeshEffect base.
            ins.GetComponents<UnityEngine.UI.BaseMeshEffect>();
            ins.GetComponents<UnityEngine.UI.Outline>();
            ins.GetComponents<UnityEngine.UI.PositionAsUV1>();
            ins.GetComponents<UnityEngine.UI.Shadow>();
            // From here on, each type argument starts with global::, so it is resolved from the
            // root namespace. That way a same-named type under ILRuntime.Runtime.Generated cannot
            // capture the name.
            ins.GetComponents<global::BuglyInit>();
            ins.GetComponents<global::EZCameraShake.CameraShaker>();
            ins.GetComponents<global::I2.CoroutineManager>();
            // This line and the previous one name two distinct CoroutineManager types in different
            // namespaces. The full global:: path is what keeps them apart, so neither line can be
            // dropped as a repeat.
            ins.GetComponents<global::I2.Loc.CoroutineManager>();
            ins.GetComponents<global::I2.Loc.LanguageSource>();
            ins.GetComponents<global::I2.Loc.Localize>();
            ins.GetComponents<global::I2.Loc.LocalizeDropdown>();
            ins.GetComponents<global::I2.Loc.AutoChangeCultureInfo>();
            ins.GetComponents<global::I2.Loc.LocalizationParamsManager>();
            ins.GetComponents<global::I2.Loc.RegisterGlobalParameters>();
            ins.GetComponents<global::I2.Loc.ResourceManager>();
            ins.GetComponents<global::I2.Loc.SetLanguage>();
            ins.GetComponents<global::WeaponController>();
            ins.GetComponents<global::_BattleEffectSystem>();
            ins.GetComponents<global::_BattlePreload>();
            // Type names made of underscores and letters are used exactly as declared. Their lines
            // follow the same pattern as every other entry and need no special handling.
            ins.GetComponents<global::__Game__>();
            ins.GetComponents<global::_ChangePlayerImg>();
            ins.GetComponents<global::_LoginBg>();
            ins.GetComponents<global::_LoginLogo>();
            ins.GetComponents<global::_OpDirector>();
            ins.GetComponents<global::_StartAnimation>();
            ins.GetComponents<global::TouchDrag>();
            ins.GetComponents<global::_CityTouchMove>();
            ins.GetComponents<global::_ModelClickable>();
            ins.GetComponents<global::_SubTitle>();
            ins.GetComponents<global::CameraToSpaceScroll>();
            ins.GetComponents<global::_LightPotRunner>();
            ins.GetComponents<global::_PirateAnim>();
            ins.GetComponents<global::_TextCountNum>();
            ins.GetComponents<global::_TextCountNumber>();
            ins.GetComponents<global::_TextCountTime>();
            ins.GetComponents<global::SetGridVisible>();
            ins.GetComponents<global::ImageShine>();
            ins.GetComponents<global::_SBG_broadcast>();
            ins.GetComponents<global::_SBG_fleetShip>();
            ins.GetComponents<global::_SBG_joinPanel>();
            ins.GetComponents<global::_SBG_planetPanel>();
            ins.GetComponents<global::_SpaceBattleGuide>();
            ins.GetComponents<global::_AreaBoard>();
            ins.GetComponents<global::_BaseWarpEffectControl>();
            ins.GetComponents<global::_FleetLine>();
            ins.GetComponents<global::_GalaxyRotate>();
            ins.GetComponents<global::_Galaxy_NameTag>();
            ins.GetComponents<global::_SpaceScroll>();
            ins.GetComponents<global::_WorldMeteor>();
            ins.GetComponents<global::HelloWorld>();
            ins.GetComponents<global::Invocation>();
            ins.GetComponents<global::DelegateDemo>();
            ins.GetComponents<global::Inheritance>();
            ins.GetComponents<global::CLRRedirectionDemo>();
            ins.GetComponents<global::CoroutineDemo>();
            // Adaptor is a nested type, reached through the name of its enclosing type. A nested
            // class gets the same single-line treatment as a top-level one.
            ins.GetComponents<global::MonoBehaviourAdapter.Adaptor>();
            ins.GetComponents<global::MonoBehaviourDemo>();
            ins.GetComponents<global::ReflectionDemo>();
            ins.GetComponents<global::LitJsonDemo>();
            ins.GetComponents<global::ValueTypeBindingDemo>();
            ins.GetComponents<global::AlwaysLookAtNextPosition>();
            ins.GetComponents<global::CameraShakerController>();
            ins.GetComponents<global::Delay>();
            ins.GetComponents<global::DelayDestroy>();
            ins.GetComponents<global::EffectOrderUtil>();
            ins.GetComponents<global::EffectTextGradient>();
            ins.GetComponents<global::BlurBg>();
            ins.GetComponents<global::BlurEffect>();
            ins.GetComponents<global::ModelAlpha>();
            ins.GetComponents<global::MovingTracker>();
            ins.GetComponents<global::Orbit2D>();
            ins.GetComponents<global::PrefabLightmapData>();
            ins.GetComponents<global::ShipDie>();
            ins.GetComponents<global::StarFlickering_world>();
            ins.GetComponents<global::TouchRotateModel>();
            ins.GetComponents<global::TrailDelayActive>();
            ins.GetComponents<global::UIDepth>();
            ins.GetComponents<global::_AnimationRandomDelay>();
            ins.GetComponents<global::_AnimatorContinueOnEnable>();
            ins.GetComponents<global::_BillBoard>();
            ins.GetComponents<global::_BillBoard_UpdatePerFrame>();
            ins.GetComponents<global::_CameraMove>();
            ins.GetComponents<global::_CameraMove_Galaxy>();
            ins.GetComponents<global::_ItemVisibleSetting>();
            ins.GetComponents<global::_WorldTouchPanel>();
            // The global-namespace entries continue in the same form. The grouping of these lines
            // carries no meaning for the calls, since each one stands alone.
            ins.GetComponents<global::AudioManager>();
            ins.GetComponents<global::SoundTrigger>();
            ins.GetComponents<global::TimeManager>();
            ins.GetComponents<global::UpdateManager>();
            ins.GetComponents<global::_Scheduler>();
            ins.GetComponents<global::FeatureSwitch>();
            ins.GetComponents<global::_LoadingProfiler>();
            ins.GetComponents<global::_SwitchServerList>();
            ins.GetComponents<global::QuickLocalize>();
            ins.GetComponents<global::_JDHttp>();
            ins.GetComponents<global::_JDSocketManager>();
            ins.GetComponents<global::_NetworkLoading>();
            ins.GetComponents<global::_TouchBlockLayer>();
            ins.GetComponents<global::ReassignShader>();
            ins.GetComponents<global::_AssetsManager>();
            ins.GetComponents<global::LocalAccount>();
            ins.GetComponents<global::SDKCallback>();
            ins.GetComponents<global::CameraAdapt>();
            ins.GetComponents<global::ContinuousSlider>();
            // This type sits in the UnityEngine.UI namespace but is listed among the
            // global-namespace entries. The global:: prefix makes UnityEngine.UI resolve from the
            // root, rather than relative to ILRuntime.Runtime.Generated.
            ins.GetComponents<global::UnityEngine.UI.EmptyButton>();
            ins.GetComponents<global::InputFieldLimit>();
            ins.GetComponents<global::JDCanvasScaler>();
            ins.GetComponents<global::ObjectGroup>();
            ins.GetComponents<global::Text4Coord>();
            ins.GetComponents<global::TextUnderLine>();
            ins.GetComponents<global::UIPolygon>();
            ins.GetComponents<global::VerticalAdaptElement>();
            ins.GetComponents<global::CameraRotateRound>();
            ins.GetComponents<global::_AlertError>();
            ins.GetComponents<global::_AlertLoading>();
            ins.GetComponents<global::_AlertOk>();
            ins.GetComponents<global::_AlertYesNo>();
            ins.GetComponents<global::_FpsCounter>();
            ins.GetComponents<global::_Hint>();
            ins.GetComponents<global::_HintOld>();
            // The last class-type entries before the interface section. Any new class can be added
            // here or anywhere else in the method.
            ins.GetComponents<global::Downloader>();
            ins.GetComponents<global::TestTemplate>();
            // Interface type arguments start here. GetComponents<T> with an interface returns
            // every attached component that implements it. For example, on an object carrying a
            // Button, GetComponents<IPointerClickHandler>() includes that Button. IEnumerable is
            // not an engine interface but follows the same lookup rule.
            ins.GetComponents<global::System.Collections.IEnumerable>();
            ins.GetComponents<global::UnityEngine.ICanvasRaycastFilter>();
            ins.GetComponents<global::UnityEngine.EventSystems.IPointerEnterHandler>();
            // IEventSystemHandler is the base interface of the pointer, drag, selection and submit
            // handler interfaces around it. Its lookup would return any handler component, yet it
            // is a separate closed form from each derived interface.
            ins.GetComponents<global::UnityEngine.EventSystems.IEventSystemHandler>();
            ins.GetComponents<global::UnityEngine.EventSystems.IPointerExitHandler>();
            ins.GetComponents<global::UnityEngine.EventSystems.IPointerDownHandler>();
            ins.GetComponents<global::UnityEngine.EventSystems.IPointerUpHandler>();
            ins.GetComponents<global::UnityEngine.EventSystems.IPointerClickHandler>();
            ins.GetComponents<global::UnityEngine.EventSystems.IInitializePotentialDragHandler>();
            ins.GetComponents<global::UnityEngine.EventSystems.IBeginDragHandler>();
            ins.GetComponents<global::UnityEngine.EventSystems.IDragHandler>();
            ins.GetComponents<global::UnityEngine.EventSystems.IEndDragHandler>();
            ins.GetComponents<global::UnityEngine.EventSystems.IDropHandler>();
            ins.GetComponents<global::UnityEngine.EventSystems.IScrollHandler>();
            ins.GetComponents<global::UnityEngine.EventSystems.IUpdateSelectedHandler>();
            ins.GetComponents<global::UnityEngine.EventSystems.ISelectHandler>();
            ins.GetComponents<global::UnityEngine.EventSystems.IDeselectHandler>();
            ins.GetComponents<global::UnityEngine.EventSystems.IMoveHandler>();
            ins.GetComponents<global::UnityEngine.EventSystems.ISubmitHandler>();
            ins.GetComponents<global::UnityEngine.EventSystems.ICancelHandler>();
            // UI interfaces for canvas elements, layout, clipping, masking and mesh or material
            // modification. ISerializationCallbackReceiver is an engine interface placed among
            // them, and the listing order has no effect.
            ins.GetComponents<global::UnityEngine.UI.ICanvasElement>();
            ins.GetComponents<global::UnityEngine.ISerializationCallbackReceiver>();
            ins.GetComponents<global::UnityEngine.UI.ILayoutElement>();
            ins.GetComponents<global::UnityEngine.UI.IClippable>();
            ins.GetComponents<global::UnityEngine.UI.IMaskable>();
            ins.GetComponents<global::UnityEngine.UI.IMaterialModifier>();
            ins.GetComponents<global::UnityEngine.UI.IClipper>();
            ins.GetComponents<global::UnityEngine.UI.ILayoutGroup>();
            ins.GetComponents<global::UnityEngine.UI.ILayoutController>();
            ins.GetComponents<global::UnityEngine.UI.ILayoutSelfController>();
            ins.GetComponents<global::UnityEngine.UI.ILayoutIgnorer>();
            ins.GetComponents<global::UnityEngine.UI.IMeshModifier>();
            // An interface from a project namespace, followed by one more class. Interfaces and
            // classes are not kept strictly in separate blocks, so a new entry of either kind can
            // go anywhere in the method.
            ins.GetComponents<global::I2.Loc.ILocalizationParamsManager>();
            ins.GetComponents<global::_PlanetEffect>();
            // CrossBindingAdaptorType comes from ILRuntime.Runtime.Enviorment, a namespace the
            // using directives already import. It is still written with the full global:: path,
            // like every other entry after the UnityEngine block.
            ins.GetComponents<global::ILRuntime.Runtime.Enviorment.CrossBindingAdaptorType>();
        }
    }
}
