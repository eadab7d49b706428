/*
 * Calls AssetBundle.LoadAllAssetsAsync<T>() on one bundle once for each type argument in a long
 * fixed list. The list covers engine assets and components, physics, audio, animation, UI and
 * event-system types, and then the program's own types. Each statement names a different closed
 * instantiation of the same generic method, so the compiled assembly holds a reference to every
 * one of them. When the method runs, each call starts its own asynchronous load request and the
 * returned AssetBundleRequest is dropped at once, so nothing here waits on, polls or reads a
 * result. No statement uses another's output, and the method keeps no state beyond its parameter.
 */
using ILRuntime.CLR.Method;
using ILRuntime.Runtime.Enviorment;
using ILRuntime.Runtime.Intepreter;
using ILRuntime.Runtime.Stack;

internal partial class CLR_StaticRef
{
    /// <summary>
    /// Takes the bundle that every request is issued against and does not store it. A null ins
    /// throws NullReferenceException on the first call, before any request starts. The generic
    /// method constrains T to derive from UnityEngine.Object. A new entry that breaks that rule
    /// stops the file from compiling instead of failing at run time.
    /// </summary>
    public static void Method_AssetBundle_LoadAllAssetsAsync(UnityEngine.AssetBundle ins)
    {
        // The AssetBundleRequest this returns is discarded, so this type's completion, progress
        // and loaded array are never observed. The same holds for every statement down to the end
        // of the method.
        ins.LoadAllAssetsAsync<UnityEngine.AssetBundle>();
        // Each line is a separate request on the same bundle. The method has 308 calls, from this
        // block through the last line, so one call of it starts 308 load requests in sequence.
        ins.LoadAllAssetsAsync<UnityEngine.AssetBundleManifest>();
        // Base types such as ScriptableObject, Behaviour and Component sit next to their
        // subclasses. Each is still its own instantiation with its own request, so a base type
        // listed here does not stand in for the derived types listed separately.
        ins.LoadAllAssetsAsync<UnityEngine.ScriptableObject>();
        ins.LoadAllAssetsAsync<UnityEngine.Behaviour>();
        ins.LoadAllAssetsAsync<UnityEngine.BillboardAsset>();
        ins.LoadAllAssetsAsync<UnityEngine.BillboardRenderer>();
        ins.LoadAllAssetsAsync<UnityEngine.Camera>();
        // Component and the many component types after it are accepted because the constraint only
        // asks for UnityEngine.Object ancestry. The same rule admits Renderer, Camera and Light.
        ins.LoadAllAssetsAsync<UnityEngine.Component>();
        ins.LoadAllAssetsAsync<UnityEngine.ComputeShader>();
        ins.LoadAllAssetsAsync<UnityEngine.FlareLayer>();
        ins.LoadAllAssetsAsync<UnityEngine.GameObject>();
        ins.LoadAllAssetsAsync<UnityEngine.OcclusionArea>();
        ins.LoadAllAssetsAsync<UnityEngine.OcclusionPortal>();
        // Settings types such as RenderSettings and QualitySettings pass the same constraint check
        // as ordinary asset types. Any type the compiler accepts here gets a request like the
        // rest.
        ins.LoadAllAssetsAsync<UnityEngine.RenderSettings>();
        ins.LoadAllAssetsAsync<UnityEngine.QualitySettings>();
        ins.LoadAllAssetsAsync<UnityEngine.MeshFilter>();
        ins.LoadAllAssetsAsync<UnityEngine.SkinnedMeshRenderer>();
        ins.LoadAllAssetsAsync<UnityEngine.Flare>();
        ins.LoadAllAssetsAsync<UnityEngine.LensFlare>();
        ins.LoadAllAssetsAsync<UnityEngine.Renderer>();
        ins.LoadAllAssetsAsync<UnityEngine.Projector>();
        ins.LoadAllAssetsAsync<UnityEngine.Skybox>();
        ins.LoadAllAssetsAsync<UnityEngine.TrailRenderer>();
        ins.LoadAllAssetsAsync<UnityEngine.LineRenderer>();
        ins.LoadAllAssetsAsync<UnityEngine.LightProbes>();
        ins.LoadAllAssetsAsync<UnityEngine.LightmapSettings>();
        ins.LoadAllAssetsAsync<UnityEngine.MeshRenderer>();
        ins.LoadAllAssetsAsync<UnityEngine.GUIElement>();
        ins.LoadAllAssetsAsync<UnityEngine.GUITexture>();
        ins.LoadAllAssetsAsync<UnityEngine.GUILayer>();
        ins.LoadAllAssetsAsync<UnityEngine.Light>();
        ins.LoadAllAssetsAsync<UnityEngine.LightProbeGroup>();
        ins.LoadAllAssetsAsync<UnityEngine.LightProbeProxyVolume>();
        ins.LoadAllAssetsAsync<UnityEngine.LODGroup>();
        // Every engine type in this file is written fully qualified, as UnityEngine.Mesh rather
        // than Mesh, because the file's using directives import no UnityEngine namespace. A new
        // engine entry must follow the same form or add a matching using.
        ins.LoadAllAssetsAsync<UnityEngine.Mesh>();
        ins.LoadAllAssetsAsync<UnityEngine.MonoBehaviour>();
        ins.LoadAllAssetsAsync<UnityEngine.NetworkView>();
        ins.LoadAllAssetsAsync<UnityEngine.ReflectionProbe>();
        // Types from engine sub-namespaces, here UnityEngine.Rendering, carry their full path for
        // the same reason. The AI, Audio, Video, Networking, EventSystems and UI entries further
        // down are written the same way.
        ins.LoadAllAssetsAsync<UnityEngine.Rendering.GraphicsSettings>();
        ins.LoadAllAssetsAsync<UnityEngine.Shader>();
        ins.LoadAllAssetsAsync<UnityEngine.Material>();
        ins.LoadAllAssetsAsync<UnityEngine.ShaderVariantCollection>();
        ins.LoadAllAssetsAsync<UnityEngine.Sprite>();
        ins.LoadAllAssetsAsync<UnityEngine.SpriteRenderer>();
        ins.LoadAllAssetsAsync<UnityEngine.ProceduralMaterial>();
        ins.LoadAllAssetsAsync<UnityEngine.ProceduralTexture>();
        ins.LoadAllAssetsAsync<UnityEngine.TextAsset>();
        // Texture and each of its derived texture types on the following lines are distinct type
        // arguments, so each gets its own instantiation and its own discarded request.
        ins.LoadAllAssetsAsync<UnityEngine.Texture>();
        ins.LoadAllAssetsAsync<UnityEngine.Texture2D>();
        ins.LoadAllAssetsAsync<UnityEngine.Cubemap>();
        ins.LoadAllAssetsAsync<UnityEngine.Texture3D>();
        ins.LoadAllAssetsAsync<UnityEngine.Texture2DArray>();
        ins.LoadAllAssetsAsync<UnityEngine.CubemapArray>();
        ins.LoadAllAssetsAsync<UnityEngine.SparseTexture>();
        ins.LoadAllAssetsAsync<UnityEngine.RenderTexture>();
        ins.LoadAllAssetsAsync<UnityEngine.WindZone>();
        ins.LoadAllAssetsAsync<UnityEngine.Transform>();
        ins.LoadAllAssetsAsync<UnityEngine.RectTransform>();
        ins.LoadAllAssetsAsync<UnityEngine.Rendering.SortingGroup>();
        // From here the list moves through particle, 3D physics and joint types. No statement
        // reads another's result, so there is no data dependency between entries inside this
        // method.
        ins.LoadAllAssetsAsync<UnityEngine.ParticleSystem>();
        ins.LoadAllAssetsAsync<UnityEngine.ParticleSystemRenderer>();
        ins.LoadAllAssetsAsync<UnityEngine.Rigidbody>();
        ins.LoadAllAssetsAsync<UnityEngine.Joint>();
        ins.LoadAllAssetsAsync<UnityEngine.HingeJoint>();
        ins.LoadAllAssetsAsync<UnityEngine.SpringJoint>();
        ins.LoadAllAssetsAsync<UnityEngine.FixedJoint>();
        ins.LoadAllAssetsAsync<UnityEngine.CharacterJoint>();
        ins.LoadAllAssetsAsync<UnityEngine.ConfigurableJoint>();
        ins.LoadAllAssetsAsync<UnityEngine.ConstantForce>();
        ins.LoadAllAssetsAsync<UnityEngine.Collider>();
        ins.LoadAllAssetsAsync<UnityEngine.BoxCollider>();
        ins.LoadAllAssetsAsync<UnityEngine.SphereCollider>();
        ins.LoadAllAssetsAsync<UnityEngine.MeshCollider>();
        ins.LoadAllAssetsAsync<UnityEngine.CapsuleCollider>();
        ins.LoadAllAssetsAsync<UnityEngine.PhysicMaterial>();
        ins.LoadAllAssetsAsync<UnityEngine.CharacterController>();
        // The 2D physics block follows, with colliders, joints, effectors and materials. Each line
        // is still one independent call on the same ins.
        ins.LoadAllAssetsAsync<UnityEngine.CircleCollider2D>();
        ins.LoadAllAssetsAsync<UnityEngine.BoxCollider2D>();
        ins.LoadAllAssetsAsync<UnityEngine.Joint2D>();
        ins.LoadAllAssetsAsync<UnityEngine.AreaEffector2D>();
        ins.LoadAllAssetsAsync<UnityEngine.PlatformEffector2D>();
        ins.LoadAllAssetsAsync<UnityEngine.Rigidbody2D>();
        ins.LoadAllAssetsAsync<UnityEngine.Collider2D>();
        ins.LoadAllAssetsAsync<UnityEngine.EdgeCollider2D>();
        ins.LoadAllAssetsAsync<UnityEngine.CapsuleCollider2D>();
        ins.LoadAllAssetsAsync<UnityEngine.CompositeCollider2D>();
        ins.LoadAllAssetsAsync<UnityEngine.PolygonCollider2D>();
        ins.LoadAllAssetsAsync<UnityEngine.AnchoredJoint2D>();
        ins.LoadAllAssetsAsync<UnityEngine.SpringJoint2D>();
        ins.LoadAllAssetsAsync<UnityEngine.DistanceJoint2D>();
        ins.LoadAllAssetsAsync<UnityEngine.FrictionJoint2D>();
        ins.LoadAllAssetsAsync<UnityEngine.HingeJoint2D>();
        ins.LoadAllAssetsAsync<UnityEngine.RelativeJoint2D>();
        ins.LoadAllAssetsAsync<UnityEngine.SliderJoint2D>();
        ins.LoadAllAssetsAsync<UnityEngine.TargetJoint2D>();
        ins.LoadAllAssetsAsync<UnityEngine.FixedJoint2D>();
        ins.LoadAllAssetsAsync<UnityEngine.WheelJoint2D>();
        ins.LoadAllAssetsAsync<UnityEngine.PhysicsMaterial2D>();
        ins.LoadAllAssetsAsync<UnityEngine.PhysicsUpdateBehaviour2D>();
        ins.LoadAllAssetsAsync<UnityEngine.ConstantForce2D>();
        ins.LoadAllAssetsAsync<UnityEngine.Effector2D>();
        ins.LoadAllAssetsAsync<UnityEngine.BuoyancyEffector2D>();
        ins.LoadAllAssetsAsync<UnityEngine.PointEffector2D>();
        ins.LoadAllAssetsAsync<UnityEngine.SurfaceEffector2D>();
        ins.LoadAllAssetsAsync<UnityEngine.WheelCollider>();
        ins.LoadAllAssetsAsync<UnityEngine.Cloth>();
        // Navigation types come from the UnityEngine.AI namespace. They are fully qualified, like
        // every other engine sub-namespace entry.
        ins.LoadAllAssetsAsync<UnityEngine.AI.NavMeshData>();
        ins.LoadAllAssetsAsync<UnityEngine.AI.NavMeshAgent>();
        ins.LoadAllAssetsAsync<UnityEngine.AI.NavMeshObstacle>();
        ins.LoadAllAssetsAsync<UnityEngine.AI.OffMeshLink>();
        // Audio sources, filters and clips come first, then the mixer types from UnityEngine.Audio
        // on the following lines.
        ins.LoadAllAssetsAsync<UnityEngine.AudioSource>();
        ins.LoadAllAssetsAsync<UnityEngine.AudioLowPassFilter>();
        ins.LoadAllAssetsAsync<UnityEngine.AudioHighPassFilter>();
        ins.LoadAllAssetsAsync<UnityEngine.AudioReverbFilter>();
        ins.LoadAllAssetsAsync<UnityEngine.AudioClip>();
        ins.LoadAllAssetsAsync<UnityEngine.AudioBehaviour>();
        ins.LoadAllAssetsAsync<UnityEngine.AudioListener>();
        ins.LoadAllAssetsAsync<UnityEngine.AudioReverbZone>();
        ins.LoadAllAssetsAsync<UnityEngine.AudioDistortionFilter>();
        ins.LoadAllAssetsAsync<UnityEngine.AudioEchoFilter>();
        ins.LoadAllAssetsAsync<UnityEngine.AudioChorusFilter>();
        ins.LoadAllAssetsAsync<UnityEngine.Audio.AudioMixer>();
        ins.LoadAllAssetsAsync<UnityEngine.Audio.AudioMixerSnapshot>();
        ins.LoadAllAssetsAsync<UnityEngine.Audio.AudioMixerGroup>();
        ins.LoadAllAssetsAsync<UnityEngine.WebCamTexture>();
        // Animation types follow, including controller, clip, avatar and motion types. Then come
        // terrain, text and canvas entries.
        ins.LoadAllAssetsAsync<UnityEngine.Animator>();
        ins.LoadAllAssetsAsync<UnityEngine.StateMachineBehaviour>();
        ins.LoadAllAssetsAsync<UnityEngine.AnimatorOverrideController>();
        ins.LoadAllAssetsAsync<UnityEngine.AnimationClip>();
        ins.LoadAllAssetsAsync<UnityEngine.Animation>();
        ins.LoadAllAssetsAsync<UnityEngine.RuntimeAnimatorController>();
        ins.LoadAllAssetsAsync<UnityEngine.Avatar>();
        ins.LoadAllAssetsAsync<UnityEngine.AvatarMask>();
        ins.LoadAllAssetsAsync<UnityEngine.Motion>();
        ins.LoadAllAssetsAsync<UnityEngine.TerrainData>();
        ins.LoadAllAssetsAsync<UnityEngine.Terrain>();
        ins.LoadAllAssetsAsync<UnityEngine.Tree>();
        ins.LoadAllAssetsAsync<UnityEngine.GUIText>();
        ins.LoadAllAssetsAsync<UnityEngine.TextMesh>();
        ins.LoadAllAssetsAsync<UnityEngine.Font>();
        ins.LoadAllAssetsAsync<UnityEngine.Canvas>();
        ins.LoadAllAssetsAsync<UnityEngine.CanvasGroup>();
        ins.LoadAllAssetsAsync<UnityEngine.CanvasRenderer>();
        ins.LoadAllAssetsAsync<UnityEngine.TerrainCollider>();
        ins.LoadAllAssetsAsync<UnityEngine.GUISkin>();
        ins.LoadAllAssetsAsync<UnityEngine.Networking.Match.NetworkMatch>();
        ins.LoadAllAssetsAsync<UnityEngine.Video.VideoPlayer>();
        ins.LoadAllAssetsAsync<UnityEngine.Video.VideoClip>();
        ins.LoadAllAssetsAsync<UnityEngine.Networking.PlayerConnection.PlayerConnection>();
        ins.LoadAllAssetsAsync<UnityEngine.Experimental.Rendering.RenderPipelineAsset>();
        // EventSystems types, including input modules and raycasters, each appear once as a type
        // argument. Their requests start in the order written.
        ins.LoadAllAssetsAsync<UnityEngine.EventSystems.EventSystem>();
        ins.LoadAllAssetsAsync<UnityEngine.EventSystems.EventTrigger>();
        ins.LoadAllAssetsAsync<UnityEngine.EventSystems.UIBehaviour>();
        ins.LoadAllAssetsAsync<UnityEngine.EventSystems.BaseInput>();
        ins.LoadAllAssetsAsync<UnityEngine.EventSystems.BaseInputModule>();
        ins.LoadAllAssetsAsync<UnityEngine.EventSystems.PointerInputModule>();
        ins.LoadAllAssetsAsync<UnityEngine.EventSystems.StandaloneInputModule>();
        ins.LoadAllAssetsAsync<UnityEngine.EventSystems.BaseRaycaster>();
        ins.LoadAllAssetsAsync<UnityEngine.EventSystems.Physics2DRaycaster>();
        ins.LoadAllAssetsAsync<UnityEngine.EventSystems.PhysicsRaycaster>();
        // UI controls, layout groups and mesh effects from UnityEngine.UI end the engine-type part
        // of the list.
        ins.LoadAllAssetsAsync<UnityEngine.UI.Button>();
        ins.LoadAllAssetsAsync<UnityEngine.UI.Dropdown>();
        ins.LoadAllAssetsAsync<UnityEngine.UI.Graphic>();
        ins.LoadAllAssetsAsync<UnityEngine.UI.GraphicRaycaster>();
        ins.LoadAllAssetsAsync<UnityEngine.UI.Image>();
        ins.LoadAllAssetsAsync<UnityEngine.UI.InputField>();
        ins.LoadAllAssetsAsync<UnityEngine.UI.Mask>();
        ins.LoadAllAssetsAsync<UnityEngine.UI.MaskableGraphic>();
        ins.LoadAllAssetsAsync<UnityEngine.UI.RawImage>();
        ins.LoadAllAssetsAsync<UnityEngine.UI.RectMask2D>();
        ins.LoadAllAssetsAsync<UnityEngine.UI.Scrollbar>();
        ins.LoadAllAssetsAsync<UnityEngine.UI.ScrollRect>();
        ins.LoadAllAssetsAsync<UnityEngine.UI.Selectable>();
        ins.LoadAllAssetsAsync<UnityEngine.UI.Slider>();
        ins.LoadAllAssetsAsync<UnityEngine.UI.Text>();
        ins.LoadAllAssetsAsync<UnityEngine.UI.Toggle>();
        ins.LoadAllAssetsAsync<UnityEngine.UI.ToggleGroup>();
        ins.LoadAllAssetsAsync<UnityEngine.UI.AspectRatioFitter>();
        ins.LoadAllAssetsAsync<UnityEngine.UI.CanvasScaler>();
        ins.LoadAllAssetsAsync<UnityEngine.UI.ContentSizeFitter>();
        ins.LoadAllAssetsAsync<UnityEngine.UI.GridLayoutGroup>();
        ins.LoadAllAssetsAsync<UnityEngine.UI.HorizontalLayoutGroup>();
        ins.LoadAllAssetsAsync<UnityEngine.UI.HorizontalOrVerticalLayoutGroup>();
        ins.LoadAllAssetsAsync<UnityEngine.UI.LayoutElement>();
        ins.LoadAllAssetsAsync<UnityEngine.UI.LayoutGroup>();
        ins.LoadAllAssetsAsync<UnityEngine.UI.VerticalLayoutGroup>();
        ins.LoadAllAssetsAsync<UnityEngine.UI.BaseMeshEffect>();
        ins.LoadAllAssetsAsync<UnityEngine.UI.Outline>();
        ins.LoadAllAssetsAsync<UnityEngine.UI.PositionAsUV1>();
        ins.LoadAllAssetsAsync<UnityEngine.UI.Shadow>();
        // From this line on, the type arguments are declared outside the UnityEngine namespaces
        // and are written by simple name or their own namespace. The UnityEngine.Object constraint
        // still applies to each of them.
        ins.LoadAllAssetsAsync<BuglyInit>();
        ins.LoadAllAssetsAsync<EZCameraShake.CameraShaker>();
        ins.LoadAllAssetsAsync<I2.CoroutineManager>();
        // This CoroutineManager is in a different namespace from the one on the line above. The
        // two are distinct type arguments with two separate requests, not a repeated entry.
        ins.LoadAllAssetsAsync<I2.Loc.CoroutineManager>();
        ins.LoadAllAssetsAsync<I2.Loc.LanguageSource>();
        ins.LoadAllAssetsAsync<I2.Loc.Localize>();
        ins.LoadAllAssetsAsync<I2.Loc.LocalizeDropdown>();
        ins.LoadAllAssetsAsync<I2.Loc.AutoChangeCultureInfo>();
        ins.LoadAllAssetsAsync<I2.Loc.LocalizationParamsManager>();
        ins.LoadAllAssetsAsync<I2.Loc.RegisterGlobalParameters>();
        ins.LoadAllAssetsAsync<I2.Loc.ResourceManager>();
        ins.LoadAllAssetsAsync<I2.Loc.SetLanguage>();
        ins.LoadAllAssetsAsync<WeaponController>();
        ins.LoadAllAssetsAsync<_BattleEffectSystem>();
        ins.LoadAllAssetsAsync<_BattlePreload>();
        ins.LoadAllAssetsAsync<__Game__>();
        ins.LoadAllAssetsAsync<_ChangePlayerImg>();
        ins.LoadAllAssetsAsync<_LoginBg>();
        ins.LoadAllAssetsAsync<_LoginLogo>();
        ins.LoadAllAssetsAsync<_OpDirector>();
        ins.LoadAllAssetsAsync<_StartAnimation>();
        ins.LoadAllAssetsAsync<TouchDrag>();
        ins.LoadAllAssetsAsync<_CityTouchMove>();
        ins.LoadAllAssetsAsync<_ModelClickable>();
        ins.LoadAllAssetsAsync<_SubTitle>();
        ins.LoadAllAssetsAsync<CameraToSpaceScroll>();
        ins.LoadAllAssetsAsync<_LightPotRunner>();
        ins.LoadAllAssetsAsync<_PirateAnim>();
        ins.LoadAllAssetsAsync<_TextCountNum>();
        // _TextCountNum, _TextCountNumber and _TextCountTime are three different types and
        // therefore three separate instantiations, even though their names overlap.
        ins.LoadAllAssetsAsync<_TextCountNumber>();
        ins.LoadAllAssetsAsync<_TextCountTime>();
        ins.LoadAllAssetsAsync<SetGridVisible>();
        ins.LoadAllAssetsAsync<ImageShine>();
        ins.LoadAllAssetsAsync<_SBG_broadcast>();
        ins.LoadAllAssetsAsync<_SBG_fleetShip>();
        ins.LoadAllAssetsAsync<_SBG_joinPanel>();
        ins.LoadAllAssetsAsync<_SBG_planetPanel>();
        ins.LoadAllAssetsAsync<_SpaceBattleGuide>();
        ins.LoadAllAssetsAsync<_AreaBoard>();
        ins.LoadAllAssetsAsync<_BaseWarpEffectControl>();
        ins.LoadAllAssetsAsync<_FleetLine>();
        ins.LoadAllAssetsAsync<_GalaxyRotate>();
        ins.LoadAllAssetsAsync<_Galaxy_NameTag>();
        ins.LoadAllAssetsAsync<_SpaceScroll>();
        ins.LoadAllAssetsAsync<_WorldMeteor>();
        // Each of these entries is a separate call like the engine ones. Adding or removing one
        // only adds or removes that single request and its instantiation.
        ins.LoadAllAssetsAsync<HelloWorld>();
        ins.LoadAllAssetsAsync<Invocation>();
        ins.LoadAllAssetsAsync<DelegateDemo>();
        ins.LoadAllAssetsAsync<Inheritance>();
        ins.LoadAllAssetsAsync<CLRRedirectionDemo>();
        ins.LoadAllAssetsAsync<CoroutineDemo>();
        // The dotted name is used exactly as declared elsewhere. The type argument must resolve to
        // a type that derives from UnityEngine.Object for this line to compile.
        ins.LoadAllAssetsAsync<MonoBehaviourAdapter.Adaptor>();
        ins.LoadAllAssetsAsync<MonoBehaviourDemo>();
        ins.LoadAllAssetsAsync<ReflectionDemo>();
        ins.LoadAllAssetsAsync<LitJsonDemo>();
        ins.LoadAllAssetsAsync<ValueTypeBindingDemo>();
        ins.LoadAllAssetsAsync<AlwaysLookAtNextPosition>();
        ins.LoadAllAssetsAsync<CameraShakerController>();
        ins.LoadAllAssetsAsync<Delay>();
        ins.LoadAllAssetsAsync<DelayDestroy>();
        ins.LoadAllAssetsAsync<EffectOrderUtil>();
        ins.LoadAllAssetsAsync<EffectTextGradient>();
        ins.LoadAllAssetsAsync<BlurBg>();
        ins.LoadAllAssetsAsync<BlurEffect>();
        ins.LoadAllAssetsAsync<ModelAlpha>();
        ins.LoadAllAssetsAsync<MovingTracker>();
        ins.LoadAllAssetsAsync<Orbit2D>();
        ins.LoadAllAssetsAsync<PrefabLightmapData>();
        ins.LoadAllAssetsAsync<ShipDie>();
        ins.LoadAllAssetsAsync<StarFlickering_world>();
        ins.LoadAllAssetsAsync<TouchRotateModel>();
        ins.LoadAllAssetsAsync<TrailDelayActive>();
        ins.LoadAllAssetsAsync<UIDepth>();
        ins.LoadAllAssetsAsync<_AnimationRandomDelay>();
        ins.LoadAllAssetsAsync<_AnimatorContinueOnEnable>();
        ins.LoadAllAssetsAsync<_BillBoard>();
        ins.LoadAllAssetsAsync<_BillBoard_UpdatePerFrame>();
        ins.LoadAllAssetsAsync<_CameraMove>();
        ins.LoadAllAssetsAsync<_CameraMove_Galaxy>();
        ins.LoadAllAssetsAsync<_ItemVisibleSetting>();
        ins.LoadAllAssetsAsync<_WorldTouchPanel>();
        // Manager and scheduler types follow the same rule as every other entry. Each is listed
        // once and gets its own request against ins.
        ins.LoadAllAssetsAsync<AudioManager>();
        ins.LoadAllAssetsAsync<SoundTrigger>();
        ins.LoadAllAssetsAsync<TimeManager>();
        ins.LoadAllAssetsAsync<UpdateManager>();
        ins.LoadAllAssetsAsync<_Scheduler>();
        ins.LoadAllAssetsAsync<FeatureSwitch>();
        ins.LoadAllAssetsAsync<_LoadingProfiler>();
        ins.LoadAllAssetsAsync<_SwitchServerList>();
        ins.LoadAllAssetsAsync<QuickLocalize>();
        ins.LoadAllAssetsAsync<_JDHttp>();
        ins.LoadAllAssetsAsync<_JDSocketManager>();
        ins.LoadAllAssetsAsync<_NetworkLoading>();
        ins.LoadAllAssetsAsync<_TouchBlockLayer>();
        ins.LoadAllAssetsAsync<ReassignShader>();
        ins.LoadAllAssetsAsync<_AssetsManager>();
        ins.LoadAllAssetsAsync<LocalAccount>();
        ins.LoadAllAssetsAsync<SDKCallback>();
        ins.LoadAllAssetsAsync<CameraAdapt>();
        ins.LoadAllAssetsAsync<ContinuousSlider>();
        // Among the program's own types, this entry is qualified with the UnityEngine.UI
        // namespace. The qualification must match where EmptyButton is declared, or the file will
        // not compile.
        ins.LoadAllAssetsAsync<UnityEngine.UI.EmptyButton>();
        ins.LoadAllAssetsAsync<InputFieldLimit>();
        ins.LoadAllAssetsAsync<JDCanvasScaler>();
        ins.LoadAllAssetsAsync<ObjectGroup>();
        ins.LoadAllAssetsAsync<Text4Coord>();
        ins.LoadAllAssetsAsync<TextUnderLine>();
        ins.LoadAllAssetsAsync<UIPolygon>();
        ins.LoadAllAssetsAsync<VerticalAdaptElement>();
        ins.LoadAllAssetsAsync<CameraRotateRound>();
        // The alert and hint types each get their own call, so each has its own instantiation and
        // its own request that nothing reads back.
        ins.LoadAllAssetsAsync<_AlertError>();
        ins.LoadAllAssetsAsync<_AlertLoading>();
        ins.LoadAllAssetsAsync<_AlertOk>();
        ins.LoadAllAssetsAsync<_AlertYesNo>();
        ins.LoadAllAssetsAsync<_FpsCounter>();
        ins.LoadAllAssetsAsync<_Hint>();
        ins.LoadAllAssetsAsync<_HintOld>();
        ins.LoadAllAssetsAsync<Downloader>();
        // This is the last of the 308 calls. The method returns right after it without waiting, so
        // any of the requests it started may still be running after control leaves.
        ins.LoadAllAssetsAsync<TestTemplate>();
    }
}
