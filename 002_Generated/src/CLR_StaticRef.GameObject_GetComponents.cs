/*
 * Calls GameObject.GetComponents<T>() on one object for a long list of type arguments and throws
 * every result away. The method's effect comes from naming each type as a type argument of that
 * generic method in compiled code, not from what the calls return. Engine components come first,
 * grouped roughly by module, then library and project scripts, then interfaces, and last one
 * ILRuntime type. The calls share no state and none depends on another, so their order carries no
 * meaning. Every type listed must resolve when this partial class compiles.
 */
using System.Collections.Generic;
using UnityEngine;

partial class CLR_StaticRef
{
    /// <summary>
    /// 为了引用到UnityEngine扩展dll里面的类型，需要加入这个用于触发类型静态构造函数
    /// </summary>
    public static void Method_GameObject_GetComponents(UnityEngine.GameObject ins)
    {
        // A null ins throws NullReferenceException on this first call, before any other type
        // argument is reached. An object with none of a given component just yields an empty
        // array, which is dropped like every other result.
        ins.GetComponents<UnityEngine.Behaviour>();
        // Each line is a separate instantiation of GetComponents<T>. Its result array is built and
        // discarded, so a runtime call of this method costs one array per line and leaves no state
        // behind.
        ins.GetComponents<UnityEngine.BillboardRenderer>();
        ins.GetComponents<UnityEngine.Camera>();
        ins.GetComponents<UnityEngine.FlareLayer>();
        ins.GetComponents<UnityEngine.OcclusionArea>();
        ins.GetComponents<UnityEngine.OcclusionPortal>();
        ins.GetComponents<UnityEngine.MeshFilter>();
        ins.GetComponents<UnityEngine.SkinnedMeshRenderer>();
        ins.GetComponents<UnityEngine.LensFlare>();
        // Renderer is listed beside subclasses such as SkinnedMeshRenderer and MeshRenderer.
        // GetComponents<Renderer> would already return those at runtime, but that does not name
        // the subclass as a type argument, so each subclass keeps its own line.
        ins.GetComponents<UnityEngine.Renderer>();
        ins.GetComponents<UnityEngine.Projector>();
        ins.GetComponents<UnityEngine.Skybox>();
        ins.GetComponents<UnityEngine.TrailRenderer>();
        ins.GetComponents<UnityEngine.LineRenderer>();
        ins.GetComponents<UnityEngine.MeshRenderer>();
        // GUIElement, GUITexture and GUILayer, like NetworkView further down, compile only while
        // the engine assemblies the project builds against still declare them. If one disappears,
        // its line becomes a compile error and has to be removed.
        ins.GetComponents<UnityEngine.GUIElement>();
        ins.GetComponents<UnityEngine.GUITexture>();
        ins.GetComponents<UnityEngine.GUILayer>();
        ins.GetComponents<UnityEngine.Light>();
        ins.GetComponents<UnityEngine.LightProbeGroup>();
        ins.GetComponents<UnityEngine.LightProbeProxyVolume>();
        ins.GetComponents<UnityEngine.LODGroup>();
        // MonoBehaviour is the base of the project scripts listed later. Naming it here does not
        // stand in for them, for the same reason given for Renderer above.
        ins.GetComponents<UnityEngine.MonoBehaviour>();
        ins.GetComponents<UnityEngine.NetworkView>();
        ins.GetComponents<UnityEngine.ReflectionProbe>();
        ins.GetComponents<UnityEngine.SpriteRenderer>();
        ins.GetComponents<UnityEngine.WindZone>();
        // RectTransform derives from Transform, so a GetComponents<Transform> call at runtime also
        // returns it, yet it still needs its own entry to appear as a type argument.
        ins.GetComponents<UnityEngine.Transform>();
        ins.GetComponents<UnityEngine.RectTransform>();
        ins.GetComponents<UnityEngine.Rendering.SortingGroup>();
        ins.GetComponents<UnityEngine.ParticleSystem>();
        ins.GetComponents<UnityEngine.ParticleSystemRenderer>();
        // 3D physics types run from here through CharacterController. Base types such as Joint and
        // Collider are valid type arguments because GetComponents<T> matches subclasses as well.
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
        // 2D physics types follow, mixing base classes such as Joint2D, Collider2D and Effector2D
        // with their concrete subclasses in no strict hierarchy order, which is harmless because
        // order does not matter.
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
        // Types from nested engine namespaces, such as UnityEngine.AI,
        // UnityEngine.Networking.Match and UnityEngine.Video, are written fully qualified because
        // the file imports only UnityEngine and System.Collections.Generic.
        ins.GetComponents<UnityEngine.AI.NavMeshAgent>();
        ins.GetComponents<UnityEngine.AI.NavMeshObstacle>();
        ins.GetComponents<UnityEngine.AI.OffMeshLink>();
        // Audio components; the position of any entry within this block has no effect, so a new
        // audio type can go anywhere in it.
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
        ins.GetComponents<UnityEngine.Animator>();
        ins.GetComponents<UnityEngine.Animation>();
        ins.GetComponents<UnityEngine.Terrain>();
        ins.GetComponents<UnityEngine.Tree>();
        ins.GetComponents<UnityEngine.GUIText>();
        ins.GetComponents<UnityEngine.TextMesh>();
        ins.GetComponents<UnityEngine.Canvas>();
        ins.GetComponents<UnityEngine.CanvasGroup>();
        ins.GetComponents<UnityEngine.CanvasRenderer>();
        ins.GetComponents<UnityEngine.TerrainCollider>();
        ins.GetComponents<UnityEngine.Networking.Match.NetworkMatch>();
        ins.GetComponents<UnityEngine.Video.VideoPlayer>();
        // EventSystems and UI types follow. Base classes such as UIBehaviour, Selectable, Graphic,
        // MaskableGraphic and LayoutGroup are named alongside their subclasses, since one does not
        // cover the other.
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
        ins.GetComponents<UnityEngine.UI.AspectRatioFitter>();
        ins.GetComponents<UnityEngine.UI.CanvasScaler>();
        ins.GetComponents<UnityEngine.UI.ContentSizeFitter>();
        ins.GetComponents<UnityEngine.UI.GridLayoutGroup>();
        ins.GetComponents<UnityEngine.UI.HorizontalLayoutGroup>();
        ins.GetComponents<UnityEngine.UI.HorizontalOrVerticalLayoutGroup>();
        ins.GetComponents<UnityEngine.UI.LayoutElement>();
        ins.GetComponents<UnityEngine.UI.LayoutGroup>();
        ins.GetComponents<UnityEngine.UI.VerticalLayoutGroup>();
        ins.GetComponents<UnityEngine.UI.BaseMeshEffect>();
        ins.GetComponents<UnityEngine.UI.Outline>();
        ins.GetComponents<UnityEngine.UI.PositionAsUV1>();
        ins.GetComponents<UnityEngine.UI.Shadow>();
        // From here on, the type arguments lie outside the UnityEngine namespaces, either in the
        // global namespace or in library namespaces such as I2 and EZCameraShake. They compile as
        // long as each type is visible to this assembly.
        ins.GetComponents<BuglyInit>();
        ins.GetComponents<EZCameraShake.CameraShaker>();
        // I2.CoroutineManager and I2.Loc.CoroutineManager share a simple name, so each keeps its
        // full namespace to name the intended type.
        ins.GetComponents<I2.CoroutineManager>();
        ins.GetComponents<I2.Loc.CoroutineManager>();
        ins.GetComponents<I2.Loc.LanguageSource>();
        ins.GetComponents<I2.Loc.Localize>();
        ins.GetComponents<I2.Loc.LocalizeDropdown>();
        ins.GetComponents<I2.Loc.AutoChangeCultureInfo>();
        ins.GetComponents<I2.Loc.LocalizationParamsManager>();
        ins.GetComponents<I2.Loc.RegisterGlobalParameters>();
        ins.GetComponents<I2.Loc.ResourceManager>();
        ins.GetComponents<I2.Loc.SetLanguage>();
        // Project scripts follow. Renaming or deleting any of these classes breaks compilation
        // here until the matching line is changed to match.
        ins.GetComponents<WeaponController>();
        ins.GetComponents<_BattleEffectSystem>();
        ins.GetComponents<_BattlePreload>();
        ins.GetComponents<__Game__>();
        ins.GetComponents<_ChangePlayerImg>();
        ins.GetComponents<_LoginBg>();
        ins.GetComponents<_LoginLogo>();
        ins.GetComponents<_OpDirector>();
        ins.GetComponents<_StartAnimation>();
        ins.GetComponents<TouchDrag>();
        ins.GetComponents<_CityTouchMove>();
        ins.GetComponents<_ModelClickable>();
        ins.GetComponents<_SubTitle>();
        ins.GetComponents<CameraToSpaceScroll>();
        ins.GetComponents<_LightPotRunner>();
        ins.GetComponents<_PirateAnim>();
        ins.GetComponents<_TextCountNum>();
        ins.GetComponents<_TextCountNumber>();
        ins.GetComponents<_TextCountTime>();
        ins.GetComponents<SetGridVisible>();
        ins.GetComponents<ImageShine>();
        ins.GetComponents<_SBG_broadcast>();
        ins.GetComponents<_SBG_fleetShip>();
        ins.GetComponents<_SBG_joinPanel>();
        ins.GetComponents<_SBG_planetPanel>();
        ins.GetComponents<_SpaceBattleGuide>();
        ins.GetComponents<_AreaBoard>();
        ins.GetComponents<_BaseWarpEffectControl>();
        ins.GetComponents<_FleetLine>();
        ins.GetComponents<_GalaxyRotate>();
        ins.GetComponents<_Galaxy_NameTag>();
        ins.GetComponents<_SpaceScroll>();
        ins.GetComponents<_WorldMeteor>();
        ins.GetComponents<HelloWorld>();
        ins.GetComponents<Invocation>();
        ins.GetComponents<DelegateDemo>();
        ins.GetComponents<Inheritance>();
        ins.GetComponents<CLRRedirectionDemo>();
        ins.GetComponents<CoroutineDemo>();
        // Adaptor is a nested type, reached through its declaring type MonoBehaviourAdapter. If it
        // moved out of that type, this qualified name would have to follow it.
        ins.GetComponents<MonoBehaviourAdapter.Adaptor>();
        ins.GetComponents<MonoBehaviourDemo>();
        ins.GetComponents<ReflectionDemo>();
        ins.GetComponents<LitJsonDemo>();
        ins.GetComponents<ValueTypeBindingDemo>();
        ins.GetComponents<AlwaysLookAtNextPosition>();
        ins.GetComponents<CameraShakerController>();
        ins.GetComponents<Delay>();
        ins.GetComponents<DelayDestroy>();
        ins.GetComponents<EffectOrderUtil>();
        ins.GetComponents<EffectTextGradient>();
        ins.GetComponents<BlurBg>();
        ins.GetComponents<BlurEffect>();
        ins.GetComponents<ModelAlpha>();
        ins.GetComponents<MovingTracker>();
        ins.GetComponents<Orbit2D>();
        ins.GetComponents<PrefabLightmapData>();
        ins.GetComponents<ShipDie>();
        ins.GetComponents<StarFlickering_world>();
        ins.GetComponents<TouchRotateModel>();
        ins.GetComponents<TrailDelayActive>();
        ins.GetComponents<UIDepth>();
        ins.GetComponents<_AnimationRandomDelay>();
        ins.GetComponents<_AnimatorContinueOnEnable>();
        ins.GetComponents<_BillBoard>();
        ins.GetComponents<_BillBoard_UpdatePerFrame>();
        ins.GetComponents<_CameraMove>();
        ins.GetComponents<_CameraMove_Galaxy>();
        ins.GetComponents<_ItemVisibleSetting>();
        ins.GetComponents<_WorldTouchPanel>();
        ins.GetComponents<AudioManager>();
        ins.GetComponents<SoundTrigger>();
        ins.GetComponents<TimeManager>();
        ins.GetComponents<UpdateManager>();
        ins.GetComponents<_Scheduler>();
        ins.GetComponents<FeatureSwitch>();
        ins.GetComponents<_LoadingProfiler>();
        ins.GetComponents<_SwitchServerList>();
        ins.GetComponents<QuickLocalize>();
        ins.GetComponents<_JDHttp>();
        ins.GetComponents<_JDSocketManager>();
        ins.GetComponents<_NetworkLoading>();
        ins.GetComponents<_TouchBlockLayer>();
        ins.GetComponents<ReassignShader>();
        ins.GetComponents<_AssetsManager>();
        ins.GetComponents<LocalAccount>();
        ins.GetComponents<SDKCallback>();
        ins.GetComponents<CameraAdapt>();
        ins.GetComponents<ContinuousSlider>();
        // Although it sits among the non-engine scripts, EmptyButton is referenced through the
        // UnityEngine.UI namespace, so it needs that qualification to resolve.
        ins.GetComponents<UnityEngine.UI.EmptyButton>();
        ins.GetComponents<InputFieldLimit>();
        ins.GetComponents<JDCanvasScaler>();
        ins.GetComponents<ObjectGroup>();
        ins.GetComponents<Text4Coord>();
        ins.GetComponents<TextUnderLine>();
        ins.GetComponents<UIPolygon>();
        ins.GetComponents<VerticalAdaptElement>();
        ins.GetComponents<CameraRotateRound>();
        ins.GetComponents<_AlertError>();
        ins.GetComponents<_AlertLoading>();
        ins.GetComponents<_AlertOk>();
        ins.GetComponents<_AlertYesNo>();
        ins.GetComponents<_FpsCounter>();
        ins.GetComponents<_Hint>();
        ins.GetComponents<_HintOld>();
        ins.GetComponents<Downloader>();
        // TestTemplate is the last class argument; interface type arguments follow after the blank
        // line.
        ins.GetComponents<TestTemplate>();

        // Interface type arguments compile because GetComponents<T> places no Component constraint
        // on T. At runtime such a call returns the components implementing the interface, which
        // makes even System.Collections.IEnumerable a legal argument.
        ins.GetComponents<System.Collections.IEnumerable>();
        ins.GetComponents<UnityEngine.ICanvasRaycastFilter>();
        // The EventSystems handler interfaces are each listed on their own. IEventSystemHandler
        // sits among them even though the others extend it, because naming a base interface does
        // not name the derived ones.
        ins.GetComponents<UnityEngine.EventSystems.IPointerEnterHandler>();
        ins.GetComponents<UnityEngine.EventSystems.IEventSystemHandler>();
        ins.GetComponents<UnityEngine.EventSystems.IPointerExitHandler>();
        ins.GetComponents<UnityEngine.EventSystems.IPointerDownHandler>();
        ins.GetComponents<UnityEngine.EventSystems.IPointerUpHandler>();
        ins.GetComponents<UnityEngine.EventSystems.IPointerClickHandler>();
        ins.GetComponents<UnityEngine.EventSystems.IInitializePotentialDragHandler>();
        ins.GetComponents<UnityEngine.EventSystems.IBeginDragHandler>();
        ins.GetComponents<UnityEngine.EventSystems.IDragHandler>();
        ins.GetComponents<UnityEngine.EventSystems.IEndDragHandler>();
        ins.GetComponents<UnityEngine.EventSystems.IDropHandler>();
        ins.GetComponents<UnityEngine.EventSystems.IScrollHandler>();
        ins.GetComponents<UnityEngine.EventSystems.IUpdateSelectedHandler>();
        ins.GetComponents<UnityEngine.EventSystems.ISelectHandler>();
        ins.GetComponents<UnityEngine.EventSystems.IDeselectHandler>();
        ins.GetComponents<UnityEngine.EventSystems.IMoveHandler>();
        ins.GetComponents<UnityEngine.EventSystems.ISubmitHandler>();
        ins.GetComponents<UnityEngine.EventSystems.ICancelHandler>();
        // UI interfaces are likewise named one by one even where one extends another. For example,
        // ILayoutGroup and ILayoutSelfController both extend ILayoutController, and all three
        // still have their own lines.
        ins.GetComponents<UnityEngine.UI.ICanvasElement>();
        ins.GetComponents<UnityEngine.ISerializationCallbackReceiver>();
        ins.GetComponents<UnityEngine.UI.ILayoutElement>();
        ins.GetComponents<UnityEngine.UI.IClippable>();
        ins.GetComponents<UnityEngine.UI.IMaskable>();
        ins.GetComponents<UnityEngine.UI.IMaterialModifier>();
        ins.GetComponents<UnityEngine.UI.IClipper>();
        ins.GetComponents<UnityEngine.UI.ILayoutGroup>();
        ins.GetComponents<UnityEngine.UI.ILayoutController>();
        ins.GetComponents<UnityEngine.UI.ILayoutSelfController>();
        ins.GetComponents<UnityEngine.UI.ILayoutIgnorer>();
        ins.GetComponents<UnityEngine.UI.IMeshModifier>();
        // The one interface in this block from outside the UnityEngine and System namespaces; it
        // follows the same rules as the classes above.
        ins.GetComponents<I2.Loc.ILocalizationParamsManager>();

        //加入新脚本也需要加进来一行，不然无法通过界面关联MonoBehaviour
        ins.GetComponents<_PlanetEffect>();
        // CrossBindingAdaptorType comes from the ILRuntime library and needs that assembly
        // referenced to compile. Removing the library from the project means removing this line as
        // well.
        ins.GetComponents<ILRuntime.Runtime.Enviorment.CrossBindingAdaptorType>();
    }
}
