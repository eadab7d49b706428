using ILRuntime.Runtime.Intepreter;

partial class CLR_StaticRef
{
      
    /// <summary>
    /// ins is the root of every search, and a null ins throws NullReferenceException at the first
    /// call, so no later lookup runs. Each call checks ins first and then its descendants depth
    /// first. Because includeInactive is false, components on inactive GameObjects are skipped. A
    /// call returns the first match or null, and both outcomes are dropped here. When a type is
    /// absent, its call has to visit every active descendant before giving up, so the method's cost
    /// grows with the size of the hierarchy under ins.
    /// </summary>
    public static void Method_GameObject_GetComponentInChildren(UnityEngine.GameObject ins, bool arg_0)
    {
        // Behaviour is a base class, so this call matches the first component of any subclass,
        // such as a Camera, Light or any MonoBehaviour script. It does not look only for
        // components whose exact type is Behaviour.
        ins.GetComponentInChildren<UnityEngine.Behaviour>(false);
        ins.GetComponentInChildren<UnityEngine.BillboardRenderer>(false);
        ins.GetComponentInChildren<UnityEngine.Camera>(false);
        ins.GetComponentInChildren<UnityEngine.FlareLayer>(false);
        ins.GetComponentInChildren<UnityEngine.OcclusionArea>(false);
        ins.GetComponentInChildren<UnityEngine.OcclusionPortal>(false);
        ins.GetComponentInChildren<UnityEngine.MeshFilter>(false);
        ins.GetComponentInChildren<UnityEngine.SkinnedMeshRenderer>(false);
        ins.GetComponentInChildren<UnityEngine.LensFlare>(false);
        // Renderer is the base of MeshRenderer, SkinnedMeshRenderer, LineRenderer, TrailRenderer,
        // SpriteRenderer and ParticleSystemRenderer. On an object holding only a SpriteRenderer,
        // this call and the SpriteRenderer call return the same component.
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
        // MonoBehaviour matches any script component. That includes the script types requested
        // individually further down, so this call succeeds whenever any of them is found.
        ins.GetComponentInChildren<UnityEngine.MonoBehaviour>(false);
        ins.GetComponentInChildren<UnityEngine.NetworkView>(false);
        ins.GetComponentInChildren<UnityEngine.ReflectionProbe>(false);
        ins.GetComponentInChildren<UnityEngine.SpriteRenderer>(false);
        ins.GetComponentInChildren<UnityEngine.WindZone>(false);
        // Every GameObject has a Transform, and ins is checked before its children. On an active
        // ins this call therefore returns ins's own Transform, never a child's.
        ins.GetComponentInChildren<UnityEngine.Transform>(false);
        // RectTransform derives from Transform but exists only on some objects. If ins has a plain
        // Transform and its first active child has a RectTransform, the search passes ins and
        // returns the child's component.
        ins.GetComponentInChildren<UnityEngine.RectTransform>(false);
        ins.GetComponentInChildren<UnityEngine.Rendering.SortingGroup>(false);
        ins.GetComponentInChildren<UnityEngine.ParticleSystem>(false);
        ins.GetComponentInChildren<UnityEngine.ParticleSystemRenderer>(false);
        ins.GetComponentInChildren<UnityEngine.Rigidbody>(false);
        // Joint is the base of HingeJoint, SpringJoint, FixedJoint, CharacterJoint and
        // ConfigurableJoint. A lookup for Joint returns whichever of those is found first.
        ins.GetComponentInChildren<UnityEngine.Joint>(false);
        ins.GetComponentInChildren<UnityEngine.HingeJoint>(false);
        ins.GetComponentInChildren<UnityEngine.SpringJoint>(false);
        ins.GetComponentInChildren<UnityEngine.FixedJoint>(false);
        ins.GetComponentInChildren<UnityEngine.CharacterJoint>(false);
        ins.GetComponentInChildren<UnityEngine.ConfigurableJoint>(false);
        ins.GetComponentInChildren<UnityEngine.ConstantForce>(false);
        // Collider is the base of the box, sphere, mesh, capsule, wheel and terrain colliders and
        // of CharacterController. It is a separate hierarchy from Collider2D, so this call never
        // returns a 2D collider.
        ins.GetComponentInChildren<UnityEngine.Collider>(false);
        ins.GetComponentInChildren<UnityEngine.BoxCollider>(false);
        ins.GetComponentInChildren<UnityEngine.SphereCollider>(false);
        ins.GetComponentInChildren<UnityEngine.MeshCollider>(false);
        ins.GetComponentInChildren<UnityEngine.CapsuleCollider>(false);
        ins.GetComponentInChildren<UnityEngine.CharacterController>(false);
        ins.GetComponentInChildren<UnityEngine.CircleCollider2D>(false);
        ins.GetComponentInChildren<UnityEngine.BoxCollider2D>(false);
        // Joint2D is the root of all the 2D joint types listed below. This lookup returns the
        // first of any of them, so its result can be the same component as the result of a more
        // specific 2D joint call.
        ins.GetComponentInChildren<UnityEngine.Joint2D>(false);
        ins.GetComponentInChildren<UnityEngine.AreaEffector2D>(false);
        ins.GetComponentInChildren<UnityEngine.PlatformEffector2D>(false);
        ins.GetComponentInChildren<UnityEngine.Rigidbody2D>(false);
        // Collider2D is the base of the circle, box, edge, capsule, composite and polygon 2D
        // colliders. On an object holding only a BoxCollider2D, this call and the BoxCollider2D
        // call find the same component.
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
        // Effector2D is the base of the area, platform, buoyancy, point and surface effectors. One
        // effector on ins can therefore satisfy this call and its own specific call.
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
        // AudioBehaviour is the base of AudioSource and AudioListener. An object holding only an
        // AudioListener still produces a match here.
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
        // UIBehaviour is a MonoBehaviour subclass and the base of EventSystem, the input modules,
        // the raycasters, Graphic, Selectable and the layout components. Almost any UI object in
        // the hierarchy satisfies this call.
        ins.GetComponentInChildren<UnityEngine.EventSystems.UIBehaviour>(false);
        ins.GetComponentInChildren<UnityEngine.EventSystems.BaseInput>(false);
        // BaseInputModule, PointerInputModule and StandaloneInputModule form one chain of
        // derivation. A single StandaloneInputModule on ins matches all three lookups.
        ins.GetComponentInChildren<UnityEngine.EventSystems.BaseInputModule>(false);
        ins.GetComponentInChildren<UnityEngine.EventSystems.PointerInputModule>(false);
        ins.GetComponentInChildren<UnityEngine.EventSystems.StandaloneInputModule>(false);
        // GraphicRaycaster and PhysicsRaycaster derive from BaseRaycaster, and Physics2DRaycaster
        // derives from PhysicsRaycaster. A Physics2DRaycaster therefore matches three of these
        // lookups.
        ins.GetComponentInChildren<UnityEngine.EventSystems.BaseRaycaster>(false);
        ins.GetComponentInChildren<UnityEngine.EventSystems.Physics2DRaycaster>(false);
        ins.GetComponentInChildren<UnityEngine.EventSystems.PhysicsRaycaster>(false);
        ins.GetComponentInChildren<UnityEngine.UI.Button>(false);
        ins.GetComponentInChildren<UnityEngine.UI.Dropdown>(false);
        // Graphic is the base of MaskableGraphic, which is the base of Image, RawImage and Text.
        // An object with an Image matches the Graphic, MaskableGraphic and Image lookups.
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
        // Selectable is the base of Button, Dropdown, InputField, Scrollbar, Slider and Toggle. A
        // lookup for Selectable returns whichever of those the depth-first search reaches first.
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
        // This class is the base of HorizontalLayoutGroup and VerticalLayoutGroup. LayoutGroup, in
        // turn, is the base of this class and of GridLayoutGroup.
        ins.GetComponentInChildren<UnityEngine.UI.HorizontalOrVerticalLayoutGroup>(false);
        ins.GetComponentInChildren<UnityEngine.UI.LayoutElement>(false);
        ins.GetComponentInChildren<UnityEngine.UI.LayoutGroup>(false);
        ins.GetComponentInChildren<UnityEngine.UI.VerticalLayoutGroup>(false);
        // BaseMeshEffect is the base of Shadow and PositionAsUV1, and Outline derives from Shadow.
        // An Outline matches the Outline, Shadow and BaseMeshEffect lookups.
        ins.GetComponentInChildren<UnityEngine.UI.BaseMeshEffect>(false);
        ins.GetComponentInChildren<UnityEngine.UI.Outline>(false);
        ins.GetComponentInChildren<UnityEngine.UI.PositionAsUV1>(false);
        ins.GetComponentInChildren<UnityEngine.UI.Shadow>(false);
        // From here most type arguments are declared outside Unity's engine and UI assemblies.
        // Each must stay resolvable in this file. If any listed type is removed or renamed, the
        // whole method fails to compile, not just that line.
        ins.GetComponentInChildren<BuglyInit>(false);
        ins.GetComponentInChildren<EZCameraShake.CameraShaker>(false);
        // Two distinct classes share the simple name CoroutineManager. Each is written with its
        // namespace, so these two lines name two separate instantiations of the lookup.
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
        // The type argument is a nested type named through its enclosing class. Its lookup behaves
        // like every other class lookup here: the first component of that type or a subclass, or
        // null.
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
        // This type is written fully qualified with the UnityEngine.UI namespace, unlike its
        // unqualified neighbours. Removing the namespace prefix would change which type the name
        // resolves to unless that type is visible without it.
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
        // Transform implements System.Collections.IEnumerable, and every GameObject has a
        // Transform. On an active ins this call therefore returns ins's own Transform, the same
        // component as the Transform lookup above.
        ins.GetComponentInChildren<System.Collections.IEnumerable>(false);
        // From here the type arguments are mostly interfaces. GetComponentInChildren then returns
        // the first component whose class implements the interface. For example, a Button on ins
        // answers the IPointerClickHandler lookup because Button implements it.
        ins.GetComponentInChildren<UnityEngine.ICanvasRaycastFilter>(false);
        ins.GetComponentInChildren<UnityEngine.EventSystems.IPointerEnterHandler>(false);
        // IEventSystemHandler is the base interface of all the pointer, drag, select, move, submit
        // and cancel handler interfaces around it. Any component implementing any of those
        // handlers, such as a Button or EventTrigger, answers this call.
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
        // ICanvasElement is implemented by Graphic and by several Selectable controls such as
        // Scrollbar, Slider and Toggle. An Image or Text child is enough for this lookup to find
        // something.
        ins.GetComponentInChildren<UnityEngine.UI.ICanvasElement>(false);
        ins.GetComponentInChildren<UnityEngine.ISerializationCallbackReceiver>(false);
        // ILayoutElement is implemented by Image, Text, LayoutElement and the layout groups. A
        // plain Image or Text child matches this lookup even though it is not a layout component.
        ins.GetComponentInChildren<UnityEngine.UI.ILayoutElement>(false);
        ins.GetComponentInChildren<UnityEngine.UI.IClippable>(false);
        ins.GetComponentInChildren<UnityEngine.UI.IMaskable>(false);
        ins.GetComponentInChildren<UnityEngine.UI.IMaterialModifier>(false);
        ins.GetComponentInChildren<UnityEngine.UI.IClipper>(false);
        // ILayoutGroup and ILayoutSelfController both extend ILayoutController. The
        // ILayoutController lookup below therefore matches layout groups as well as
        // ContentSizeFitter and AspectRatioFitter.
        ins.GetComponentInChildren<UnityEngine.UI.ILayoutGroup>(false);
        ins.GetComponentInChildren<UnityEngine.UI.ILayoutController>(false);
        ins.GetComponentInChildren<UnityEngine.UI.ILayoutSelfController>(false);
        ins.GetComponentInChildren<UnityEngine.UI.ILayoutIgnorer>(false);
        // IMeshModifier is implemented by BaseMeshEffect. Any Shadow, Outline or PositionAsUV1
        // found by the earlier lookups also satisfies this one.
        ins.GetComponentInChildren<UnityEngine.UI.IMeshModifier>(false);
        ins.GetComponentInChildren<I2.Loc.ILocalizationParamsManager>(false);
        // A class lookup sits among the interface lookups here. Position in the list has no effect
        // because no call reads another's result.
        ins.GetComponentInChildren<_PlanetEffect>(false);
        // This ILRuntime interface is matched by implementation, not exact type, like the
        // interfaces above. After this final lookup the method returns with nothing kept from any
        // of the searches.
        ins.GetComponentInChildren<ILRuntime.Runtime.Enviorment.CrossBindingAdaptorType>(false);
    }
}
