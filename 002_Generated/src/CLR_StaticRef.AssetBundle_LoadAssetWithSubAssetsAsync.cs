/*
 * Calls the generic AssetBundle.LoadAssetWithSubAssetsAsync<T> once for each listed type argument,
 * all against the same bundle instance. The single static method holds no state and returns
 * nothing. Every statement uses only the bundle parameter and a constant name, and each returned
 * request is dropped. The value of the method is the compiled reference to each closed generic
 * form, which gives an ahead-of-time build a concrete instantiation per type. Any load result is
 * beside the point, so maintaining it means adding or removing type arguments rather than changing
 * logic.
 */
using UnityEngine;

//This file is used for fix compile error with IL2CPP.
internal partial class CLR_StaticRef
{
	/// <summary>
	/// Takes the bundle whose generic method is closed over each type. If this runs, each statement
	/// starts its own asynchronous request through that bundle and discards the AssetBundleRequest
	/// it returns. That is 308 requests in all, counting every statement from the first call
	/// through the last. None of them is awaited or stored, so nothing observes its outcome.
	/// </summary>
	public static void Method_AssetBundle_LoadAssetWithSubAssetsAsync(AssetBundle ins, string arg_0 ) {
		// Each statement has the form ins.LoadAssetWithSubAssetsAsync<T>(name). The method's
		// generic constraint requires T to derive from UnityEngine.Object, so a type argument
		// outside that hierarchy stops this file from compiling. No statement reads anything
		// another one produced, so the order of the list carries no meaning and a new entry can go
		// anywhere.
		ins.LoadAssetWithSubAssetsAsync<AssetBundle>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<AssetBundleManifest>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<ScriptableObject>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<Behaviour>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<BillboardAsset>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<BillboardRenderer>(string.Empty);
		// Component types such as Camera and FlareLayer sit alongside asset types such as
		// ComputeShader. The constraint accepts both kinds because both derive from
		// UnityEngine.Object.
		ins.LoadAssetWithSubAssetsAsync<Camera>(string.Empty);
		// Listing a base class such as Component produces the closed form for Component only. It
		// does not stand in for its subclasses, which is why many derived types get their own
		// lines further down.
		ins.LoadAssetWithSubAssetsAsync<Component>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<ComputeShader>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<FlareLayer>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<GameObject>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<OcclusionArea>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<OcclusionPortal>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<RenderSettings>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<QualitySettings>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<MeshFilter>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<SkinnedMeshRenderer>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<Flare>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<LensFlare>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<Renderer>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<Projector>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<Skybox>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<TrailRenderer>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<LineRenderer>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<LightProbes>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<LightmapSettings>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<MeshRenderer>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<GUIElement>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<GUITexture>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<GUILayer>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<Light>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<LightProbeGroup>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<LightProbeProxyVolume>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<LODGroup>(string.Empty);
		// Mesh is an asset type while MeshFilter, MeshRenderer and SkinnedMeshRenderer are
		// components. Each is a separate type argument, so each yields a distinct closed method,
		// and dropping one removes only that instantiation.
		ins.LoadAssetWithSubAssetsAsync<Mesh>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<MonoBehaviour>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<NetworkView>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<ReflectionProbe>(string.Empty);
		// Only UnityEngine is imported, so types from nested namespaces such as
		// UnityEngine.Rendering are written fully qualified. A new entry from any other namespace
		// needs the same treatment or a matching using directive at the top.
		ins.LoadAssetWithSubAssetsAsync<UnityEngine.Rendering.GraphicsSettings>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<Shader>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<Material>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<ShaderVariantCollection>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<Sprite>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<SpriteRenderer>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<ProceduralMaterial>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<ProceduralTexture>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<TextAsset>(string.Empty);
		// Texture and its subclasses Texture2D, Cubemap, Texture3D, Texture2DArray, CubemapArray,
		// SparseTexture and RenderTexture each get an entry. A texture type that is not named in
		// this run has no closed form produced by this method.
		ins.LoadAssetWithSubAssetsAsync<Texture>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<Texture2D>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<Cubemap>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<Texture3D>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<Texture2DArray>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<CubemapArray>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<SparseTexture>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<RenderTexture>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<WindZone>(string.Empty);
		// Transform and RectTransform are listed separately even though RectTransform derives from
		// Transform. The closed form for one is not the closed form for the other.
		ins.LoadAssetWithSubAssetsAsync<Transform>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<RectTransform>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<UnityEngine.Rendering.SortingGroup>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<ParticleSystem>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<ParticleSystemRenderer>(string.Empty);
		// The 3D physics types follow: Rigidbody, the joint family, colliders, PhysicMaterial and
		// CharacterController. Every name must resolve against the referenced assemblies, so a
		// type absent from the build fails compilation on its own statement.
		ins.LoadAssetWithSubAssetsAsync<Rigidbody>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<Joint>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<HingeJoint>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<SpringJoint>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<FixedJoint>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<CharacterJoint>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<ConfigurableJoint>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<ConstantForce>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<Collider>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<BoxCollider>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<SphereCollider>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<MeshCollider>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<CapsuleCollider>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<PhysicMaterial>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<CharacterController>(string.Empty);
		// The 2D physics set includes abstract bases such as Joint2D, AnchoredJoint2D, Collider2D,
		// Effector2D and PhysicsUpdateBehaviour2D as well as their concrete subclasses. An
		// abstract type is a valid type argument because the constraint only asks for derivation
		// from UnityEngine.Object.
		ins.LoadAssetWithSubAssetsAsync<CircleCollider2D>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<BoxCollider2D>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<Joint2D>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<AreaEffector2D>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<PlatformEffector2D>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<Rigidbody2D>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<Collider2D>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<EdgeCollider2D>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<CapsuleCollider2D>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<CompositeCollider2D>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<PolygonCollider2D>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<AnchoredJoint2D>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<SpringJoint2D>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<DistanceJoint2D>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<FrictionJoint2D>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<HingeJoint2D>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<RelativeJoint2D>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<SliderJoint2D>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<TargetJoint2D>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<FixedJoint2D>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<WheelJoint2D>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<PhysicsMaterial2D>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<PhysicsUpdateBehaviour2D>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<ConstantForce2D>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<Effector2D>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<BuoyancyEffector2D>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<PointEffector2D>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<SurfaceEffector2D>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<WheelCollider>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<Cloth>(string.Empty);
		// Navigation types live in UnityEngine.AI and are therefore qualified in full, as the
		// single using directive does not reach that namespace.
		ins.LoadAssetWithSubAssetsAsync<UnityEngine.AI.NavMeshData>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<UnityEngine.AI.NavMeshAgent>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<UnityEngine.AI.NavMeshObstacle>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<UnityEngine.AI.OffMeshLink>(string.Empty);
		// Audio sources, filters, listeners, reverb zones and AudioClip come next, with the
		// abstract AudioBehaviour base listed among its subclasses.
		ins.LoadAssetWithSubAssetsAsync<AudioSource>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<AudioLowPassFilter>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<AudioHighPassFilter>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<AudioReverbFilter>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<AudioClip>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<AudioBehaviour>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<AudioListener>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<AudioReverbZone>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<AudioDistortionFilter>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<AudioEchoFilter>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<AudioChorusFilter>(string.Empty);
		// Mixer types come from UnityEngine.Audio and are qualified for the same reason as the
		// other nested-namespace entries.
		ins.LoadAssetWithSubAssetsAsync<UnityEngine.Audio.AudioMixer>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<UnityEngine.Audio.AudioMixerSnapshot>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<UnityEngine.Audio.AudioMixerGroup>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<WebCamTexture>(string.Empty);
		// The animation entries mix components (Animator, Animation) with asset-side types
		// (AnimationClip, Avatar, AvatarMask, Motion, RuntimeAnimatorController and
		// AnimatorOverrideController). Each needs its own statement.
		ins.LoadAssetWithSubAssetsAsync<Animator>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<StateMachineBehaviour>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<AnimatorOverrideController>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<AnimationClip>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<Animation>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<RuntimeAnimatorController>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<Avatar>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<AvatarMask>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<Motion>(string.Empty);
		// Terrain, text and font types are grouped here. TerrainCollider appears further down
		// after the canvas types, which makes no difference given that the statements are
		// independent.
		ins.LoadAssetWithSubAssetsAsync<TerrainData>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<Terrain>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<Tree>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<GUIText>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<TextMesh>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<Font>(string.Empty);
		// Canvas, CanvasGroup and CanvasRenderer belong to the engine's UI rendering layer,
		// separate from the UnityEngine.UI widget types listed later.
		ins.LoadAssetWithSubAssetsAsync<Canvas>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<CanvasGroup>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<CanvasRenderer>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<TerrainCollider>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<GUISkin>(string.Empty);
		// Entries from UnityEngine.Networking, UnityEngine.Video and
		// UnityEngine.Experimental.Rendering are spelled out in full. Each such namespace must
		// exist in the referenced engine assemblies for this file to build.
		ins.LoadAssetWithSubAssetsAsync<UnityEngine.Networking.Match.NetworkMatch>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<UnityEngine.Video.VideoPlayer>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<UnityEngine.Video.VideoClip>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<UnityEngine.Networking.PlayerConnection.PlayerConnection>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<UnityEngine.Experimental.Rendering.RenderPipelineAsset>(string.Empty);
		// The UnityEngine.EventSystems block lists base classes (UIBehaviour, BaseInput,
		// BaseInputModule, PointerInputModule, BaseRaycaster) next to concrete ones. Every class
		// in a hierarchy that needs a closed form is named explicitly.
		ins.LoadAssetWithSubAssetsAsync<UnityEngine.EventSystems.EventSystem>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<UnityEngine.EventSystems.EventTrigger>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<UnityEngine.EventSystems.UIBehaviour>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<UnityEngine.EventSystems.BaseInput>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<UnityEngine.EventSystems.BaseInputModule>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<UnityEngine.EventSystems.PointerInputModule>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<UnityEngine.EventSystems.StandaloneInputModule>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<UnityEngine.EventSystems.BaseRaycaster>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<UnityEngine.EventSystems.Physics2DRaycaster>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<UnityEngine.EventSystems.PhysicsRaycaster>(string.Empty);
		// UnityEngine.UI widgets, layout groups and mesh effects follow. Base types such as
		// Graphic, MaskableGraphic, Selectable, LayoutGroup, HorizontalOrVerticalLayoutGroup and
		// BaseMeshEffect appear as entries of their own.
		ins.LoadAssetWithSubAssetsAsync<UnityEngine.UI.Button>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<UnityEngine.UI.Dropdown>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<UnityEngine.UI.Graphic>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<UnityEngine.UI.GraphicRaycaster>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<UnityEngine.UI.Image>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<UnityEngine.UI.InputField>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<UnityEngine.UI.Mask>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<UnityEngine.UI.MaskableGraphic>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<UnityEngine.UI.RawImage>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<UnityEngine.UI.RectMask2D>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<UnityEngine.UI.Scrollbar>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<UnityEngine.UI.ScrollRect>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<UnityEngine.UI.Selectable>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<UnityEngine.UI.Slider>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<UnityEngine.UI.Text>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<UnityEngine.UI.Toggle>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<UnityEngine.UI.ToggleGroup>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<UnityEngine.UI.AspectRatioFitter>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<UnityEngine.UI.CanvasScaler>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<UnityEngine.UI.ContentSizeFitter>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<UnityEngine.UI.GridLayoutGroup>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<UnityEngine.UI.HorizontalLayoutGroup>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<UnityEngine.UI.HorizontalOrVerticalLayoutGroup>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<UnityEngine.UI.LayoutElement>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<UnityEngine.UI.LayoutGroup>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<UnityEngine.UI.VerticalLayoutGroup>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<UnityEngine.UI.BaseMeshEffect>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<UnityEngine.UI.Outline>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<UnityEngine.UI.PositionAsUV1>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<UnityEngine.UI.Shadow>(string.Empty);
		// The remaining entries name types outside the engine's own API. Each must still derive
		// from UnityEngine.Object, so turning one of those classes into a plain C# class, or
		// deleting it, breaks compilation here.
		ins.LoadAssetWithSubAssetsAsync<BuglyInit>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<EZCameraShake.CameraShaker>(string.Empty);
		// I2.CoroutineManager and I2.Loc.CoroutineManager share a simple name but sit in different
		// namespaces. Both are written in full, and each yields a separate closed form.
		ins.LoadAssetWithSubAssetsAsync<I2.CoroutineManager>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<I2.Loc.CoroutineManager>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<I2.Loc.LanguageSource>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<I2.Loc.Localize>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<I2.Loc.LocalizeDropdown>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<I2.Loc.AutoChangeCultureInfo>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<I2.Loc.LocalizationParamsManager>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<I2.Loc.RegisterGlobalParameters>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<I2.Loc.ResourceManager>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<I2.Loc.SetLanguage>(string.Empty);
		// Unqualified names resolve through the global namespace or the UnityEngine import. Moving
		// one of these classes into a namespace therefore requires qualifying its entry or adding
		// a using directive.
		ins.LoadAssetWithSubAssetsAsync<WeaponController>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<_BattleEffectSystem>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<_BattlePreload>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<__Game__>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<_ChangePlayerImg>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<_LoginBg>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<_LoginLogo>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<_OpDirector>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<_StartAnimation>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<TouchDrag>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<_CityTouchMove>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<_ModelClickable>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<_SubTitle>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<CameraToSpaceScroll>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<_LightPotRunner>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<_PirateAnim>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<_TextCountNum>(string.Empty);
		// _TextCountNum and _TextCountNumber are different types. A literal duplicate entry would
		// add no new closed form, so checking for an existing statement before adding one keeps
		// the list from growing redundantly.
		ins.LoadAssetWithSubAssetsAsync<_TextCountNumber>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<_TextCountTime>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<SetGridVisible>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<ImageShine>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<_SBG_broadcast>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<_SBG_fleetShip>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<_SBG_joinPanel>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<_SBG_planetPanel>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<_SpaceBattleGuide>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<_AreaBoard>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<_BaseWarpEffectControl>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<_FleetLine>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<_GalaxyRotate>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<_Galaxy_NameTag>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<_SpaceScroll>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<_WorldMeteor>(string.Empty);
		// The names in this stretch describe nothing that this method relies on. The only
		// requirement is that each type exists and derives from UnityEngine.Object.
		ins.LoadAssetWithSubAssetsAsync<HelloWorld>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<Invocation>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<DelegateDemo>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<Inheritance>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<CLRRedirectionDemo>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<CoroutineDemo>(string.Empty);
		// MonoBehaviourAdapter.Adaptor is written with its containing name, whether that is a
		// namespace or an enclosing class. The generic call treats a nested type like any other
		// UnityEngine.Object subclass.
		ins.LoadAssetWithSubAssetsAsync<MonoBehaviourAdapter.Adaptor>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<MonoBehaviourDemo>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<ReflectionDemo>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<LitJsonDemo>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<ValueTypeBindingDemo>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<AlwaysLookAtNextPosition>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<CameraShakerController>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<Delay>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<DelayDestroy>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<EffectOrderUtil>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<EffectTextGradient>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<BlurBg>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<BlurEffect>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<ModelAlpha>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<MovingTracker>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<Orbit2D>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<PrefabLightmapData>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<ShipDie>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<StarFlickering_world>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<TouchRotateModel>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<TrailDelayActive>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<UIDepth>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<_AnimationRandomDelay>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<_AnimatorContinueOnEnable>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<_BillBoard>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<_BillBoard_UpdatePerFrame>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<_CameraMove>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<_CameraMove_Galaxy>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<_ItemVisibleSetting>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<_WorldTouchPanel>(string.Empty);
		// Manager-style types are closed over exactly like components. The method never inspects
		// what a type does, only that the constraint holds.
		ins.LoadAssetWithSubAssetsAsync<AudioManager>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<SoundTrigger>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<TimeManager>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<UpdateManager>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<_Scheduler>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<FeatureSwitch>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<_LoadingProfiler>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<_SwitchServerList>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<QuickLocalize>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<_JDHttp>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<_JDSocketManager>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<_NetworkLoading>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<_TouchBlockLayer>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<ReassignShader>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<_AssetsManager>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<LocalAccount>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<SDKCallback>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<CameraAdapt>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<ContinuousSlider>(string.Empty);
		// EmptyButton is referenced through UnityEngine.UI, so its entry stays qualified to match
		// where that type is declared.
		ins.LoadAssetWithSubAssetsAsync<UnityEngine.UI.EmptyButton>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<InputFieldLimit>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<JDCanvasScaler>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<ObjectGroup>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<Text4Coord>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<TextUnderLine>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<UIPolygon>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<VerticalAdaptElement>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<CameraRotateRound>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<_AlertError>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<_AlertLoading>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<_AlertOk>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<_AlertYesNo>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<_FpsCounter>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<_Hint>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<_HintOld>(string.Empty);
		ins.LoadAssetWithSubAssetsAsync<Downloader>(string.Empty);
		// This is the last entry. Appending a new type after it has the same effect as inserting
		// it anywhere above, since no statement depends on another.
		ins.LoadAssetWithSubAssetsAsync<TestTemplate>(string.Empty);
	}
}
