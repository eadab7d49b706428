/*
 * Starts asynchronous asset loads on a given AssetBundle, one call per listed type, always passing
 * string.Empty as the asset name and discarding each returned request. The single method walks two
 * regions in order: first types from UnityEngine and its sub-namespaces, then types declared by
 * the program or by the libraries it uses. No state is shared or kept, and nothing is returned, so
 * the method's only effects are whatever each LoadAssetAsync call does on the bundle. The calls
 * run one after another on the caller's thread, and each returns without waiting for its load to
 * finish.
 */
using UnityEngine;

internal partial class CLR_StaticRef
{
    /// <summary>
    /// Every call uses the generic overload, whose type argument must derive from
    /// UnityEngine.Object, so the compiler rejects any other type. If any listed type is missing
    /// from the assemblies being built against, the whole file fails to compile, not just that
    /// line. A null bundle throws NullReferenceException at the first call, before any request is
    /// issued. Callers get no handle back, so they cannot await, cancel or inspect any of these
    /// loads.
    /// </summary>
    public static void Method_AssetBundle_LoadAssetAsync(UnityEngine.AssetBundle ins, string arg_0)
    {
        #region all load asset
        // First of 190 calls in this region, each closing LoadAssetAsync over one type. The list
        // mixes asset types such as AssetBundleManifest with component types such as Camera, and
        // both kinds satisfy the UnityEngine.Object constraint.
        ins.LoadAssetAsync<UnityEngine.AssetBundle>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.AssetBundleManifest>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.ScriptableObject>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.Behaviour>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.BillboardAsset>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.BillboardRenderer>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.Camera>(string.Empty);
        // Component and Behaviour are listed beside their subclasses. LoadAssetAsync<Component>
        // and LoadAssetAsync<Camera> are different constructed methods, so listing a base class
        // does not stand in for its subclasses.
        ins.LoadAssetAsync<UnityEngine.Component>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.ComputeShader>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.FlareLayer>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.GameObject>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.OcclusionArea>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.OcclusionPortal>(string.Empty);
        // RenderSettings and QualitySettings are accepted here only because they derive from
        // UnityEngine.Object. That inheritance is the only property of a type argument the generic
        // call checks.
        ins.LoadAssetAsync<UnityEngine.RenderSettings>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.QualitySettings>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.MeshFilter>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.SkinnedMeshRenderer>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.Flare>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.LensFlare>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.Renderer>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.Projector>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.Skybox>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.TrailRenderer>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.LineRenderer>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.LightProbes>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.LightmapSettings>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.MeshRenderer>(string.Empty);
        // GUIElement, GUITexture and GUILayer must exist in the engine assembly in use. The same
        // holds for NetworkView, GUIText, ProceduralMaterial and NetworkMatch further down. If any
        // of them is absent, the file stops compiling, and removing that single line is enough to
        // restore the build.
        ins.LoadAssetAsync<UnityEngine.GUIElement>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.GUITexture>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.GUILayer>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.Light>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.LightProbeGroup>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.LightProbeProxyVolume>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.LODGroup>(string.Empty);
        // Mesh and MonoBehaviour sit between component types. The list does not group types by
        // kind in every stretch, so position carries no meaning, and a new type can go anywhere in
        // the region.
        ins.LoadAssetAsync<UnityEngine.Mesh>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.MonoBehaviour>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.NetworkView>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.ReflectionProbe>(string.Empty);
        // Every type in this region is written with its full namespace. The using directive at the
        // top therefore matters only to the unqualified names in the second region.
        ins.LoadAssetAsync<UnityEngine.Rendering.GraphicsSettings>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.Shader>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.Material>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.ShaderVariantCollection>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.Sprite>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.SpriteRenderer>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.ProceduralMaterial>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.ProceduralTexture>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.TextAsset>(string.Empty);
        // The texture family runs from the Texture base class through Texture2D, Cubemap, the
        // array and 3D variants, SparseTexture and RenderTexture. Each needs its own line, because
        // one instantiation does not cover another.
        ins.LoadAssetAsync<UnityEngine.Texture>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.Texture2D>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.Cubemap>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.Texture3D>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.Texture2DArray>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.CubemapArray>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.SparseTexture>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.RenderTexture>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.WindZone>(string.Empty);
        // RectTransform follows Transform as a separate type argument, even though it derives from
        // it.
        ins.LoadAssetAsync<UnityEngine.Transform>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.RectTransform>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.Rendering.SortingGroup>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.ParticleSystem>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.ParticleSystemRenderer>(string.Empty);
        // 3D physics types start here: bodies, the joint family, colliders, PhysicMaterial and
        // CharacterController. The Joint and Collider base classes are again listed next to their
        // subclasses.
        ins.LoadAssetAsync<UnityEngine.Rigidbody>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.Joint>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.HingeJoint>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.SpringJoint>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.FixedJoint>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.CharacterJoint>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.ConfigurableJoint>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.ConstantForce>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.Collider>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.BoxCollider>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.SphereCollider>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.MeshCollider>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.CapsuleCollider>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.PhysicMaterial>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.CharacterController>(string.Empty);
        // 2D physics types follow. Joint2D, Collider2D, Effector2D and PhysicsUpdateBehaviour2D
        // appear as separate type arguments alongside the subclasses listed around them.
        ins.LoadAssetAsync<UnityEngine.CircleCollider2D>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.BoxCollider2D>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.Joint2D>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.AreaEffector2D>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.PlatformEffector2D>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.Rigidbody2D>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.Collider2D>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.EdgeCollider2D>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.CapsuleCollider2D>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.CompositeCollider2D>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.PolygonCollider2D>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.AnchoredJoint2D>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.SpringJoint2D>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.DistanceJoint2D>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.FrictionJoint2D>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.HingeJoint2D>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.RelativeJoint2D>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.SliderJoint2D>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.TargetJoint2D>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.FixedJoint2D>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.WheelJoint2D>(string.Empty);
        // PhysicsMaterial2D is a non-component asset type placed among the 2D components. The
        // constraint treats it no differently.
        ins.LoadAssetAsync<UnityEngine.PhysicsMaterial2D>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.PhysicsUpdateBehaviour2D>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.ConstantForce2D>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.Effector2D>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.BuoyancyEffector2D>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.PointEffector2D>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.SurfaceEffector2D>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.WheelCollider>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.Cloth>(string.Empty);
        // Navigation types come from the UnityEngine.AI namespace and are written fully qualified,
        // like the Rendering, Audio, Video and EventSystems types below.
        ins.LoadAssetAsync<UnityEngine.AI.NavMeshData>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.AI.NavMeshAgent>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.AI.NavMeshObstacle>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.AI.OffMeshLink>(string.Empty);
        // Audio sources, filters, listener, reverb zone and AudioClip follow. AudioBehaviour is
        // listed separately from the subclasses around it.
        ins.LoadAssetAsync<UnityEngine.AudioSource>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.AudioLowPassFilter>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.AudioHighPassFilter>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.AudioReverbFilter>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.AudioClip>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.AudioBehaviour>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.AudioListener>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.AudioReverbZone>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.AudioDistortionFilter>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.AudioEchoFilter>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.AudioChorusFilter>(string.Empty);
        // The three mixer types come from UnityEngine.Audio. Their short names would not resolve
        // through the single using directive, so the qualifier is required here.
        ins.LoadAssetAsync<UnityEngine.Audio.AudioMixer>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.Audio.AudioMixerSnapshot>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.Audio.AudioMixerGroup>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.WebCamTexture>(string.Empty);
        // Animation types follow, including controller and avatar assets. Motion is listed as its
        // own type argument apart from AnimationClip.
        ins.LoadAssetAsync<UnityEngine.Animator>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.StateMachineBehaviour>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.AnimatorOverrideController>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.AnimationClip>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.Animation>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.RuntimeAnimatorController>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.Avatar>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.AvatarMask>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.Motion>(string.Empty);
        // Terrain data and components, legacy text types, Font and the Canvas family follow.
        // TerrainCollider is listed here rather than with the other colliders.
        ins.LoadAssetAsync<UnityEngine.TerrainData>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.Terrain>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.Tree>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.GUIText>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.TextMesh>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.Font>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.Canvas>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.CanvasGroup>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.CanvasRenderer>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.TerrainCollider>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.GUISkin>(string.Empty);
        // These four calls reach into Networking.Match, Video, Networking.PlayerConnection and
        // Experimental.Rendering. Each namespace must be present in the build for the file to
        // compile.
        ins.LoadAssetAsync<UnityEngine.Networking.Match.NetworkMatch>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.Video.VideoPlayer>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.Video.VideoClip>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.Networking.PlayerConnection.PlayerConnection>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.Experimental.Rendering.RenderPipelineAsset>(string.Empty);
        // EventSystems types start here, covering the event system, input modules and raycasters.
        // Base classes such as UIBehaviour, BaseInputModule and BaseRaycaster are listed beside
        // their subclasses.
        ins.LoadAssetAsync<UnityEngine.EventSystems.EventSystem>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.EventSystems.EventTrigger>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.EventSystems.UIBehaviour>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.EventSystems.BaseInput>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.EventSystems.BaseInputModule>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.EventSystems.PointerInputModule>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.EventSystems.StandaloneInputModule>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.EventSystems.BaseRaycaster>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.EventSystems.Physics2DRaycaster>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.EventSystems.PhysicsRaycaster>(string.Empty);
        // UnityEngine.UI widget types follow. Graphic, MaskableGraphic and Selectable are base
        // classes of other widgets in this run, yet each still gets its own call.
        ins.LoadAssetAsync<UnityEngine.UI.Button>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.UI.Dropdown>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.UI.Graphic>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.UI.GraphicRaycaster>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.UI.Image>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.UI.InputField>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.UI.Mask>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.UI.MaskableGraphic>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.UI.RawImage>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.UI.RectMask2D>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.UI.Scrollbar>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.UI.ScrollRect>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.UI.Selectable>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.UI.Slider>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.UI.Text>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.UI.Toggle>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.UI.ToggleGroup>(string.Empty);
        // Layout types follow. HorizontalOrVerticalLayoutGroup and LayoutGroup are base classes of
        // the grid, horizontal and vertical groups listed next to them.
        ins.LoadAssetAsync<UnityEngine.UI.AspectRatioFitter>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.UI.CanvasScaler>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.UI.ContentSizeFitter>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.UI.GridLayoutGroup>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.UI.HorizontalLayoutGroup>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.UI.HorizontalOrVerticalLayoutGroup>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.UI.LayoutElement>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.UI.LayoutGroup>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.UI.VerticalLayoutGroup>(string.Empty);
        // The mesh-effect types end the first region. Counting inclusively, this stretch holds 190
        // calls, one per line.
        ins.LoadAssetAsync<UnityEngine.UI.BaseMeshEffect>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.UI.Outline>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.UI.PositionAsUV1>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.UI.Shadow>(string.Empty);
        #endregion
        #region Cls
        // Second region: 119 calls, mostly over unqualified type names. Each name must resolve
        // through the global namespace, the UnityEngine using directive, or the enclosing partial
        // class, and still satisfy the UnityEngine.Object constraint.
        ins.LoadAssetAsync<BuglyInit>(string.Empty);
        ins.LoadAssetAsync<EZCameraShake.CameraShaker>(string.Empty);
        // Two types share the simple name CoroutineManager. Their different namespace qualifiers
        // make these two distinct type arguments, so neither line repeats the other.
        ins.LoadAssetAsync<I2.CoroutineManager>(string.Empty);
        ins.LoadAssetAsync<I2.Loc.CoroutineManager>(string.Empty);
        ins.LoadAssetAsync<I2.Loc.LanguageSource>(string.Empty);
        ins.LoadAssetAsync<I2.Loc.Localize>(string.Empty);
        ins.LoadAssetAsync<I2.Loc.LocalizeDropdown>(string.Empty);
        ins.LoadAssetAsync<I2.Loc.AutoChangeCultureInfo>(string.Empty);
        ins.LoadAssetAsync<I2.Loc.LocalizationParamsManager>(string.Empty);
        ins.LoadAssetAsync<I2.Loc.RegisterGlobalParameters>(string.Empty);
        ins.LoadAssetAsync<I2.Loc.ResourceManager>(string.Empty);
        ins.LoadAssetAsync<I2.Loc.SetLanguage>(string.Empty);
        // Types of the program itself start here. They are given only by name, so renaming or
        // deleting any of them breaks this file at compile time.
        ins.LoadAssetAsync<WeaponController>(string.Empty);
        ins.LoadAssetAsync<_BattleEffectSystem>(string.Empty);
        ins.LoadAssetAsync<_BattlePreload>(string.Empty);
        ins.LoadAssetAsync<__Game__>(string.Empty);
        ins.LoadAssetAsync<_ChangePlayerImg>(string.Empty);
        ins.LoadAssetAsync<_LoginBg>(string.Empty);
        ins.LoadAssetAsync<_LoginLogo>(string.Empty);
        ins.LoadAssetAsync<_OpDirector>(string.Empty);
        ins.LoadAssetAsync<_StartAnimation>(string.Empty);
        ins.LoadAssetAsync<TouchDrag>(string.Empty);
        ins.LoadAssetAsync<_CityTouchMove>(string.Empty);
        ins.LoadAssetAsync<_ModelClickable>(string.Empty);
        ins.LoadAssetAsync<_SubTitle>(string.Empty);
        ins.LoadAssetAsync<CameraToSpaceScroll>(string.Empty);
        ins.LoadAssetAsync<_LightPotRunner>(string.Empty);
        ins.LoadAssetAsync<_PirateAnim>(string.Empty);
        // _TextCountNum and _TextCountNumber are separate type arguments despite the similar
        // names. Each has its own call, as does _TextCountTime.
        ins.LoadAssetAsync<_TextCountNum>(string.Empty);
        ins.LoadAssetAsync<_TextCountNumber>(string.Empty);
        ins.LoadAssetAsync<_TextCountTime>(string.Empty);
        ins.LoadAssetAsync<SetGridVisible>(string.Empty);
        ins.LoadAssetAsync<ImageShine>(string.Empty);
        ins.LoadAssetAsync<_SBG_broadcast>(string.Empty);
        ins.LoadAssetAsync<_SBG_fleetShip>(string.Empty);
        ins.LoadAssetAsync<_SBG_joinPanel>(string.Empty);
        ins.LoadAssetAsync<_SBG_planetPanel>(string.Empty);
        ins.LoadAssetAsync<_SpaceBattleGuide>(string.Empty);
        ins.LoadAssetAsync<_AreaBoard>(string.Empty);
        ins.LoadAssetAsync<_BaseWarpEffectControl>(string.Empty);
        ins.LoadAssetAsync<_FleetLine>(string.Empty);
        ins.LoadAssetAsync<_GalaxyRotate>(string.Empty);
        ins.LoadAssetAsync<_Galaxy_NameTag>(string.Empty);
        ins.LoadAssetAsync<_SpaceScroll>(string.Empty);
        ins.LoadAssetAsync<_WorldMeteor>(string.Empty);
        // HelloWorld through ValueTypeBindingDemo are listed together. They follow the same rule
        // as every other line: each must be a UnityEngine.Object subclass for the call to compile.
        ins.LoadAssetAsync<HelloWorld>(string.Empty);
        ins.LoadAssetAsync<Invocation>(string.Empty);
        ins.LoadAssetAsync<DelegateDemo>(string.Empty);
        ins.LoadAssetAsync<Inheritance>(string.Empty);
        ins.LoadAssetAsync<CLRRedirectionDemo>(string.Empty);
        ins.LoadAssetAsync<CoroutineDemo>(string.Empty);
        // MonoBehaviourAdapter.Adaptor is written with its qualifier, so it binds to that
        // qualified type rather than to any other type named Adaptor.
        ins.LoadAssetAsync<MonoBehaviourAdapter.Adaptor>(string.Empty);
        ins.LoadAssetAsync<MonoBehaviourDemo>(string.Empty);
        ins.LoadAssetAsync<ReflectionDemo>(string.Empty);
        ins.LoadAssetAsync<LitJsonDemo>(string.Empty);
        ins.LoadAssetAsync<ValueTypeBindingDemo>(string.Empty);
        ins.LoadAssetAsync<AlwaysLookAtNextPosition>(string.Empty);
        ins.LoadAssetAsync<CameraShakerController>(string.Empty);
        ins.LoadAssetAsync<Delay>(string.Empty);
        ins.LoadAssetAsync<DelayDestroy>(string.Empty);
        ins.LoadAssetAsync<EffectOrderUtil>(string.Empty);
        ins.LoadAssetAsync<EffectTextGradient>(string.Empty);
        ins.LoadAssetAsync<BlurBg>(string.Empty);
        ins.LoadAssetAsync<BlurEffect>(string.Empty);
        ins.LoadAssetAsync<ModelAlpha>(string.Empty);
        ins.LoadAssetAsync<MovingTracker>(string.Empty);
        ins.LoadAssetAsync<Orbit2D>(string.Empty);
        // Names such as PrefabLightmapData and ShipDie are only type arguments here. This method
        // reads nothing from them, and whatever they contain has no bearing on the call beyond the
        // constraint.
        ins.LoadAssetAsync<PrefabLightmapData>(string.Empty);
        ins.LoadAssetAsync<ShipDie>(string.Empty);
        ins.LoadAssetAsync<StarFlickering_world>(string.Empty);
        ins.LoadAssetAsync<TouchRotateModel>(string.Empty);
        ins.LoadAssetAsync<TrailDelayActive>(string.Empty);
        ins.LoadAssetAsync<UIDepth>(string.Empty);
        ins.LoadAssetAsync<_AnimationRandomDelay>(string.Empty);
        ins.LoadAssetAsync<_AnimatorContinueOnEnable>(string.Empty);
        ins.LoadAssetAsync<_BillBoard>(string.Empty);
        ins.LoadAssetAsync<_BillBoard_UpdatePerFrame>(string.Empty);
        ins.LoadAssetAsync<_CameraMove>(string.Empty);
        ins.LoadAssetAsync<_CameraMove_Galaxy>(string.Empty);
        ins.LoadAssetAsync<_CoroutineSystem>(string.Empty);
        ins.LoadAssetAsync<_ItemVisibleSetting>(string.Empty);
        ins.LoadAssetAsync<_WorldTouchPanel>(string.Empty);
        // AudioManager, TimeManager, UpdateManager and _Scheduler are type arguments like the
        // rest. No instance of them is created or touched by this method.
        ins.LoadAssetAsync<AudioManager>(string.Empty);
        ins.LoadAssetAsync<SoundTrigger>(string.Empty);
        ins.LoadAssetAsync<TimeManager>(string.Empty);
        ins.LoadAssetAsync<UpdateManager>(string.Empty);
        ins.LoadAssetAsync<_Scheduler>(string.Empty);
        ins.LoadAssetAsync<FeatureSwitch>(string.Empty);
        ins.LoadAssetAsync<_LoadingProfiler>(string.Empty);
        ins.LoadAssetAsync<_SwitchServerList>(string.Empty);
        ins.LoadAssetAsync<QuickLocalize>(string.Empty);
        ins.LoadAssetAsync<_JDHttp>(string.Empty);
        ins.LoadAssetAsync<_JDSocketManager>(string.Empty);
        ins.LoadAssetAsync<_NetworkLoading>(string.Empty);
        ins.LoadAssetAsync<_TouchBlockLayer>(string.Empty);
        ins.LoadAssetAsync<ReassignShader>(string.Empty);
        ins.LoadAssetAsync<_AssetsManager>(string.Empty);
        ins.LoadAssetAsync<LocalAccount>(string.Empty);
        ins.LoadAssetAsync<SDKCallback>(string.Empty);
        ins.LoadAssetAsync<CameraAdapt>(string.Empty);
        ins.LoadAssetAsync<ContinuousSlider>(string.Empty);
        // EmptyButton is written under the UnityEngine.UI qualifier but sits in this region. The
        // call compiles only if a type with that full name exists and derives from
        // UnityEngine.Object.
        ins.LoadAssetAsync<UnityEngine.UI.EmptyButton>(string.Empty);
        ins.LoadAssetAsync<InputFieldLimit>(string.Empty);
        ins.LoadAssetAsync<JDCanvasScaler>(string.Empty);
        ins.LoadAssetAsync<ObjectGroup>(string.Empty);
        ins.LoadAssetAsync<Text4Coord>(string.Empty);
        ins.LoadAssetAsync<TextUnderLine>(string.Empty);
        ins.LoadAssetAsync<UIPolygon>(string.Empty);
        ins.LoadAssetAsync<VerticalAdaptElement>(string.Empty);
        ins.LoadAssetAsync<CameraRotateRound>(string.Empty);
        // Four alert types are listed one after another. Each name needs its own line, since the
        // generic call takes exactly one type argument.
        ins.LoadAssetAsync<_AlertError>(string.Empty);
        ins.LoadAssetAsync<_AlertLoading>(string.Empty);
        ins.LoadAssetAsync<_AlertOk>(string.Empty);
        ins.LoadAssetAsync<_AlertYesNo>(string.Empty);
        ins.LoadAssetAsync<_FpsCounter>(string.Empty);
        ins.LoadAssetAsync<_Hint>(string.Empty);
        ins.LoadAssetAsync<_HintOld>(string.Empty);
        ins.LoadAssetAsync<Downloader>(string.Empty);
        // Last call of the second region. The method then returns at once, leaving all 309
        // returned requests unreferenced and not waiting for any of them.
        ins.LoadAssetAsync<TestTemplate>(string.Empty);
        #endregion
    }
}
