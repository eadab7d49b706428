internal partial class CLR_StaticRef
{

    /// <summary>
    /// Calls the generic LoadAssetWithSubAssets once for each listed type on the bundle ins, always
    /// passing string.Empty as the asset name, and drops every returned array, so the method
    /// returns nothing and keeps no state. Each line names its own closed generic method,
    /// LoadAssetWithSubAssets&lt;T&gt;, with its own T[] return type. As a result, the compiled
    /// program holds a call site for every type argument written here. To cover a new type, add one
    /// more line in the same form.
    /// </summary>
    public static void Method_AssetBundle_LoadAssetWithSubAssets(UnityEngine.AssetBundle ins, string arg_0)
    {
        // The calls run strictly in source order, top to bottom, and none is wrapped in a try
        // block. An exception thrown by any single call leaves the method at once, so every line
        // after it is skipped. If ins is a null reference, the first call throws
        // NullReferenceException and no later line runs.
        ins.LoadAssetWithSubAssets<UnityEngine.AssetBundle>(string.Empty);
        // LoadAssetWithSubAssets<T> constrains T to UnityEngine.Object, so every type argument in
        // this list must derive from it. A class that does not, for example a plain C# class or a
        // struct, makes the line fail to compile. A wrong entry therefore shows up at build time,
        // not when the method runs.
        ins.LoadAssetWithSubAssets<UnityEngine.AssetBundleManifest>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.ScriptableObject>(string.Empty);
        // Base and derived types each get their own line: Behaviour here, Component below, and
        // MonoBehaviour further down. The call with T = Component is a different method from the
        // call with T = MeshFilter, and it returns Component[] rather than MeshFilter[]. Listing a
        // base class therefore does not stand in for any of its subclasses.
        ins.LoadAssetWithSubAssets<UnityEngine.Behaviour>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.BillboardAsset>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.BillboardRenderer>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.Camera>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.Component>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.ComputeShader>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.FlareLayer>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.GameObject>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.OcclusionArea>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.OcclusionPortal>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.RenderSettings>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.QualitySettings>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.MeshFilter>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.SkinnedMeshRenderer>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.Flare>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.LensFlare>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.Renderer>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.Projector>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.Skybox>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.TrailRenderer>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.LineRenderer>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.LightProbes>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.LightmapSettings>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.MeshRenderer>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.GUIElement>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.GUITexture>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.GUILayer>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.Light>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.LightProbeGroup>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.LightProbeProxyVolume>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.LODGroup>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.Mesh>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.MonoBehaviour>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.NetworkView>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.ReflectionProbe>(string.Empty);
        // Types outside the root UnityEngine namespace are written fully qualified, as
        // UnityEngine.Rendering.GraphicsSettings is here. Each line only compiles while the engine
        // the project builds against still declares that exact type under that exact name. If one
        // disappears, only its line needs removing, because no other line depends on it.
        ins.LoadAssetWithSubAssets<UnityEngine.Rendering.GraphicsSettings>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.Shader>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.Material>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.ShaderVariantCollection>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.Sprite>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.SpriteRenderer>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.ProceduralMaterial>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.ProceduralTexture>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.TextAsset>(string.Empty);
        // Texture is followed by several of its derived texture types on the next lines. Each one
        // is still a separate instantiation whose result array has exactly that element type. For
        // example, the Texture2D call yields Texture2D[], not Texture[]. Nothing forces the
        // base-first order; only the order of execution would change if the lines were rearranged.
        ins.LoadAssetWithSubAssets<UnityEngine.Texture>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.Texture2D>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.Cubemap>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.Texture3D>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.Texture2DArray>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.CubemapArray>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.SparseTexture>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.RenderTexture>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.WindZone>(string.Empty);
        // Transform and RectTransform appear as two separate entries for the same reason as the
        // other base and derived pairs. A RectTransform[] result comes only from the call whose
        // type argument is RectTransform.
        ins.LoadAssetWithSubAssets<UnityEngine.Transform>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.RectTransform>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.Rendering.SortingGroup>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.ParticleSystem>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.ParticleSystemRenderer>(string.Empty);
        // The 3D physics entries mix base types, Joint and Collider, with their concrete
        // subclasses such as HingeJoint, BoxCollider and MeshCollider. Every one of them is listed
        // on its own line so that each instantiation exists on its own.
        ins.LoadAssetWithSubAssets<UnityEngine.Rigidbody>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.Joint>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.HingeJoint>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.SpringJoint>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.FixedJoint>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.CharacterJoint>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.ConfigurableJoint>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.ConstantForce>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.Collider>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.BoxCollider>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.SphereCollider>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.MeshCollider>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.CapsuleCollider>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.PhysicMaterial>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.CharacterController>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.CircleCollider2D>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.BoxCollider2D>(string.Empty);
        // In the 2D physics block, Joint2D comes well before AnchoredJoint2D and its subclasses.
        // The list is not ordered by inheritance, and its order has no effect beyond the order in
        // which the calls run.
        ins.LoadAssetWithSubAssets<UnityEngine.Joint2D>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.AreaEffector2D>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.PlatformEffector2D>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.Rigidbody2D>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.Collider2D>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.EdgeCollider2D>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.CapsuleCollider2D>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.CompositeCollider2D>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.PolygonCollider2D>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.AnchoredJoint2D>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.SpringJoint2D>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.DistanceJoint2D>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.FrictionJoint2D>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.HingeJoint2D>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.RelativeJoint2D>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.SliderJoint2D>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.TargetJoint2D>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.FixedJoint2D>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.WheelJoint2D>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.PhysicsMaterial2D>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.PhysicsUpdateBehaviour2D>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.ConstantForce2D>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.Effector2D>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.BuoyancyEffector2D>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.PointEffector2D>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.SurfaceEffector2D>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.WheelCollider>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.Cloth>(string.Empty);
        // The UnityEngine.AI types need the namespace written out, like the other sub-namespaces
        // in this method. Writing only NavMeshAgent would not resolve here, because the file shows
        // no using directive for that namespace.
        ins.LoadAssetWithSubAssets<UnityEngine.AI.NavMeshData>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.AI.NavMeshAgent>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.AI.NavMeshObstacle>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.AI.OffMeshLink>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.AudioSource>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.AudioLowPassFilter>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.AudioHighPassFilter>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.AudioReverbFilter>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.AudioClip>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.AudioBehaviour>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.AudioListener>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.AudioReverbZone>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.AudioDistortionFilter>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.AudioEchoFilter>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.AudioChorusFilter>(string.Empty);
        // AudioMixer, AudioMixerSnapshot and AudioMixerGroup sit in UnityEngine.Audio, while
        // AudioSource and the filter types above sit directly in UnityEngine. Moving a line
        // between the two spellings would change which type it names, or stop it from compiling.
        ins.LoadAssetWithSubAssets<UnityEngine.Audio.AudioMixer>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.Audio.AudioMixerSnapshot>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.Audio.AudioMixerGroup>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.WebCamTexture>(string.Empty);
        // The animation entries again pair bases with subclasses, RuntimeAnimatorController with
        // AnimatorOverrideController and Motion with AnimationClip. The usual rule holds: one call
        // per exact type argument, each returning an array of exactly that type.
        ins.LoadAssetWithSubAssets<UnityEngine.Animator>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.StateMachineBehaviour>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.AnimatorOverrideController>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.AnimationClip>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.Animation>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.RuntimeAnimatorController>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.Avatar>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.AvatarMask>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.Motion>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.TerrainData>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.Terrain>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.Tree>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.GUIText>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.TextMesh>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.Font>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.Canvas>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.CanvasGroup>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.CanvasRenderer>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.TerrainCollider>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.GUISkin>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.Networking.Match.NetworkMatch>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.Video.VideoPlayer>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.Video.VideoClip>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.Networking.PlayerConnection.PlayerConnection>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.Experimental.Rendering.RenderPipelineAsset>(string.Empty);
        // The EventSystems entries run from EventSystem through the input modules and raycasters,
        // again mixing base classes (BaseInputModule, BaseRaycaster) with subclasses. Each stays a
        // separate line.
        ins.LoadAssetWithSubAssets<UnityEngine.EventSystems.EventSystem>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.EventSystems.EventTrigger>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.EventSystems.UIBehaviour>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.EventSystems.BaseInput>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.EventSystems.BaseInputModule>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.EventSystems.PointerInputModule>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.EventSystems.StandaloneInputModule>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.EventSystems.BaseRaycaster>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.EventSystems.Physics2DRaycaster>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.EventSystems.PhysicsRaycaster>(string.Empty);
        // The UnityEngine.UI block lists every selectable control, graphic and layout type by its
        // full name. HorizontalOrVerticalLayoutGroup and LayoutGroup appear next to the concrete
        // layout groups that derive from them, so each base type and each concrete type gets its
        // own instantiation.
        ins.LoadAssetWithSubAssets<UnityEngine.UI.Button>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.UI.Dropdown>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.UI.Graphic>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.UI.GraphicRaycaster>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.UI.Image>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.UI.InputField>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.UI.Mask>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.UI.MaskableGraphic>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.UI.RawImage>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.UI.RectMask2D>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.UI.Scrollbar>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.UI.ScrollRect>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.UI.Selectable>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.UI.Slider>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.UI.Text>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.UI.Toggle>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.UI.ToggleGroup>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.UI.AspectRatioFitter>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.UI.CanvasScaler>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.UI.ContentSizeFitter>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.UI.GridLayoutGroup>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.UI.HorizontalLayoutGroup>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.UI.HorizontalOrVerticalLayoutGroup>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.UI.LayoutElement>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.UI.LayoutGroup>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.UI.VerticalLayoutGroup>(string.Empty);
        // BaseMeshEffect is listed along with Outline, PositionAsUV1 and Shadow. Shadow appears
        // last even though it comes earlier in the inheritance chain than Outline, which shows
        // once more that line order here carries no meaning beyond call order.
        ins.LoadAssetWithSubAssets<UnityEngine.UI.BaseMeshEffect>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.UI.Outline>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.UI.PositionAsUV1>(string.Empty);
        ins.LoadAssetWithSubAssets<UnityEngine.UI.Shadow>(string.Empty);
        // From this line on, most type arguments are written without a UnityEngine prefix. They
        // fall under the same rule: each must derive from UnityEngine.Object for the generic
        // constraint to hold, or the file will not compile.
        ins.LoadAssetWithSubAssets<BuglyInit>(string.Empty);
        ins.LoadAssetWithSubAssets<EZCameraShake.CameraShaker>(string.Empty);
        // This line and the next both name a type called CoroutineManager, but under different
        // namespaces. They are therefore two different types and two different instantiations.
        // Shortening either to the bare name would make it ambiguous or bind it to the wrong one.
        ins.LoadAssetWithSubAssets<I2.CoroutineManager>(string.Empty);
        ins.LoadAssetWithSubAssets<I2.Loc.CoroutineManager>(string.Empty);
        ins.LoadAssetWithSubAssets<I2.Loc.LanguageSource>(string.Empty);
        ins.LoadAssetWithSubAssets<I2.Loc.Localize>(string.Empty);
        ins.LoadAssetWithSubAssets<I2.Loc.LocalizeDropdown>(string.Empty);
        ins.LoadAssetWithSubAssets<I2.Loc.AutoChangeCultureInfo>(string.Empty);
        ins.LoadAssetWithSubAssets<I2.Loc.LocalizationParamsManager>(string.Empty);
        ins.LoadAssetWithSubAssets<I2.Loc.RegisterGlobalParameters>(string.Empty);
        ins.LoadAssetWithSubAssets<I2.Loc.ResourceManager>(string.Empty);
        ins.LoadAssetWithSubAssets<I2.Loc.SetLanguage>(string.Empty);
        ins.LoadAssetWithSubAssets<WeaponController>(string.Empty);
        ins.LoadAssetWithSubAssets<_BattleEffectSystem>(string.Empty);
        ins.LoadAssetWithSubAssets<_BattlePreload>(string.Empty);
        ins.LoadAssetWithSubAssets<__Game__>(string.Empty);
        ins.LoadAssetWithSubAssets<_ChangePlayerImg>(string.Empty);
        ins.LoadAssetWithSubAssets<_LoginBg>(string.Empty);
        ins.LoadAssetWithSubAssets<_LoginLogo>(string.Empty);
        ins.LoadAssetWithSubAssets<_OpDirector>(string.Empty);
        ins.LoadAssetWithSubAssets<_StartAnimation>(string.Empty);
        ins.LoadAssetWithSubAssets<TouchDrag>(string.Empty);
        ins.LoadAssetWithSubAssets<_CityTouchMove>(string.Empty);
        ins.LoadAssetWithSubAssets<_ModelClickable>(string.Empty);
        ins.LoadAssetWithSubAssets<_SubTitle>(string.Empty);
        ins.LoadAssetWithSubAssets<CameraToSpaceScroll>(string.Empty);
        ins.LoadAssetWithSubAssets<_LightPotRunner>(string.Empty);
        ins.LoadAssetWithSubAssets<_PirateAnim>(string.Empty);
        // _TextCountNum and _TextCountNumber are two separate type names with two separate lines.
        // Removing either one because the names look alike would drop a distinct instantiation.
        ins.LoadAssetWithSubAssets<_TextCountNum>(string.Empty);
        ins.LoadAssetWithSubAssets<_TextCountNumber>(string.Empty);
        ins.LoadAssetWithSubAssets<_TextCountTime>(string.Empty);
        ins.LoadAssetWithSubAssets<SetGridVisible>(string.Empty);
        ins.LoadAssetWithSubAssets<ImageShine>(string.Empty);
        ins.LoadAssetWithSubAssets<_SBG_broadcast>(string.Empty);
        ins.LoadAssetWithSubAssets<_SBG_fleetShip>(string.Empty);
        ins.LoadAssetWithSubAssets<_SBG_joinPanel>(string.Empty);
        ins.LoadAssetWithSubAssets<_SBG_planetPanel>(string.Empty);
        ins.LoadAssetWithSubAssets<_SpaceBattleGuide>(string.Empty);
        ins.LoadAssetWithSubAssets<_AreaBoard>(string.Empty);
        ins.LoadAssetWithSubAssets<_BaseWarpEffectControl>(string.Empty);
        ins.LoadAssetWithSubAssets<_FleetLine>(string.Empty);
        ins.LoadAssetWithSubAssets<_GalaxyRotate>(string.Empty);
        ins.LoadAssetWithSubAssets<_Galaxy_NameTag>(string.Empty);
        ins.LoadAssetWithSubAssets<_SpaceScroll>(string.Empty);
        ins.LoadAssetWithSubAssets<_WorldMeteor>(string.Empty);
        ins.LoadAssetWithSubAssets<HelloWorld>(string.Empty);
        ins.LoadAssetWithSubAssets<Invocation>(string.Empty);
        ins.LoadAssetWithSubAssets<DelegateDemo>(string.Empty);
        ins.LoadAssetWithSubAssets<Inheritance>(string.Empty);
        ins.LoadAssetWithSubAssets<CLRRedirectionDemo>(string.Empty);
        ins.LoadAssetWithSubAssets<CoroutineDemo>(string.Empty);
        // The dotted name MonoBehaviourAdapter.Adaptor is resolved by the compiler like any other.
        // Whatever it refers to, the constraint still requires that it derive from
        // UnityEngine.Object.
        ins.LoadAssetWithSubAssets<MonoBehaviourAdapter.Adaptor>(string.Empty);
        ins.LoadAssetWithSubAssets<MonoBehaviourDemo>(string.Empty);
        ins.LoadAssetWithSubAssets<ReflectionDemo>(string.Empty);
        ins.LoadAssetWithSubAssets<LitJsonDemo>(string.Empty);
        ins.LoadAssetWithSubAssets<ValueTypeBindingDemo>(string.Empty);
        ins.LoadAssetWithSubAssets<AlwaysLookAtNextPosition>(string.Empty);
        ins.LoadAssetWithSubAssets<CameraShakerController>(string.Empty);
        ins.LoadAssetWithSubAssets<Delay>(string.Empty);
        ins.LoadAssetWithSubAssets<DelayDestroy>(string.Empty);
        ins.LoadAssetWithSubAssets<EffectOrderUtil>(string.Empty);
        ins.LoadAssetWithSubAssets<EffectTextGradient>(string.Empty);
        ins.LoadAssetWithSubAssets<BlurBg>(string.Empty);
        ins.LoadAssetWithSubAssets<BlurEffect>(string.Empty);
        ins.LoadAssetWithSubAssets<ModelAlpha>(string.Empty);
        ins.LoadAssetWithSubAssets<MovingTracker>(string.Empty);
        ins.LoadAssetWithSubAssets<Orbit2D>(string.Empty);
        ins.LoadAssetWithSubAssets<PrefabLightmapData>(string.Empty);
        ins.LoadAssetWithSubAssets<ShipDie>(string.Empty);
        ins.LoadAssetWithSubAssets<StarFlickering_world>(string.Empty);
        ins.LoadAssetWithSubAssets<TouchRotateModel>(string.Empty);
        ins.LoadAssetWithSubAssets<TrailDelayActive>(string.Empty);
        ins.LoadAssetWithSubAssets<UIDepth>(string.Empty);
        ins.LoadAssetWithSubAssets<_AnimationRandomDelay>(string.Empty);
        ins.LoadAssetWithSubAssets<_AnimatorContinueOnEnable>(string.Empty);
        ins.LoadAssetWithSubAssets<_BillBoard>(string.Empty);
        ins.LoadAssetWithSubAssets<_BillBoard_UpdatePerFrame>(string.Empty);
        ins.LoadAssetWithSubAssets<_CameraMove>(string.Empty);
        ins.LoadAssetWithSubAssets<_CameraMove_Galaxy>(string.Empty);
        ins.LoadAssetWithSubAssets<_ItemVisibleSetting>(string.Empty);
        ins.LoadAssetWithSubAssets<_WorldTouchPanel>(string.Empty);
        ins.LoadAssetWithSubAssets<AudioManager>(string.Empty);
        ins.LoadAssetWithSubAssets<SoundTrigger>(string.Empty);
        ins.LoadAssetWithSubAssets<TimeManager>(string.Empty);
        ins.LoadAssetWithSubAssets<UpdateManager>(string.Empty);
        ins.LoadAssetWithSubAssets<_Scheduler>(string.Empty);
        ins.LoadAssetWithSubAssets<FeatureSwitch>(string.Empty);
        ins.LoadAssetWithSubAssets<_LoadingProfiler>(string.Empty);
        ins.LoadAssetWithSubAssets<_SwitchServerList>(string.Empty);
        ins.LoadAssetWithSubAssets<QuickLocalize>(string.Empty);
        ins.LoadAssetWithSubAssets<_JDHttp>(string.Empty);
        ins.LoadAssetWithSubAssets<_JDSocketManager>(string.Empty);
        ins.LoadAssetWithSubAssets<_NetworkLoading>(string.Empty);
        ins.LoadAssetWithSubAssets<_TouchBlockLayer>(string.Empty);
        ins.LoadAssetWithSubAssets<ReassignShader>(string.Empty);
        ins.LoadAssetWithSubAssets<_AssetsManager>(string.Empty);
        ins.LoadAssetWithSubAssets<LocalAccount>(string.Empty);
        ins.LoadAssetWithSubAssets<SDKCallback>(string.Empty);
        ins.LoadAssetWithSubAssets<CameraAdapt>(string.Empty);
        ins.LoadAssetWithSubAssets<ContinuousSlider>(string.Empty);
        // UnityEngine.UI.EmptyButton is qualified with a UnityEngine namespace even though it sits
        // among the other unprefixed names. Where it appears in the list does not change what it
        // names, and moving it would only change the call order.
        ins.LoadAssetWithSubAssets<UnityEngine.UI.EmptyButton>(string.Empty);
        ins.LoadAssetWithSubAssets<InputFieldLimit>(string.Empty);
        ins.LoadAssetWithSubAssets<JDCanvasScaler>(string.Empty);
        ins.LoadAssetWithSubAssets<ObjectGroup>(string.Empty);
        ins.LoadAssetWithSubAssets<Text4Coord>(string.Empty);
        ins.LoadAssetWithSubAssets<TextUnderLine>(string.Empty);
        ins.LoadAssetWithSubAssets<UIPolygon>(string.Empty);
        ins.LoadAssetWithSubAssets<VerticalAdaptElement>(string.Empty);
        ins.LoadAssetWithSubAssets<CameraRotateRound>(string.Empty);
        ins.LoadAssetWithSubAssets<_AlertError>(string.Empty);
        ins.LoadAssetWithSubAssets<_AlertLoading>(string.Empty);
        ins.LoadAssetWithSubAssets<_AlertOk>(string.Empty);
        ins.LoadAssetWithSubAssets<_AlertYesNo>(string.Empty);
        ins.LoadAssetWithSubAssets<_FpsCounter>(string.Empty);
        ins.LoadAssetWithSubAssets<_Hint>(string.Empty);
        ins.LoadAssetWithSubAssets<_HintOld>(string.Empty);
        ins.LoadAssetWithSubAssets<Downloader>(string.Empty);
        // This is the last call, and the method ends right after it without using any of the
        // results. Because nothing reads the returned arrays, adding or removing a line never
        // needs changes anywhere else in this method.
        ins.LoadAssetWithSubAssets<TestTemplate>(string.Empty);
    }
}
