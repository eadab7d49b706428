/*
 * Asks the component ins, once for each listed type, for every component of that type on its
 * GameObject, working through engine rendering, physics, audio and UI types, event-system and UI
 * interfaces, third-party types, project-level scripts and an ILRuntime type. Each
 * GetComponents<T>(List<T>) call writes into a list built on the spot that nothing reads
 * afterwards, so nothing found is returned or stored and no state carries from one call to the
 * next. What remains is one named closed form of the generic call for each listed T. No call
 * depends on another, so their order has no effect on the outcome.
 */
using System.Collections.Generic;

using UnityEngine;

internal partial class CLR_StaticRef {
    /// <summary>
    /// Static, so it runs without an instance of the class. Every lookup goes through ins, so a
    /// null ins throws a NullReferenceException on the first call, the Behaviour one, and none of
    /// the later lookups run. Each lookup covers only the components on the GameObject that ins
    /// belongs to, never its children or parents. The 293 calls allocate 293 new lists per
    /// invocation, all left to the garbage collector once the method returns.
    /// </summary>
    public static void Method_Component_GetComponents(Component ins, List<Component> arg_0) {
        // Matching is by assignability, not exact type, and disabled components are included. A
        // disabled Camera therefore lands both in this Behaviour list and in the Camera list two
        // calls below.
        ins.GetComponents<Behaviour>(new List<Behaviour>());
        ins.GetComponents<BillboardRenderer>(new List<BillboardRenderer>());
        ins.GetComponents<Camera>(new List<Camera>());
        ins.GetComponents<FlareLayer>(new List<FlareLayer>());
        ins.GetComponents<OcclusionArea>(new List<OcclusionArea>());
        ins.GetComponents<OcclusionPortal>(new List<OcclusionPortal>());
        ins.GetComponents<MeshFilter>(new List<MeshFilter>());
        ins.GetComponents<SkinnedMeshRenderer>(new List<SkinnedMeshRenderer>());
        ins.GetComponents<LensFlare>(new List<LensFlare>());
        // Renderer is a base class, so MeshRenderer, SkinnedMeshRenderer, SpriteRenderer,
        // LineRenderer, TrailRenderer and ParticleSystemRenderer components also match here. An
        // object with one MeshRenderer puts that same component in this list, the MeshRenderer
        // list and the Component-derived Renderer chain only, not in the Behaviour list, because
        // Renderer does not derive from Behaviour.
        ins.GetComponents<Renderer>(new List<Renderer>());
        ins.GetComponents<Projector>(new List<Projector>());
        ins.GetComponents<Skybox>(new List<Skybox>());
        ins.GetComponents<TrailRenderer>(new List<TrailRenderer>());
        ins.GetComponents<LineRenderer>(new List<LineRenderer>());
        ins.GetComponents<MeshRenderer>(new List<MeshRenderer>());
        ins.GetComponents<GUIElement>(new List<GUIElement>());
        ins.GetComponents<GUITexture>(new List<GUITexture>());
        ins.GetComponents<GUILayer>(new List<GUILayer>());
        ins.GetComponents<Light>(new List<Light>());
        ins.GetComponents<LightProbeGroup>(new List<LightProbeGroup>());
        ins.GetComponents<LightProbeProxyVolume>(new List<LightProbeProxyVolume>());
        ins.GetComponents<LODGroup>(new List<LODGroup>());
        // Matches every script component on the object, including each project-level and demo
        // script type listed further down. An object carrying one such script yields it here, in
        // the Behaviour list above and in that script's own call.
        ins.GetComponents<MonoBehaviour>(new List<MonoBehaviour>());
        ins.GetComponents<NetworkView>(new List<NetworkView>());
        ins.GetComponents<ReflectionProbe>(new List<ReflectionProbe>());
        ins.GetComponents<SpriteRenderer>(new List<SpriteRenderer>());
        ins.GetComponents<WindZone>(new List<WindZone>());
        // Every live GameObject has exactly one Transform, and RectTransform derives from
        // Transform. This call therefore finds one component on any live object, and on a UI
        // object that same RectTransform appears again in the list on the next line.
        ins.GetComponents<Transform>(new List<Transform>());
        ins.GetComponents<RectTransform>(new List<RectTransform>());
        // Written with its full namespace because the using directives import only UnityEngine and
        // System.Collections.Generic, not UnityEngine.Rendering. The AI, Networking.Match, Video,
        // EventSystems and UI types below are spelled out for the same reason.
        ins.GetComponents<UnityEngine.Rendering.SortingGroup>(new List<UnityEngine.Rendering.SortingGroup>());
        ins.GetComponents<ParticleSystem>(new List<ParticleSystem>());
        ins.GetComponents<ParticleSystemRenderer>(new List<ParticleSystemRenderer>());
        ins.GetComponents<Rigidbody>(new List<Rigidbody>());
        // Joint is the base of HingeJoint, SpringJoint, FixedJoint, CharacterJoint and
        // ConfigurableJoint. Any of those on the object is collected here as well as by its own
        // call below.
        ins.GetComponents<Joint>(new List<Joint>());
        ins.GetComponents<HingeJoint>(new List<HingeJoint>());
        ins.GetComponents<SpringJoint>(new List<SpringJoint>());
        ins.GetComponents<FixedJoint>(new List<FixedJoint>());
        ins.GetComponents<CharacterJoint>(new List<CharacterJoint>());
        ins.GetComponents<ConfigurableJoint>(new List<ConfigurableJoint>());
        ins.GetComponents<ConstantForce>(new List<ConstantForce>());
        // Collider is the base of the box, sphere, mesh, capsule, wheel and terrain colliders and
        // of CharacterController. An object with a BoxCollider gets it in this list and in the
        // BoxCollider list.
        ins.GetComponents<Collider>(new List<Collider>());
        ins.GetComponents<BoxCollider>(new List<BoxCollider>());
        ins.GetComponents<SphereCollider>(new List<SphereCollider>());
        ins.GetComponents<MeshCollider>(new List<MeshCollider>());
        ins.GetComponents<CapsuleCollider>(new List<CapsuleCollider>());
        ins.GetComponents<CharacterController>(new List<CharacterController>());
        ins.GetComponents<CircleCollider2D>(new List<CircleCollider2D>());
        ins.GetComponents<BoxCollider2D>(new List<BoxCollider2D>());
        // Joint2D sits above AnchoredJoint2D and the 2D joint types below. A HingeJoint2D is
        // returned by at least three calls: this one, AnchoredJoint2D and HingeJoint2D.
        ins.GetComponents<Joint2D>(new List<Joint2D>());
        ins.GetComponents<AreaEffector2D>(new List<AreaEffector2D>());
        ins.GetComponents<PlatformEffector2D>(new List<PlatformEffector2D>());
        ins.GetComponents<Rigidbody2D>(new List<Rigidbody2D>());
        // Collider2D is the base of the circle, box, edge, capsule, composite and polygon 2D
        // colliders. Each of those is counted both here and under its own type.
        ins.GetComponents<Collider2D>(new List<Collider2D>());
        ins.GetComponents<EdgeCollider2D>(new List<EdgeCollider2D>());
        ins.GetComponents<CapsuleCollider2D>(new List<CapsuleCollider2D>());
        ins.GetComponents<CompositeCollider2D>(new List<CompositeCollider2D>());
        ins.GetComponents<PolygonCollider2D>(new List<PolygonCollider2D>());
        ins.GetComponents<AnchoredJoint2D>(new List<AnchoredJoint2D>());
        ins.GetComponents<SpringJoint2D>(new List<SpringJoint2D>());
        ins.GetComponents<DistanceJoint2D>(new List<DistanceJoint2D>());
        ins.GetComponents<FrictionJoint2D>(new List<FrictionJoint2D>());
        ins.GetComponents<HingeJoint2D>(new List<HingeJoint2D>());
        ins.GetComponents<RelativeJoint2D>(new List<RelativeJoint2D>());
        ins.GetComponents<SliderJoint2D>(new List<SliderJoint2D>());
        ins.GetComponents<TargetJoint2D>(new List<TargetJoint2D>());
        ins.GetComponents<FixedJoint2D>(new List<FixedJoint2D>());
        ins.GetComponents<WheelJoint2D>(new List<WheelJoint2D>());
        ins.GetComponents<PhysicsUpdateBehaviour2D>(new List<PhysicsUpdateBehaviour2D>());
        ins.GetComponents<ConstantForce2D>(new List<ConstantForce2D>());
        // Effector2D is the base of the area, platform, buoyancy, point and surface effectors, so
        // any of them matches here as well as in its own call.
        ins.GetComponents<Effector2D>(new List<Effector2D>());
        ins.GetComponents<BuoyancyEffector2D>(new List<BuoyancyEffector2D>());
        ins.GetComponents<PointEffector2D>(new List<PointEffector2D>());
        ins.GetComponents<SurfaceEffector2D>(new List<SurfaceEffector2D>());
        ins.GetComponents<WheelCollider>(new List<WheelCollider>());
        ins.GetComponents<Cloth>(new List<Cloth>());
        ins.GetComponents<UnityEngine.AI.NavMeshAgent>(new List<UnityEngine.AI.NavMeshAgent>());
        ins.GetComponents<UnityEngine.AI.NavMeshObstacle>(new List<UnityEngine.AI.NavMeshObstacle>());
        ins.GetComponents<UnityEngine.AI.OffMeshLink>(new List<UnityEngine.AI.OffMeshLink>());
        ins.GetComponents<AudioSource>(new List<AudioSource>());
        ins.GetComponents<AudioLowPassFilter>(new List<AudioLowPassFilter>());
        ins.GetComponents<AudioHighPassFilter>(new List<AudioHighPassFilter>());
        ins.GetComponents<AudioReverbFilter>(new List<AudioReverbFilter>());
        // AudioSource derives from AudioBehaviour, so an object with an AudioSource yields it both
        // here and in the AudioSource list above.
        ins.GetComponents<AudioBehaviour>(new List<AudioBehaviour>());
        ins.GetComponents<AudioListener>(new List<AudioListener>());
        ins.GetComponents<AudioReverbZone>(new List<AudioReverbZone>());
        ins.GetComponents<UnityEngine.AudioDistortionFilter>(new List<UnityEngine.AudioDistortionFilter>());
        ins.GetComponents<UnityEngine.AudioEchoFilter>(new List<UnityEngine.AudioEchoFilter>());
        ins.GetComponents<UnityEngine.AudioChorusFilter>(new List<UnityEngine.AudioChorusFilter>());
        ins.GetComponents<Animator>(new List<Animator>());
        ins.GetComponents<Animation>(new List<Animation>());
        ins.GetComponents<Terrain>(new List<Terrain>());
        ins.GetComponents<Tree>(new List<Tree>());
        ins.GetComponents<GUIText>(new List<GUIText>());
        ins.GetComponents<TextMesh>(new List<TextMesh>());
        ins.GetComponents<Canvas>(new List<Canvas>());
        ins.GetComponents<CanvasGroup>(new List<CanvasGroup>());
        ins.GetComponents<CanvasRenderer>(new List<CanvasRenderer>());
        ins.GetComponents<TerrainCollider>(new List<TerrainCollider>());
        ins.GetComponents<UnityEngine.Networking.Match.NetworkMatch>(new List<UnityEngine.Networking.Match.NetworkMatch>());
        ins.GetComponents<UnityEngine.Video.VideoPlayer>(new List<UnityEngine.Video.VideoPlayer>());
        ins.GetComponents<UnityEngine.EventSystems.EventSystem>(new List<UnityEngine.EventSystems.EventSystem>());
        ins.GetComponents<UnityEngine.EventSystems.EventTrigger>(new List<UnityEngine.EventSystems.EventTrigger>());
        // UIBehaviour underlies most UI types. A UI Image, for example, matches this call and also
        // the Graphic, MaskableGraphic and Image calls below, as well as the Behaviour and
        // MonoBehaviour calls above: six lists before any interface list is counted.
        ins.GetComponents<UnityEngine.EventSystems.UIBehaviour>(new List<UnityEngine.EventSystems.UIBehaviour>());
        ins.GetComponents<UnityEngine.EventSystems.BaseInput>(new List<UnityEngine.EventSystems.BaseInput>());
        // The chain runs from BaseInputModule to PointerInputModule to StandaloneInputModule. A
        // StandaloneInputModule is therefore found by all three of these calls.
        ins.GetComponents<UnityEngine.EventSystems.BaseInputModule>(new List<UnityEngine.EventSystems.BaseInputModule>());
        ins.GetComponents<UnityEngine.EventSystems.PointerInputModule>(new List<UnityEngine.EventSystems.PointerInputModule>());
        ins.GetComponents<UnityEngine.EventSystems.StandaloneInputModule>(new List<UnityEngine.EventSystems.StandaloneInputModule>());
        // GraphicRaycaster and PhysicsRaycaster derive from BaseRaycaster, and Physics2DRaycaster
        // derives from PhysicsRaycaster. A Physics2DRaycaster is collected here and by the two
        // calls after this one.
        ins.GetComponents<UnityEngine.EventSystems.BaseRaycaster>(new List<UnityEngine.EventSystems.BaseRaycaster>());
        ins.GetComponents<UnityEngine.EventSystems.Physics2DRaycaster>(new List<UnityEngine.EventSystems.Physics2DRaycaster>());
        ins.GetComponents<UnityEngine.EventSystems.PhysicsRaycaster>(new List<UnityEngine.EventSystems.PhysicsRaycaster>());
        ins.GetComponents<UnityEngine.UI.Button>(new List<UnityEngine.UI.Button>());
        ins.GetComponents<UnityEngine.UI.Dropdown>(new List<UnityEngine.UI.Dropdown>());
        // Graphic sits above MaskableGraphic, which sits above Image, RawImage and Text. Those
        // three appear in both base lists as well as under their own type.
        ins.GetComponents<UnityEngine.UI.Graphic>(new List<UnityEngine.UI.Graphic>());
        ins.GetComponents<UnityEngine.UI.GraphicRaycaster>(new List<UnityEngine.UI.GraphicRaycaster>());
        ins.GetComponents<UnityEngine.UI.Image>(new List<UnityEngine.UI.Image>());
        ins.GetComponents<UnityEngine.UI.InputField>(new List<UnityEngine.UI.InputField>());
        ins.GetComponents<UnityEngine.UI.Mask>(new List<UnityEngine.UI.Mask>());
        ins.GetComponents<UnityEngine.UI.MaskableGraphic>(new List<UnityEngine.UI.MaskableGraphic>());
        ins.GetComponents<UnityEngine.UI.RawImage>(new List<UnityEngine.UI.RawImage>());
        ins.GetComponents<UnityEngine.UI.RectMask2D>(new List<UnityEngine.UI.RectMask2D>());
        ins.GetComponents<UnityEngine.UI.Scrollbar>(new List<UnityEngine.UI.Scrollbar>());
        ins.GetComponents<UnityEngine.UI.ScrollRect>(new List<UnityEngine.UI.ScrollRect>());
        // Selectable is the base of Button, Dropdown, InputField, Scrollbar, Slider and Toggle. A
        // Button lands here and in the Button list.
        ins.GetComponents<UnityEngine.UI.Selectable>(new List<UnityEngine.UI.Selectable>());
        ins.GetComponents<UnityEngine.UI.Slider>(new List<UnityEngine.UI.Slider>());
        ins.GetComponents<UnityEngine.UI.Text>(new List<UnityEngine.UI.Text>());
        ins.GetComponents<UnityEngine.UI.Toggle>(new List<UnityEngine.UI.Toggle>());
        ins.GetComponents<UnityEngine.UI.ToggleGroup>(new List<UnityEngine.UI.ToggleGroup>());
        ins.GetComponents<UnityEngine.UI.AspectRatioFitter>(new List<UnityEngine.UI.AspectRatioFitter>());
        ins.GetComponents<UnityEngine.UI.CanvasScaler>(new List<UnityEngine.UI.CanvasScaler>());
        ins.GetComponents<UnityEngine.UI.ContentSizeFitter>(new List<UnityEngine.UI.ContentSizeFitter>());
        ins.GetComponents<UnityEngine.UI.GridLayoutGroup>(new List<UnityEngine.UI.GridLayoutGroup>());
        ins.GetComponents<UnityEngine.UI.HorizontalLayoutGroup>(new List<UnityEngine.UI.HorizontalLayoutGroup>());
        // HorizontalOrVerticalLayoutGroup derives from LayoutGroup and is the base of the
        // horizontal and vertical groups, while GridLayoutGroup derives from LayoutGroup directly.
        // A VerticalLayoutGroup is therefore found by three calls, a GridLayoutGroup by two.
        ins.GetComponents<UnityEngine.UI.HorizontalOrVerticalLayoutGroup>(new List<UnityEngine.UI.HorizontalOrVerticalLayoutGroup>());
        ins.GetComponents<UnityEngine.UI.LayoutElement>(new List<UnityEngine.UI.LayoutElement>());
        ins.GetComponents<UnityEngine.UI.LayoutGroup>(new List<UnityEngine.UI.LayoutGroup>());
        ins.GetComponents<UnityEngine.UI.VerticalLayoutGroup>(new List<UnityEngine.UI.VerticalLayoutGroup>());
        // BaseMeshEffect is the base of Shadow and PositionAsUV1, and Outline derives from Shadow.
        // An Outline component appears in the BaseMeshEffect, Outline and Shadow lists.
        ins.GetComponents<UnityEngine.UI.BaseMeshEffect>(new List<UnityEngine.UI.BaseMeshEffect>());
        ins.GetComponents<UnityEngine.UI.Outline>(new List<UnityEngine.UI.Outline>());
        ins.GetComponents<UnityEngine.UI.PositionAsUV1>(new List<UnityEngine.UI.PositionAsUV1>());
        ins.GetComponents<UnityEngine.UI.Shadow>(new List<UnityEngine.UI.Shadow>());
        // From here the types lie outside the UnityEngine namespaces. Each call still fills its
        // own list with components assignable to that type, in the same way as the engine calls
        // above.
        ins.GetComponents<BuglyInit>(new List<BuglyInit>());
        ins.GetComponents<EZCameraShake.CameraShaker>(new List<EZCameraShake.CameraShaker>());
        // Two distinct types share the simple name CoroutineManager in different namespaces. The
        // full names keep the two calls apart, and each finds only its own type.
        ins.GetComponents<I2.CoroutineManager>(new List<I2.CoroutineManager>());
        ins.GetComponents<I2.Loc.CoroutineManager>(new List<I2.Loc.CoroutineManager>());
        ins.GetComponents<I2.Loc.LanguageSource>(new List<I2.Loc.LanguageSource>());
        ins.GetComponents<I2.Loc.Localize>(new List<I2.Loc.Localize>());
        ins.GetComponents<I2.Loc.LocalizeDropdown>(new List<I2.Loc.LocalizeDropdown>());
        ins.GetComponents<I2.Loc.AutoChangeCultureInfo>(new List<I2.Loc.AutoChangeCultureInfo>());
        ins.GetComponents<I2.Loc.LocalizationParamsManager>(new List<I2.Loc.LocalizationParamsManager>());
        ins.GetComponents<I2.Loc.RegisterGlobalParameters>(new List<I2.Loc.RegisterGlobalParameters>());
        ins.GetComponents<I2.Loc.ResourceManager>(new List<I2.Loc.ResourceManager>());
        ins.GetComponents<I2.Loc.SetLanguage>(new List<I2.Loc.SetLanguage>());
        ins.GetComponents<WeaponController>(new List<WeaponController>());
        ins.GetComponents<_BattleEffectSystem>(new List<_BattleEffectSystem>());
        ins.GetComponents<_BattlePreload>(new List<_BattlePreload>());
        ins.GetComponents<__Game__>(new List<__Game__>());
        ins.GetComponents<_ChangePlayerImg>(new List<_ChangePlayerImg>());
        ins.GetComponents<_LoginBg>(new List<_LoginBg>());
        ins.GetComponents<_LoginLogo>(new List<_LoginLogo>());
        ins.GetComponents<_OpDirector>(new List<_OpDirector>());
        ins.GetComponents<_StartAnimation>(new List<_StartAnimation>());
        ins.GetComponents<TouchDrag>(new List<TouchDrag>());
        ins.GetComponents<_CityTouchMove>(new List<_CityTouchMove>());
        ins.GetComponents<_ModelClickable>(new List<_ModelClickable>());
        ins.GetComponents<_SubTitle>(new List<_SubTitle>());
        ins.GetComponents<CameraToSpaceScroll>(new List<CameraToSpaceScroll>());
        ins.GetComponents<_LightPotRunner>(new List<_LightPotRunner>());
        ins.GetComponents<_PirateAnim>(new List<_PirateAnim>());
        ins.GetComponents<_TextCountNum>(new List<_TextCountNum>());
        ins.GetComponents<_TextCountNumber>(new List<_TextCountNumber>());
        ins.GetComponents<_TextCountTime>(new List<_TextCountTime>());
        ins.GetComponents<SetGridVisible>(new List<SetGridVisible>());
        ins.GetComponents<ImageShine>(new List<ImageShine>());
        ins.GetComponents<_SBG_broadcast>(new List<_SBG_broadcast>());
        ins.GetComponents<_SBG_fleetShip>(new List<_SBG_fleetShip>());
        ins.GetComponents<_SBG_joinPanel>(new List<_SBG_joinPanel>());
        ins.GetComponents<_SBG_planetPanel>(new List<_SBG_planetPanel>());
        ins.GetComponents<_SpaceBattleGuide>(new List<_SpaceBattleGuide>());
        ins.GetComponents<_AreaBoard>(new List<_AreaBoard>());
        ins.GetComponents<_BaseWarpEffectControl>(new List<_BaseWarpEffectControl>());
        ins.GetComponents<_FleetLine>(new List<_FleetLine>());
        ins.GetComponents<_GalaxyRotate>(new List<_GalaxyRotate>());
        ins.GetComponents<_Galaxy_NameTag>(new List<_Galaxy_NameTag>());
        ins.GetComponents<_SpaceScroll>(new List<_SpaceScroll>());
        ins.GetComponents<_WorldMeteor>(new List<_WorldMeteor>());
        ins.GetComponents<HelloWorld>(new List<HelloWorld>());
        ins.GetComponents<Invocation>(new List<Invocation>());
        ins.GetComponents<DelegateDemo>(new List<DelegateDemo>());
        ins.GetComponents<Inheritance>(new List<Inheritance>());
        ins.GetComponents<CLRRedirectionDemo>(new List<CLRRedirectionDemo>());
        ins.GetComponents<CoroutineDemo>(new List<CoroutineDemo>());
        ins.GetComponents<MonoBehaviourAdapter.Adaptor>(new List<MonoBehaviourAdapter.Adaptor>());
        ins.GetComponents<MonoBehaviourDemo>(new List<MonoBehaviourDemo>());
        ins.GetComponents<ReflectionDemo>(new List<ReflectionDemo>());
        ins.GetComponents<LitJsonDemo>(new List<LitJsonDemo>());
        ins.GetComponents<ValueTypeBindingDemo>(new List<ValueTypeBindingDemo>());
        ins.GetComponents<AlwaysLookAtNextPosition>(new List<AlwaysLookAtNextPosition>());
        ins.GetComponents<CameraShakerController>(new List<CameraShakerController>());
        ins.GetComponents<Delay>(new List<Delay>());
        ins.GetComponents<DelayDestroy>(new List<DelayDestroy>());
        ins.GetComponents<EffectOrderUtil>(new List<EffectOrderUtil>());
        ins.GetComponents<EffectTextGradient>(new List<EffectTextGradient>());
        ins.GetComponents<BlurBg>(new List<BlurBg>());
        ins.GetComponents<BlurEffect>(new List<BlurEffect>());
        ins.GetComponents<ModelAlpha>(new List<ModelAlpha>());
        ins.GetComponents<MovingTracker>(new List<MovingTracker>());
        ins.GetComponents<Orbit2D>(new List<Orbit2D>());
        ins.GetComponents<PrefabLightmapData>(new List<PrefabLightmapData>());
        ins.GetComponents<ShipDie>(new List<ShipDie>());
        ins.GetComponents<StarFlickering_world>(new List<StarFlickering_world>());
        ins.GetComponents<TouchRotateModel>(new List<TouchRotateModel>());
        ins.GetComponents<TrailDelayActive>(new List<TrailDelayActive>());
        ins.GetComponents<UIDepth>(new List<UIDepth>());
        ins.GetComponents<_AnimationRandomDelay>(new List<_AnimationRandomDelay>());
        ins.GetComponents<_AnimatorContinueOnEnable>(new List<_AnimatorContinueOnEnable>());
        ins.GetComponents<_BillBoard>(new List<_BillBoard>());
        ins.GetComponents<_BillBoard_UpdatePerFrame>(new List<_BillBoard_UpdatePerFrame>());
        ins.GetComponents<_CameraMove>(new List<_CameraMove>());
        ins.GetComponents<_CameraMove_Galaxy>(new List<_CameraMove_Galaxy>());
        ins.GetComponents<_ItemVisibleSetting>(new List<_ItemVisibleSetting>());
        ins.GetComponents<_WorldTouchPanel>(new List<_WorldTouchPanel>());
        ins.GetComponents<AudioManager>(new List<AudioManager>());
        ins.GetComponents<SoundTrigger>(new List<SoundTrigger>());
        ins.GetComponents<TimeManager>(new List<TimeManager>());
        ins.GetComponents<UpdateManager>(new List<UpdateManager>());
        ins.GetComponents<_Scheduler>(new List<_Scheduler>());
        ins.GetComponents<FeatureSwitch>(new List<FeatureSwitch>());
        ins.GetComponents<_LoadingProfiler>(new List<_LoadingProfiler>());
        ins.GetComponents<_SwitchServerList>(new List<_SwitchServerList>());
        ins.GetComponents<QuickLocalize>(new List<QuickLocalize>());
        ins.GetComponents<_JDHttp>(new List<_JDHttp>());
        ins.GetComponents<_JDSocketManager>(new List<_JDSocketManager>());
        ins.GetComponents<_NetworkLoading>(new List<_NetworkLoading>());
        ins.GetComponents<_TouchBlockLayer>(new List<_TouchBlockLayer>());
        ins.GetComponents<ReassignShader>(new List<ReassignShader>());
        ins.GetComponents<_AssetsManager>(new List<_AssetsManager>());
        ins.GetComponents<LocalAccount>(new List<LocalAccount>());
        ins.GetComponents<SDKCallback>(new List<SDKCallback>());
        ins.GetComponents<CameraAdapt>(new List<CameraAdapt>());
        ins.GetComponents<ContinuousSlider>(new List<ContinuousSlider>());
        ins.GetComponents<UnityEngine.UI.EmptyButton>(new List<UnityEngine.UI.EmptyButton>());
        ins.GetComponents<InputFieldLimit>(new List<InputFieldLimit>());
        ins.GetComponents<JDCanvasScaler>(new List<JDCanvasScaler>());
        ins.GetComponents<ObjectGroup>(new List<ObjectGroup>());
        ins.GetComponents<Text4Coord>(new List<Text4Coord>());
        ins.GetComponents<TextUnderLine>(new List<TextUnderLine>());
        ins.GetComponents<UIPolygon>(new List<UIPolygon>());
        ins.GetComponents<VerticalAdaptElement>(new List<VerticalAdaptElement>());
        ins.GetComponents<CameraRotateRound>(new List<CameraRotateRound>());
        ins.GetComponents<_AlertError>(new List<_AlertError>());
        ins.GetComponents<_AlertLoading>(new List<_AlertLoading>());
        ins.GetComponents<_AlertOk>(new List<_AlertOk>());
        ins.GetComponents<_AlertYesNo>(new List<_AlertYesNo>());
        ins.GetComponents<_FpsCounter>(new List<_FpsCounter>());
        ins.GetComponents<_Hint>(new List<_Hint>());
        ins.GetComponents<_HintOld>(new List<_HintOld>());
        ins.GetComponents<Downloader>(new List<Downloader>());
        ins.GetComponents<TestTemplate>(new List<TestTemplate>());
        // Interfaces are allowed because this overload places no Component constraint on T.
        // Transform implements IEnumerable over its children, so on any live object this list
        // receives at least the Transform or RectTransform.
        ins.GetComponents<System.Collections.IEnumerable>(new List<System.Collections.IEnumerable>());
        // Image implements ICanvasRaycastFilter, so a UI Image is collected here on top of its
        // class-based lists.
        ins.GetComponents<UnityEngine.ICanvasRaycastFilter>(new List<UnityEngine.ICanvasRaycastFilter>());
        ins.GetComponents<UnityEngine.EventSystems.IPointerEnterHandler>(new List<UnityEngine.EventSystems.IPointerEnterHandler>());
        // IEventSystemHandler is the base of every pointer, drag, drop, scroll, select, move,
        // submit and cancel handler interface listed around it. A Button matches this call and,
        // among others, the IPointerClickHandler and ISubmitHandler calls.
        ins.GetComponents<UnityEngine.EventSystems.IEventSystemHandler>(new List<UnityEngine.EventSystems.IEventSystemHandler>());
        ins.GetComponents<UnityEngine.EventSystems.IPointerExitHandler>(new List<UnityEngine.EventSystems.IPointerExitHandler>());
        ins.GetComponents<UnityEngine.EventSystems.IPointerDownHandler>(new List<UnityEngine.EventSystems.IPointerDownHandler>());
        ins.GetComponents<UnityEngine.EventSystems.IPointerUpHandler>(new List<UnityEngine.EventSystems.IPointerUpHandler>());
        ins.GetComponents<UnityEngine.EventSystems.IPointerClickHandler>(new List<UnityEngine.EventSystems.IPointerClickHandler>());
        ins.GetComponents<UnityEngine.EventSystems.IInitializePotentialDragHandler>(new List<UnityEngine.EventSystems.IInitializePotentialDragHandler>());
        ins.GetComponents<UnityEngine.EventSystems.IBeginDragHandler>(new List<UnityEngine.EventSystems.IBeginDragHandler>());
        ins.GetComponents<UnityEngine.EventSystems.IDragHandler>(new List<UnityEngine.EventSystems.IDragHandler>());
        ins.GetComponents<UnityEngine.EventSystems.IEndDragHandler>(new List<UnityEngine.EventSystems.IEndDragHandler>());
        ins.GetComponents<UnityEngine.EventSystems.IDropHandler>(new List<UnityEngine.EventSystems.IDropHandler>());
        ins.GetComponents<UnityEngine.EventSystems.IScrollHandler>(new List<UnityEngine.EventSystems.IScrollHandler>());
        ins.GetComponents<UnityEngine.EventSystems.IUpdateSelectedHandler>(new List<UnityEngine.EventSystems.IUpdateSelectedHandler>());
        ins.GetComponents<UnityEngine.EventSystems.ISelectHandler>(new List<UnityEngine.EventSystems.ISelectHandler>());
        ins.GetComponents<UnityEngine.EventSystems.IDeselectHandler>(new List<UnityEngine.EventSystems.IDeselectHandler>());
        ins.GetComponents<UnityEngine.EventSystems.IMoveHandler>(new List<UnityEngine.EventSystems.IMoveHandler>());
        ins.GetComponents<UnityEngine.EventSystems.ISubmitHandler>(new List<UnityEngine.EventSystems.ISubmitHandler>());
        ins.GetComponents<UnityEngine.EventSystems.ICancelHandler>(new List<UnityEngine.EventSystems.ICancelHandler>());
        // Graphic implements ICanvasElement, MaskableGraphic implements IClippable, IMaskable and
        // IMaterialModifier, and BaseMeshEffect implements IMeshModifier. A single UI component
        // can therefore appear in several of these interface lists at once.
        ins.GetComponents<UnityEngine.UI.ICanvasElement>(new List<UnityEngine.UI.ICanvasElement>());
        ins.GetComponents<UnityEngine.ISerializationCallbackReceiver>(new List<UnityEngine.ISerializationCallbackReceiver>());
        ins.GetComponents<UnityEngine.UI.ILayoutElement>(new List<UnityEngine.UI.ILayoutElement>());
        ins.GetComponents<UnityEngine.UI.IClippable>(new List<UnityEngine.UI.IClippable>());
        ins.GetComponents<UnityEngine.UI.IMaskable>(new List<UnityEngine.UI.IMaskable>());
        ins.GetComponents<UnityEngine.UI.IMaterialModifier>(new List<UnityEngine.UI.IMaterialModifier>());
        ins.GetComponents<UnityEngine.UI.IClipper>(new List<UnityEngine.UI.IClipper>());
        // ILayoutGroup and ILayoutSelfController both extend ILayoutController. A LayoutGroup is
        // thus found by the ILayoutGroup and ILayoutController calls and, through ILayoutElement,
        // by the call above as well.
        ins.GetComponents<UnityEngine.UI.ILayoutGroup>(new List<UnityEngine.UI.ILayoutGroup>());
        ins.GetComponents<UnityEngine.UI.ILayoutController>(new List<UnityEngine.UI.ILayoutController>());
        ins.GetComponents<UnityEngine.UI.ILayoutSelfController>(new List<UnityEngine.UI.ILayoutSelfController>());
        ins.GetComponents<UnityEngine.UI.ILayoutIgnorer>(new List<UnityEngine.UI.ILayoutIgnorer>());
        ins.GetComponents<UnityEngine.UI.IMeshModifier>(new List<UnityEngine.UI.IMeshModifier>());
        ins.GetComponents<I2.Loc.ILocalizationParamsManager>(new List<I2.Loc.ILocalizationParamsManager>());
        ins.GetComponents<_PlanetEffect>(new List<_PlanetEffect>());
        // As with the other interface lists, any component on the object that implements this
        // ILRuntime interface is collected here, whatever its concrete class.
        ins.GetComponents<ILRuntime.Runtime.Enviorment.CrossBindingAdaptorType>(new List<ILRuntime.Runtime.Enviorment.CrossBindingAdaptorType>());
    }
}
