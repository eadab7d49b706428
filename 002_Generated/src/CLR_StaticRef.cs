/*
 * Calls the generic AssetBundle.LoadAsset<T> on one bundle for each type in a long list of
 * component, asset and settings types. The types come from UnityEngine and its sub-namespaces, its
 * UI and event-system namespaces, the I2 and EZCameraShake namespaces, and the global namespace.
 * There is no loop, branch, shared state or return value, so each call stands alone and the order
 * of the lines carries no data from one call to the next. Because every type argument is written
 * out, each closed instantiation LoadAsset<T> is named directly in compiled code.
 */
using System;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.Rendering;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using EZCameraShake;
using Object=UnityEngine.Object;
using YourGameDataType=System.Int32;


internal partial class CLR_StaticRef
{
/// <summary>
/// Every call is made on ins. A null ins therefore throws NullReferenceException on the first call,
/// because C# checks the receiver of an instance call, and none of the later lines run. Nothing is
/// caught, so any exception from one call likewise stops all the calls after it.
/// </summary>
public static void Method_AssetBundle_LoadAsset(UnityEngine.AssetBundle ins,System.String arg_0)
{
// Each line passes System.String.Empty as the asset name and discards what LoadAsset returns, so a
// line's only effect is the call itself. LoadAsset<T> requires T to derive from
// UnityEngine.Object. A plain C# class or a struct used as the type argument here would not
// compile.
ins.LoadAsset<UnityEngine.AssetBundle>(System.String.Empty);
ins.LoadAsset<UnityEngine.AssetBundleManifest>(System.String.Empty);
ins.LoadAsset<UnityEngine.ScriptableObject>(System.String.Empty);
ins.LoadAsset<UnityEngine.Behaviour>(System.String.Empty);
ins.LoadAsset<UnityEngine.BillboardAsset>(System.String.Empty);
ins.LoadAsset<UnityEngine.BillboardRenderer>(System.String.Empty);
ins.LoadAsset<UnityEngine.Camera>(System.String.Empty);
// Base types such as Component, Behaviour and Renderer are listed alongside their subclasses on
// purpose of coverage by the code's shape. LoadAsset<Component> and LoadAsset<Camera> are two
// distinct closed methods, even though Camera derives from Component, so listing the base type
// does not stand in for its subclasses.
ins.LoadAsset<UnityEngine.Component>(System.String.Empty);
ins.LoadAsset<UnityEngine.ComputeShader>(System.String.Empty);
ins.LoadAsset<UnityEngine.FlareLayer>(System.String.Empty);
ins.LoadAsset<UnityEngine.GameObject>(System.String.Empty);
ins.LoadAsset<UnityEngine.OcclusionArea>(System.String.Empty);
ins.LoadAsset<UnityEngine.OcclusionPortal>(System.String.Empty);
ins.LoadAsset<UnityEngine.RenderSettings>(System.String.Empty);
ins.LoadAsset<UnityEngine.QualitySettings>(System.String.Empty);
ins.LoadAsset<UnityEngine.MeshFilter>(System.String.Empty);
ins.LoadAsset<UnityEngine.SkinnedMeshRenderer>(System.String.Empty);
ins.LoadAsset<UnityEngine.Flare>(System.String.Empty);
ins.LoadAsset<UnityEngine.LensFlare>(System.String.Empty);
ins.LoadAsset<UnityEngine.Renderer>(System.String.Empty);
ins.LoadAsset<UnityEngine.Projector>(System.String.Empty);
ins.LoadAsset<UnityEngine.Skybox>(System.String.Empty);
ins.LoadAsset<UnityEngine.TrailRenderer>(System.String.Empty);
ins.LoadAsset<UnityEngine.LineRenderer>(System.String.Empty);
ins.LoadAsset<UnityEngine.LightProbes>(System.String.Empty);
ins.LoadAsset<UnityEngine.LightmapSettings>(System.String.Empty);
ins.LoadAsset<UnityEngine.MeshRenderer>(System.String.Empty);
ins.LoadAsset<UnityEngine.GUIElement>(System.String.Empty);
ins.LoadAsset<UnityEngine.GUITexture>(System.String.Empty);
ins.LoadAsset<UnityEngine.GUILayer>(System.String.Empty);
ins.LoadAsset<UnityEngine.Light>(System.String.Empty);
ins.LoadAsset<UnityEngine.LightProbeGroup>(System.String.Empty);
ins.LoadAsset<UnityEngine.LightProbeProxyVolume>(System.String.Empty);
ins.LoadAsset<UnityEngine.LODGroup>(System.String.Empty);
ins.LoadAsset<UnityEngine.Mesh>(System.String.Empty);
ins.LoadAsset<UnityEngine.MonoBehaviour>(System.String.Empty);
ins.LoadAsset<UnityEngine.NetworkView>(System.String.Empty);
ins.LoadAsset<UnityEngine.ReflectionProbe>(System.String.Empty);
// GraphicsSettings is written with its namespace even though UnityEngine.Rendering is imported
// above. Either spelling names the same type and produces the same instantiation.
ins.LoadAsset<UnityEngine.Rendering.GraphicsSettings>(System.String.Empty);
ins.LoadAsset<UnityEngine.Shader>(System.String.Empty);
ins.LoadAsset<UnityEngine.Material>(System.String.Empty);
ins.LoadAsset<UnityEngine.ShaderVariantCollection>(System.String.Empty);
ins.LoadAsset<UnityEngine.Sprite>(System.String.Empty);
ins.LoadAsset<UnityEngine.SpriteRenderer>(System.String.Empty);
ins.LoadAsset<UnityEngine.ProceduralMaterial>(System.String.Empty);
ins.LoadAsset<UnityEngine.ProceduralTexture>(System.String.Empty);
ins.LoadAsset<UnityEngine.TextAsset>(System.String.Empty);
ins.LoadAsset<UnityEngine.Texture>(System.String.Empty);
ins.LoadAsset<UnityEngine.Texture2D>(System.String.Empty);
ins.LoadAsset<UnityEngine.Cubemap>(System.String.Empty);
ins.LoadAsset<UnityEngine.Texture3D>(System.String.Empty);
ins.LoadAsset<UnityEngine.Texture2DArray>(System.String.Empty);
ins.LoadAsset<UnityEngine.CubemapArray>(System.String.Empty);
ins.LoadAsset<UnityEngine.SparseTexture>(System.String.Empty);
ins.LoadAsset<UnityEngine.RenderTexture>(System.String.Empty);
ins.LoadAsset<UnityEngine.WindZone>(System.String.Empty);
ins.LoadAsset<UnityEngine.Transform>(System.String.Empty);
ins.LoadAsset<UnityEngine.RectTransform>(System.String.Empty);
ins.LoadAsset<UnityEngine.Rendering.SortingGroup>(System.String.Empty);
ins.LoadAsset<UnityEngine.ParticleSystem>(System.String.Empty);
ins.LoadAsset<UnityEngine.ParticleSystemRenderer>(System.String.Empty);
// The 3D physics types start here: bodies, joints, forces, colliders and materials. Each still
// satisfies the UnityEngine.Object constraint, since components and assets both derive from it.
ins.LoadAsset<UnityEngine.Rigidbody>(System.String.Empty);
ins.LoadAsset<UnityEngine.Joint>(System.String.Empty);
ins.LoadAsset<UnityEngine.HingeJoint>(System.String.Empty);
ins.LoadAsset<UnityEngine.SpringJoint>(System.String.Empty);
ins.LoadAsset<UnityEngine.FixedJoint>(System.String.Empty);
ins.LoadAsset<UnityEngine.CharacterJoint>(System.String.Empty);
ins.LoadAsset<UnityEngine.ConfigurableJoint>(System.String.Empty);
ins.LoadAsset<UnityEngine.ConstantForce>(System.String.Empty);
ins.LoadAsset<UnityEngine.Collider>(System.String.Empty);
ins.LoadAsset<UnityEngine.BoxCollider>(System.String.Empty);
ins.LoadAsset<UnityEngine.SphereCollider>(System.String.Empty);
ins.LoadAsset<UnityEngine.MeshCollider>(System.String.Empty);
ins.LoadAsset<UnityEngine.CapsuleCollider>(System.String.Empty);
ins.LoadAsset<UnityEngine.PhysicMaterial>(System.String.Empty);
ins.LoadAsset<UnityEngine.CharacterController>(System.String.Empty);
// The 2D physics family follows: colliders, joints, effectors and materials. Abstract bases such
// as Joint2D, Collider2D and Effector2D are valid type arguments because the constraint only asks
// for derivation from UnityEngine.Object, not for a concrete class.
ins.LoadAsset<UnityEngine.CircleCollider2D>(System.String.Empty);
ins.LoadAsset<UnityEngine.BoxCollider2D>(System.String.Empty);
ins.LoadAsset<UnityEngine.Joint2D>(System.String.Empty);
ins.LoadAsset<UnityEngine.AreaEffector2D>(System.String.Empty);
ins.LoadAsset<UnityEngine.PlatformEffector2D>(System.String.Empty);
ins.LoadAsset<UnityEngine.Rigidbody2D>(System.String.Empty);
ins.LoadAsset<UnityEngine.Collider2D>(System.String.Empty);
ins.LoadAsset<UnityEngine.EdgeCollider2D>(System.String.Empty);
ins.LoadAsset<UnityEngine.CapsuleCollider2D>(System.String.Empty);
ins.LoadAsset<UnityEngine.CompositeCollider2D>(System.String.Empty);
ins.LoadAsset<UnityEngine.PolygonCollider2D>(System.String.Empty);
ins.LoadAsset<UnityEngine.AnchoredJoint2D>(System.String.Empty);
ins.LoadAsset<UnityEngine.SpringJoint2D>(System.String.Empty);
ins.LoadAsset<UnityEngine.DistanceJoint2D>(System.String.Empty);
ins.LoadAsset<UnityEngine.FrictionJoint2D>(System.String.Empty);
ins.LoadAsset<UnityEngine.HingeJoint2D>(System.String.Empty);
ins.LoadAsset<UnityEngine.RelativeJoint2D>(System.String.Empty);
ins.LoadAsset<UnityEngine.SliderJoint2D>(System.String.Empty);
ins.LoadAsset<UnityEngine.TargetJoint2D>(System.String.Empty);
ins.LoadAsset<UnityEngine.FixedJoint2D>(System.String.Empty);
ins.LoadAsset<UnityEngine.WheelJoint2D>(System.String.Empty);
ins.LoadAsset<UnityEngine.PhysicsMaterial2D>(System.String.Empty);
ins.LoadAsset<UnityEngine.PhysicsUpdateBehaviour2D>(System.String.Empty);
ins.LoadAsset<UnityEngine.ConstantForce2D>(System.String.Empty);
ins.LoadAsset<UnityEngine.Effector2D>(System.String.Empty);
ins.LoadAsset<UnityEngine.BuoyancyEffector2D>(System.String.Empty);
ins.LoadAsset<UnityEngine.PointEffector2D>(System.String.Empty);
ins.LoadAsset<UnityEngine.SurfaceEffector2D>(System.String.Empty);
ins.LoadAsset<UnityEngine.WheelCollider>(System.String.Empty);
ins.LoadAsset<UnityEngine.Cloth>(System.String.Empty);
// NavMeshData, NavMeshAgent, NavMeshObstacle and OffMeshLink live in UnityEngine.AI. That
// namespace is imported, so the prefix is optional here and only spells out where the type is
// found.
ins.LoadAsset<UnityEngine.AI.NavMeshData>(System.String.Empty);
ins.LoadAsset<UnityEngine.AI.NavMeshAgent>(System.String.Empty);
ins.LoadAsset<UnityEngine.AI.NavMeshObstacle>(System.String.Empty);
ins.LoadAsset<UnityEngine.AI.OffMeshLink>(System.String.Empty);
ins.LoadAsset<UnityEngine.AudioSource>(System.String.Empty);
ins.LoadAsset<UnityEngine.AudioLowPassFilter>(System.String.Empty);
ins.LoadAsset<UnityEngine.AudioHighPassFilter>(System.String.Empty);
ins.LoadAsset<UnityEngine.AudioReverbFilter>(System.String.Empty);
ins.LoadAsset<UnityEngine.AudioClip>(System.String.Empty);
ins.LoadAsset<UnityEngine.AudioBehaviour>(System.String.Empty);
ins.LoadAsset<UnityEngine.AudioListener>(System.String.Empty);
ins.LoadAsset<UnityEngine.AudioReverbZone>(System.String.Empty);
ins.LoadAsset<UnityEngine.AudioDistortionFilter>(System.String.Empty);
ins.LoadAsset<UnityEngine.AudioEchoFilter>(System.String.Empty);
ins.LoadAsset<UnityEngine.AudioChorusFilter>(System.String.Empty);
// AudioMixer, AudioMixerSnapshot and AudioMixerGroup are in UnityEngine.Audio. No using directive
// covers that namespace, so these three lines must keep the prefix or they will not resolve.
ins.LoadAsset<UnityEngine.Audio.AudioMixer>(System.String.Empty);
ins.LoadAsset<UnityEngine.Audio.AudioMixerSnapshot>(System.String.Empty);
ins.LoadAsset<UnityEngine.Audio.AudioMixerGroup>(System.String.Empty);
ins.LoadAsset<UnityEngine.WebCamTexture>(System.String.Empty);
ins.LoadAsset<UnityEngine.Animator>(System.String.Empty);
ins.LoadAsset<UnityEngine.StateMachineBehaviour>(System.String.Empty);
ins.LoadAsset<UnityEngine.AnimatorOverrideController>(System.String.Empty);
ins.LoadAsset<UnityEngine.AnimationClip>(System.String.Empty);
ins.LoadAsset<UnityEngine.Animation>(System.String.Empty);
ins.LoadAsset<UnityEngine.RuntimeAnimatorController>(System.String.Empty);
ins.LoadAsset<UnityEngine.Avatar>(System.String.Empty);
ins.LoadAsset<UnityEngine.AvatarMask>(System.String.Empty);
ins.LoadAsset<UnityEngine.Motion>(System.String.Empty);
ins.LoadAsset<UnityEngine.TerrainData>(System.String.Empty);
ins.LoadAsset<UnityEngine.Terrain>(System.String.Empty);
ins.LoadAsset<UnityEngine.Tree>(System.String.Empty);
ins.LoadAsset<UnityEngine.GUIText>(System.String.Empty);
ins.LoadAsset<UnityEngine.TextMesh>(System.String.Empty);
ins.LoadAsset<UnityEngine.Font>(System.String.Empty);
ins.LoadAsset<UnityEngine.Canvas>(System.String.Empty);
ins.LoadAsset<UnityEngine.CanvasGroup>(System.String.Empty);
ins.LoadAsset<UnityEngine.CanvasRenderer>(System.String.Empty);
ins.LoadAsset<UnityEngine.TerrainCollider>(System.String.Empty);
ins.LoadAsset<UnityEngine.GUISkin>(System.String.Empty);
// The Networking, Video, PlayerConnection and Experimental.Rendering types also have no using
// directive and must stay fully qualified. Every type in this list has to exist in the engine
// assemblies the project compiles against. If one cannot be resolved, the whole file fails to
// build until that line is removed.
ins.LoadAsset<UnityEngine.Networking.Match.NetworkMatch>(System.String.Empty);
ins.LoadAsset<UnityEngine.Video.VideoPlayer>(System.String.Empty);
ins.LoadAsset<UnityEngine.Video.VideoClip>(System.String.Empty);
ins.LoadAsset<UnityEngine.Networking.PlayerConnection.PlayerConnection>(System.String.Empty);
ins.LoadAsset<UnityEngine.Experimental.Rendering.RenderPipelineAsset>(System.String.Empty);
// The EventSystems types are written with their namespace although UnityEngine.EventSystems is
// imported. Abstract bases such as BaseInputModule and BaseRaycaster are accepted for the same
// reason as the other abstract types above.
ins.LoadAsset<UnityEngine.EventSystems.EventSystem>(System.String.Empty);
ins.LoadAsset<UnityEngine.EventSystems.EventTrigger>(System.String.Empty);
ins.LoadAsset<UnityEngine.EventSystems.UIBehaviour>(System.String.Empty);
ins.LoadAsset<UnityEngine.EventSystems.BaseInput>(System.String.Empty);
ins.LoadAsset<UnityEngine.EventSystems.BaseInputModule>(System.String.Empty);
ins.LoadAsset<UnityEngine.EventSystems.PointerInputModule>(System.String.Empty);
ins.LoadAsset<UnityEngine.EventSystems.StandaloneInputModule>(System.String.Empty);
ins.LoadAsset<UnityEngine.EventSystems.BaseRaycaster>(System.String.Empty);
ins.LoadAsset<UnityEngine.EventSystems.Physics2DRaycaster>(System.String.Empty);
ins.LoadAsset<UnityEngine.EventSystems.PhysicsRaycaster>(System.String.Empty);
// The UnityEngine.UI components follow, including abstract bases such as Graphic, Selectable,
// LayoutGroup and BaseMeshEffect. Each one is its own instantiation, separate from those of its
// subclasses.
ins.LoadAsset<UnityEngine.UI.Button>(System.String.Empty);
ins.LoadAsset<UnityEngine.UI.Dropdown>(System.String.Empty);
ins.LoadAsset<UnityEngine.UI.Graphic>(System.String.Empty);
ins.LoadAsset<UnityEngine.UI.GraphicRaycaster>(System.String.Empty);
ins.LoadAsset<UnityEngine.UI.Image>(System.String.Empty);
ins.LoadAsset<UnityEngine.UI.InputField>(System.String.Empty);
ins.LoadAsset<UnityEngine.UI.Mask>(System.String.Empty);
ins.LoadAsset<UnityEngine.UI.MaskableGraphic>(System.String.Empty);
ins.LoadAsset<UnityEngine.UI.RawImage>(System.String.Empty);
ins.LoadAsset<UnityEngine.UI.RectMask2D>(System.String.Empty);
ins.LoadAsset<UnityEngine.UI.Scrollbar>(System.String.Empty);
ins.LoadAsset<UnityEngine.UI.ScrollRect>(System.String.Empty);
ins.LoadAsset<UnityEngine.UI.Selectable>(System.String.Empty);
ins.LoadAsset<UnityEngine.UI.Slider>(System.String.Empty);
ins.LoadAsset<UnityEngine.UI.Text>(System.String.Empty);
ins.LoadAsset<UnityEngine.UI.Toggle>(System.String.Empty);
ins.LoadAsset<UnityEngine.UI.ToggleGroup>(System.String.Empty);
ins.LoadAsset<UnityEngine.UI.AspectRatioFitter>(System.String.Empty);
ins.LoadAsset<UnityEngine.UI.CanvasScaler>(System.String.Empty);
ins.LoadAsset<UnityEngine.UI.ContentSizeFitter>(System.String.Empty);
ins.LoadAsset<UnityEngine.UI.GridLayoutGroup>(System.String.Empty);
ins.LoadAsset<UnityEngine.UI.HorizontalLayoutGroup>(System.String.Empty);
ins.LoadAsset<UnityEngine.UI.HorizontalOrVerticalLayoutGroup>(System.String.Empty);
ins.LoadAsset<UnityEngine.UI.LayoutElement>(System.String.Empty);
ins.LoadAsset<UnityEngine.UI.LayoutGroup>(System.String.Empty);
ins.LoadAsset<UnityEngine.UI.VerticalLayoutGroup>(System.String.Empty);
ins.LoadAsset<UnityEngine.UI.BaseMeshEffect>(System.String.Empty);
ins.LoadAsset<UnityEngine.UI.Outline>(System.String.Empty);
ins.LoadAsset<UnityEngine.UI.PositionAsUV1>(System.String.Empty);
ins.LoadAsset<UnityEngine.UI.Shadow>(System.String.Empty);
// From here the type arguments are mostly outside the UnityEngine namespaces. They must still
// derive from UnityEngine.Object to meet the constraint. Renaming, moving or deleting any of these
// classes means editing its line here, or this file stops compiling.
ins.LoadAsset<BuglyInit>(System.String.Empty);
// CameraShaker is fully qualified although EZCameraShake is imported. Both spellings resolve to
// the same type.
ins.LoadAsset<EZCameraShake.CameraShaker>(System.String.Empty);
// I2.CoroutineManager and I2.Loc.CoroutineManager share a simple name. Both lines need their full
// namespace to tell them apart, and they are two different types with two separate instantiations.
ins.LoadAsset<I2.CoroutineManager>(System.String.Empty);
ins.LoadAsset<I2.Loc.CoroutineManager>(System.String.Empty);
ins.LoadAsset<I2.Loc.LanguageSource>(System.String.Empty);
ins.LoadAsset<I2.Loc.Localize>(System.String.Empty);
ins.LoadAsset<I2.Loc.LocalizeDropdown>(System.String.Empty);
ins.LoadAsset<I2.Loc.AutoChangeCultureInfo>(System.String.Empty);
ins.LoadAsset<I2.Loc.LocalizationParamsManager>(System.String.Empty);
ins.LoadAsset<I2.Loc.RegisterGlobalParameters>(System.String.Empty);
ins.LoadAsset<I2.Loc.ResourceManager>(System.String.Empty);
ins.LoadAsset<I2.Loc.SetLanguage>(System.String.Empty);
// The type arguments from here onward are in the global namespace. They resolve without a using
// directive, and a type of the same name added to an imported namespace could make the short name
// ambiguous.
ins.LoadAsset<WeaponController>(System.String.Empty);
ins.LoadAsset<_BattleEffectSystem>(System.String.Empty);
ins.LoadAsset<_BattlePreload>(System.String.Empty);
ins.LoadAsset<__Game__>(System.String.Empty);
ins.LoadAsset<_ChangePlayerImg>(System.String.Empty);
ins.LoadAsset<_LoginBg>(System.String.Empty);
ins.LoadAsset<_LoginLogo>(System.String.Empty);
ins.LoadAsset<_OpDirector>(System.String.Empty);
ins.LoadAsset<_StartAnimation>(System.String.Empty);
ins.LoadAsset<TouchDrag>(System.String.Empty);
ins.LoadAsset<_CityTouchMove>(System.String.Empty);
ins.LoadAsset<_ModelClickable>(System.String.Empty);
ins.LoadAsset<_SubTitle>(System.String.Empty);
ins.LoadAsset<CameraToSpaceScroll>(System.String.Empty);
ins.LoadAsset<_LightPotRunner>(System.String.Empty);
ins.LoadAsset<_PirateAnim>(System.String.Empty);
// _TextCountNum and _TextCountNumber are two distinct names, so these two lines name two different
// instantiations.
ins.LoadAsset<_TextCountNum>(System.String.Empty);
ins.LoadAsset<_TextCountNumber>(System.String.Empty);
ins.LoadAsset<_TextCountTime>(System.String.Empty);
ins.LoadAsset<SetGridVisible>(System.String.Empty);
ins.LoadAsset<ImageShine>(System.String.Empty);
ins.LoadAsset<_SBG_broadcast>(System.String.Empty);
ins.LoadAsset<_SBG_fleetShip>(System.String.Empty);
ins.LoadAsset<_SBG_joinPanel>(System.String.Empty);
ins.LoadAsset<_SBG_planetPanel>(System.String.Empty);
ins.LoadAsset<_SpaceBattleGuide>(System.String.Empty);
ins.LoadAsset<_AreaBoard>(System.String.Empty);
ins.LoadAsset<_BaseWarpEffectControl>(System.String.Empty);
ins.LoadAsset<_FleetLine>(System.String.Empty);
ins.LoadAsset<_GalaxyRotate>(System.String.Empty);
ins.LoadAsset<_Galaxy_NameTag>(System.String.Empty);
ins.LoadAsset<_SpaceScroll>(System.String.Empty);
ins.LoadAsset<_WorldMeteor>(System.String.Empty);
ins.LoadAsset<HelloWorld>(System.String.Empty);
ins.LoadAsset<Invocation>(System.String.Empty);
ins.LoadAsset<DelegateDemo>(System.String.Empty);
ins.LoadAsset<Inheritance>(System.String.Empty);
ins.LoadAsset<CLRRedirectionDemo>(System.String.Empty);
ins.LoadAsset<CoroutineDemo>(System.String.Empty);
// Adaptor is reached through the MonoBehaviourAdapter qualifier. That qualifier is not imported by
// any using directive in this file, so it has to stay on this line.
ins.LoadAsset<MonoBehaviourAdapter.Adaptor>(System.String.Empty);
ins.LoadAsset<MonoBehaviourDemo>(System.String.Empty);
ins.LoadAsset<ReflectionDemo>(System.String.Empty);
ins.LoadAsset<LitJsonDemo>(System.String.Empty);
ins.LoadAsset<ValueTypeBindingDemo>(System.String.Empty);
ins.LoadAsset<AlwaysLookAtNextPosition>(System.String.Empty);
ins.LoadAsset<CameraShakerController>(System.String.Empty);
ins.LoadAsset<Delay>(System.String.Empty);
ins.LoadAsset<DelayDestroy>(System.String.Empty);
ins.LoadAsset<EffectOrderUtil>(System.String.Empty);
ins.LoadAsset<EffectTextGradient>(System.String.Empty);
ins.LoadAsset<BlurBg>(System.String.Empty);
ins.LoadAsset<BlurEffect>(System.String.Empty);
ins.LoadAsset<ModelAlpha>(System.String.Empty);
ins.LoadAsset<MovingTracker>(System.String.Empty);
ins.LoadAsset<Orbit2D>(System.String.Empty);
ins.LoadAsset<PrefabLightmapData>(System.String.Empty);
ins.LoadAsset<ShipDie>(System.String.Empty);
ins.LoadAsset<StarFlickering_world>(System.String.Empty);
ins.LoadAsset<TouchRotateModel>(System.String.Empty);
ins.LoadAsset<TrailDelayActive>(System.String.Empty);
ins.LoadAsset<UIDepth>(System.String.Empty);
ins.LoadAsset<_AnimationRandomDelay>(System.String.Empty);
ins.LoadAsset<_AnimatorContinueOnEnable>(System.String.Empty);
ins.LoadAsset<_BillBoard>(System.String.Empty);
ins.LoadAsset<_BillBoard_UpdatePerFrame>(System.String.Empty);
ins.LoadAsset<_CameraMove>(System.String.Empty);
ins.LoadAsset<_CameraMove_Galaxy>(System.String.Empty);
ins.LoadAsset<_ItemVisibleSetting>(System.String.Empty);
ins.LoadAsset<_WorldTouchPanel>(System.String.Empty);
// The types continue alphabetically only in short runs, so the line order gives no sorting rule to
// keep. A new type can go anywhere in the method without changing the result.
ins.LoadAsset<AudioManager>(System.String.Empty);
ins.LoadAsset<SoundTrigger>(System.String.Empty);
ins.LoadAsset<TimeManager>(System.String.Empty);
ins.LoadAsset<UpdateManager>(System.String.Empty);
ins.LoadAsset<_Scheduler>(System.String.Empty);
ins.LoadAsset<FeatureSwitch>(System.String.Empty);
ins.LoadAsset<_LoadingProfiler>(System.String.Empty);
ins.LoadAsset<_SwitchServerList>(System.String.Empty);
ins.LoadAsset<QuickLocalize>(System.String.Empty);
ins.LoadAsset<_JDHttp>(System.String.Empty);
ins.LoadAsset<_JDSocketManager>(System.String.Empty);
ins.LoadAsset<_NetworkLoading>(System.String.Empty);
ins.LoadAsset<_TouchBlockLayer>(System.String.Empty);
ins.LoadAsset<ReassignShader>(System.String.Empty);
ins.LoadAsset<_AssetsManager>(System.String.Empty);
ins.LoadAsset<LocalAccount>(System.String.Empty);
ins.LoadAsset<SDKCallback>(System.String.Empty);
ins.LoadAsset<CameraAdapt>(System.String.Empty);
ins.LoadAsset<ContinuousSlider>(System.String.Empty);
// EmptyButton is named through UnityEngine.UI. That namespace is imported, so the short name would
// resolve to the same type as long as no other visible namespace also declares an EmptyButton.
ins.LoadAsset<UnityEngine.UI.EmptyButton>(System.String.Empty);
ins.LoadAsset<InputFieldLimit>(System.String.Empty);
ins.LoadAsset<JDCanvasScaler>(System.String.Empty);
ins.LoadAsset<ObjectGroup>(System.String.Empty);
ins.LoadAsset<Text4Coord>(System.String.Empty);
ins.LoadAsset<TextUnderLine>(System.String.Empty);
ins.LoadAsset<UIPolygon>(System.String.Empty);
ins.LoadAsset<VerticalAdaptElement>(System.String.Empty);
ins.LoadAsset<CameraRotateRound>(System.String.Empty);
// _AlertError, _AlertLoading, _AlertOk and _AlertYesNo are four separate types, each needing its
// own line.
ins.LoadAsset<_AlertError>(System.String.Empty);
ins.LoadAsset<_AlertLoading>(System.String.Empty);
ins.LoadAsset<_AlertOk>(System.String.Empty);
ins.LoadAsset<_AlertYesNo>(System.String.Empty);
ins.LoadAsset<_FpsCounter>(System.String.Empty);
ins.LoadAsset<_Hint>(System.String.Empty);
ins.LoadAsset<_HintOld>(System.String.Empty);
ins.LoadAsset<Downloader>(System.String.Empty);
// This is the last call. Adding a type means adding one more line of the same shape. Listing a
// type twice still compiles but adds nothing, since both lines name the same closed method.
ins.LoadAsset<TestTemplate>(System.String.Empty);
}
}
