internal partial class CLR_StaticRef {
/// <summary>
/// Calls the list-filling overload of GetComponentsInChildren on the GameObject ins once for each
/// of 293 types, every time with a new empty list created on the spot. The types run from engine
/// components through physics, audio, UI, third-party and project types, and end with interfaces.
/// No list is stored in a variable, so each filled list becomes unreachable when its call returns.
/// The calls share no state, so their order does not change what any one of them finds. The method
/// returns nothing to its caller.
/// </summary>
public static void Method_GameObject_GetComponentsInChildren(UnityEngine.GameObject ins,System.Collections.Generic.List<UnityEngine.Component> arg_0) {
// The overload used on every line takes no includeInactive argument, so components on inactive
// descendants are left out. Both ins and its active children and deeper descendants are searched.
// If ins is null, this first call throws NullReferenceException and none of the later lookups run.
// Behaviour is a base class of many types below, such as Camera, Light, Animator and
// MonoBehaviour. So one component can appear in this list and in several later ones. Each list is
// separate, so that overlap never merges or double counts anything.
ins.GetComponentsInChildren<UnityEngine.Behaviour>(new System.Collections.Generic.List<UnityEngine.Behaviour> {});
// Every line repeats the whole search from ins down through its active descendants, and nothing
// found by one call is reused by another. With 293 lookups and, say, 40 active objects counting
// ins, one run of this method makes 293 walks over those 40 objects. It also allocates 293 lists
// that are dropped at once, so it costs far more than a single lookup for Component.
ins.GetComponentsInChildren<UnityEngine.BillboardRenderer>(new System.Collections.Generic.List<UnityEngine.BillboardRenderer> {});
ins.GetComponentsInChildren<UnityEngine.Camera>(new System.Collections.Generic.List<UnityEngine.Camera> {});
ins.GetComponentsInChildren<UnityEngine.FlareLayer>(new System.Collections.Generic.List<UnityEngine.FlareLayer> {});
ins.GetComponentsInChildren<UnityEngine.OcclusionArea>(new System.Collections.Generic.List<UnityEngine.OcclusionArea> {});
ins.GetComponentsInChildren<UnityEngine.OcclusionPortal>(new System.Collections.Generic.List<UnityEngine.OcclusionPortal> {});
ins.GetComponentsInChildren<UnityEngine.MeshFilter>(new System.Collections.Generic.List<UnityEngine.MeshFilter> {});
ins.GetComponentsInChildren<UnityEngine.SkinnedMeshRenderer>(new System.Collections.Generic.List<UnityEngine.SkinnedMeshRenderer> {});
ins.GetComponentsInChildren<UnityEngine.LensFlare>(new System.Collections.Generic.List<UnityEngine.LensFlare> {});
// A lookup by a base class also returns every derived component. MeshRenderer,
// SkinnedMeshRenderer, SpriteRenderer, LineRenderer, TrailRenderer and ParticleSystemRenderer all
// derive from Renderer. Worked case: a hierarchy with two MeshRenderers and one SpriteRenderer
// gives 3 entries here, 2 at the MeshRenderer line and 1 at the SpriteRenderer line. Each list
// comes from its own search, so these counts come out the same whatever order the lines are in.
ins.GetComponentsInChildren<UnityEngine.Renderer>(new System.Collections.Generic.List<UnityEngine.Renderer> {});
ins.GetComponentsInChildren<UnityEngine.Projector>(new System.Collections.Generic.List<UnityEngine.Projector> {});
ins.GetComponentsInChildren<UnityEngine.Skybox>(new System.Collections.Generic.List<UnityEngine.Skybox> {});
ins.GetComponentsInChildren<UnityEngine.TrailRenderer>(new System.Collections.Generic.List<UnityEngine.TrailRenderer> {});
ins.GetComponentsInChildren<UnityEngine.LineRenderer>(new System.Collections.Generic.List<UnityEngine.LineRenderer> {});
ins.GetComponentsInChildren<UnityEngine.MeshRenderer>(new System.Collections.Generic.List<UnityEngine.MeshRenderer> {});
ins.GetComponentsInChildren<UnityEngine.GUIElement>(new System.Collections.Generic.List<UnityEngine.GUIElement> {});
ins.GetComponentsInChildren<UnityEngine.GUITexture>(new System.Collections.Generic.List<UnityEngine.GUITexture> {});
ins.GetComponentsInChildren<UnityEngine.GUILayer>(new System.Collections.Generic.List<UnityEngine.GUILayer> {});
ins.GetComponentsInChildren<UnityEngine.Light>(new System.Collections.Generic.List<UnityEngine.Light> {});
ins.GetComponentsInChildren<UnityEngine.LightProbeGroup>(new System.Collections.Generic.List<UnityEngine.LightProbeGroup> {});
ins.GetComponentsInChildren<UnityEngine.LightProbeProxyVolume>(new System.Collections.Generic.List<UnityEngine.LightProbeProxyVolume> {});
ins.GetComponentsInChildren<UnityEngine.LODGroup>(new System.Collections.Generic.List<UnityEngine.LODGroup> {});
ins.GetComponentsInChildren<UnityEngine.MonoBehaviour>(new System.Collections.Generic.List<UnityEngine.MonoBehaviour> {});
ins.GetComponentsInChildren<UnityEngine.NetworkView>(new System.Collections.Generic.List<UnityEngine.NetworkView> {});
ins.GetComponentsInChildren<UnityEngine.ReflectionProbe>(new System.Collections.Generic.List<UnityEngine.ReflectionProbe> {});
ins.GetComponentsInChildren<UnityEngine.SpriteRenderer>(new System.Collections.Generic.List<UnityEngine.SpriteRenderer> {});
ins.GetComponentsInChildren<UnityEngine.WindZone>(new System.Collections.Generic.List<UnityEngine.WindZone> {});
// Every GameObject carries exactly one Transform, and RectTransform derives from Transform, so
// this lookup yields one entry per active object searched. Worked case: a root with four active
// children and no deeper objects, where one child is a UI element with a RectTransform. This line
// then finds 5 Transforms and the next line finds 1 RectTransform.
ins.GetComponentsInChildren<UnityEngine.Transform>(new System.Collections.Generic.List<UnityEngine.Transform> {});
ins.GetComponentsInChildren<UnityEngine.RectTransform>(new System.Collections.Generic.List<UnityEngine.RectTransform> {});
ins.GetComponentsInChildren<UnityEngine.Rendering.SortingGroup>(new System.Collections.Generic.List<UnityEngine.Rendering.SortingGroup> {});
// ParticleSystemRenderer derives from Renderer, so a particle object found on the next line is
// also counted by the Renderer lookup above. The ParticleSystem itself is not a Renderer and
// appears only here.
ins.GetComponentsInChildren<UnityEngine.ParticleSystem>(new System.Collections.Generic.List<UnityEngine.ParticleSystem> {});
ins.GetComponentsInChildren<UnityEngine.ParticleSystemRenderer>(new System.Collections.Generic.List<UnityEngine.ParticleSystemRenderer> {});
// The 3D physics types form two families. Joint is the base of HingeJoint, SpringJoint,
// FixedJoint, CharacterJoint and ConfigurableJoint. Collider is the base of the box, sphere, mesh
// and capsule colliders, CharacterController, WheelCollider and TerrainCollider. Worked case: one
// object with a BoxCollider and a CharacterController gives 2 entries at the Collider line and 1
// each at the BoxCollider and CharacterController lines.
ins.GetComponentsInChildren<UnityEngine.Rigidbody>(new System.Collections.Generic.List<UnityEngine.Rigidbody> {});
ins.GetComponentsInChildren<UnityEngine.Joint>(new System.Collections.Generic.List<UnityEngine.Joint> {});
ins.GetComponentsInChildren<UnityEngine.HingeJoint>(new System.Collections.Generic.List<UnityEngine.HingeJoint> {});
ins.GetComponentsInChildren<UnityEngine.SpringJoint>(new System.Collections.Generic.List<UnityEngine.SpringJoint> {});
ins.GetComponentsInChildren<UnityEngine.FixedJoint>(new System.Collections.Generic.List<UnityEngine.FixedJoint> {});
ins.GetComponentsInChildren<UnityEngine.CharacterJoint>(new System.Collections.Generic.List<UnityEngine.CharacterJoint> {});
ins.GetComponentsInChildren<UnityEngine.ConfigurableJoint>(new System.Collections.Generic.List<UnityEngine.ConfigurableJoint> {});
ins.GetComponentsInChildren<UnityEngine.ConstantForce>(new System.Collections.Generic.List<UnityEngine.ConstantForce> {});
ins.GetComponentsInChildren<UnityEngine.Collider>(new System.Collections.Generic.List<UnityEngine.Collider> {});
ins.GetComponentsInChildren<UnityEngine.BoxCollider>(new System.Collections.Generic.List<UnityEngine.BoxCollider> {});
ins.GetComponentsInChildren<UnityEngine.SphereCollider>(new System.Collections.Generic.List<UnityEngine.SphereCollider> {});
ins.GetComponentsInChildren<UnityEngine.MeshCollider>(new System.Collections.Generic.List<UnityEngine.MeshCollider> {});
ins.GetComponentsInChildren<UnityEngine.CapsuleCollider>(new System.Collections.Generic.List<UnityEngine.CapsuleCollider> {});
ins.GetComponentsInChildren<UnityEngine.CharacterController>(new System.Collections.Generic.List<UnityEngine.CharacterController> {});
// The 2D physics types come from their own hierarchy, separate from the 3D one. A BoxCollider
// never shows up in the Collider2D list, and a BoxCollider2D never shows up in the Collider list.
// Collider2D is the base of every 2D collider listed here, Joint2D of every 2D joint, and
// Effector2D of the area, platform, buoyancy, point and surface effectors.
ins.GetComponentsInChildren<UnityEngine.CircleCollider2D>(new System.Collections.Generic.List<UnityEngine.CircleCollider2D> {});
ins.GetComponentsInChildren<UnityEngine.BoxCollider2D>(new System.Collections.Generic.List<UnityEngine.BoxCollider2D> {});
ins.GetComponentsInChildren<UnityEngine.Joint2D>(new System.Collections.Generic.List<UnityEngine.Joint2D> {});
ins.GetComponentsInChildren<UnityEngine.AreaEffector2D>(new System.Collections.Generic.List<UnityEngine.AreaEffector2D> {});
ins.GetComponentsInChildren<UnityEngine.PlatformEffector2D>(new System.Collections.Generic.List<UnityEngine.PlatformEffector2D> {});
ins.GetComponentsInChildren<UnityEngine.Rigidbody2D>(new System.Collections.Generic.List<UnityEngine.Rigidbody2D> {});
ins.GetComponentsInChildren<UnityEngine.Collider2D>(new System.Collections.Generic.List<UnityEngine.Collider2D> {});
ins.GetComponentsInChildren<UnityEngine.EdgeCollider2D>(new System.Collections.Generic.List<UnityEngine.EdgeCollider2D> {});
ins.GetComponentsInChildren<UnityEngine.CapsuleCollider2D>(new System.Collections.Generic.List<UnityEngine.CapsuleCollider2D> {});
ins.GetComponentsInChildren<UnityEngine.CompositeCollider2D>(new System.Collections.Generic.List<UnityEngine.CompositeCollider2D> {});
ins.GetComponentsInChildren<UnityEngine.PolygonCollider2D>(new System.Collections.Generic.List<UnityEngine.PolygonCollider2D> {});
ins.GetComponentsInChildren<UnityEngine.AnchoredJoint2D>(new System.Collections.Generic.List<UnityEngine.AnchoredJoint2D> {});
ins.GetComponentsInChildren<UnityEngine.SpringJoint2D>(new System.Collections.Generic.List<UnityEngine.SpringJoint2D> {});
ins.GetComponentsInChildren<UnityEngine.DistanceJoint2D>(new System.Collections.Generic.List<UnityEngine.DistanceJoint2D> {});
ins.GetComponentsInChildren<UnityEngine.FrictionJoint2D>(new System.Collections.Generic.List<UnityEngine.FrictionJoint2D> {});
ins.GetComponentsInChildren<UnityEngine.HingeJoint2D>(new System.Collections.Generic.List<UnityEngine.HingeJoint2D> {});
ins.GetComponentsInChildren<UnityEngine.RelativeJoint2D>(new System.Collections.Generic.List<UnityEngine.RelativeJoint2D> {});
ins.GetComponentsInChildren<UnityEngine.SliderJoint2D>(new System.Collections.Generic.List<UnityEngine.SliderJoint2D> {});
ins.GetComponentsInChildren<UnityEngine.TargetJoint2D>(new System.Collections.Generic.List<UnityEngine.TargetJoint2D> {});
ins.GetComponentsInChildren<UnityEngine.FixedJoint2D>(new System.Collections.Generic.List<UnityEngine.FixedJoint2D> {});
ins.GetComponentsInChildren<UnityEngine.WheelJoint2D>(new System.Collections.Generic.List<UnityEngine.WheelJoint2D> {});
// ConstantForce2D derives from PhysicsUpdateBehaviour2D, so a ConstantForce2D is found both by
// this line and by the next.
ins.GetComponentsInChildren<UnityEngine.PhysicsUpdateBehaviour2D>(new System.Collections.Generic.List<UnityEngine.PhysicsUpdateBehaviour2D> {});
ins.GetComponentsInChildren<UnityEngine.ConstantForce2D>(new System.Collections.Generic.List<UnityEngine.ConstantForce2D> {});
ins.GetComponentsInChildren<UnityEngine.Effector2D>(new System.Collections.Generic.List<UnityEngine.Effector2D> {});
ins.GetComponentsInChildren<UnityEngine.BuoyancyEffector2D>(new System.Collections.Generic.List<UnityEngine.BuoyancyEffector2D> {});
ins.GetComponentsInChildren<UnityEngine.PointEffector2D>(new System.Collections.Generic.List<UnityEngine.PointEffector2D> {});
ins.GetComponentsInChildren<UnityEngine.SurfaceEffector2D>(new System.Collections.Generic.List<UnityEngine.SurfaceEffector2D> {});
ins.GetComponentsInChildren<UnityEngine.WheelCollider>(new System.Collections.Generic.List<UnityEngine.WheelCollider> {});
ins.GetComponentsInChildren<UnityEngine.Cloth>(new System.Collections.Generic.List<UnityEngine.Cloth> {});
// These types are written with their full UnityEngine.AI namespace. The line compiles only while
// that namespace and type can be resolved, and the same holds for every other fully qualified name
// in this method.
ins.GetComponentsInChildren<UnityEngine.AI.NavMeshAgent>(new System.Collections.Generic.List<UnityEngine.AI.NavMeshAgent> {});
ins.GetComponentsInChildren<UnityEngine.AI.NavMeshObstacle>(new System.Collections.Generic.List<UnityEngine.AI.NavMeshObstacle> {});
ins.GetComponentsInChildren<UnityEngine.AI.OffMeshLink>(new System.Collections.Generic.List<UnityEngine.AI.OffMeshLink> {});
// AudioSource and AudioListener both derive from AudioBehaviour. Worked case: two AudioSources and
// one AudioListener give 2 entries here, 3 at the AudioBehaviour line and 1 at the AudioListener
// line.
ins.GetComponentsInChildren<UnityEngine.AudioSource>(new System.Collections.Generic.List<UnityEngine.AudioSource> {});
ins.GetComponentsInChildren<UnityEngine.AudioLowPassFilter>(new System.Collections.Generic.List<UnityEngine.AudioLowPassFilter> {});
ins.GetComponentsInChildren<UnityEngine.AudioHighPassFilter>(new System.Collections.Generic.List<UnityEngine.AudioHighPassFilter> {});
ins.GetComponentsInChildren<UnityEngine.AudioReverbFilter>(new System.Collections.Generic.List<UnityEngine.AudioReverbFilter> {});
ins.GetComponentsInChildren<UnityEngine.AudioBehaviour>(new System.Collections.Generic.List<UnityEngine.AudioBehaviour> {});
ins.GetComponentsInChildren<UnityEngine.AudioListener>(new System.Collections.Generic.List<UnityEngine.AudioListener> {});
ins.GetComponentsInChildren<UnityEngine.AudioReverbZone>(new System.Collections.Generic.List<UnityEngine.AudioReverbZone> {});
ins.GetComponentsInChildren<UnityEngine.AudioDistortionFilter>(new System.Collections.Generic.List<UnityEngine.AudioDistortionFilter> {});
ins.GetComponentsInChildren<UnityEngine.AudioEchoFilter>(new System.Collections.Generic.List<UnityEngine.AudioEchoFilter> {});
ins.GetComponentsInChildren<UnityEngine.AudioChorusFilter>(new System.Collections.Generic.List<UnityEngine.AudioChorusFilter> {});
// Animator and Animation are unrelated component types, so an object with only an Animator is
// found here and not by the Animation lookup on the next line.
ins.GetComponentsInChildren<UnityEngine.Animator>(new System.Collections.Generic.List<UnityEngine.Animator> {});
ins.GetComponentsInChildren<UnityEngine.Animation>(new System.Collections.Generic.List<UnityEngine.Animation> {});
ins.GetComponentsInChildren<UnityEngine.Terrain>(new System.Collections.Generic.List<UnityEngine.Terrain> {});
ins.GetComponentsInChildren<UnityEngine.Tree>(new System.Collections.Generic.List<UnityEngine.Tree> {});
ins.GetComponentsInChildren<UnityEngine.GUIText>(new System.Collections.Generic.List<UnityEngine.GUIText> {});
ins.GetComponentsInChildren<UnityEngine.TextMesh>(new System.Collections.Generic.List<UnityEngine.TextMesh> {});
// Graphic requires a CanvasRenderer on the same object. So any Image, RawImage or Text found
// further down also adds one entry to the CanvasRenderer list two lines below.
ins.GetComponentsInChildren<UnityEngine.Canvas>(new System.Collections.Generic.List<UnityEngine.Canvas> {});
ins.GetComponentsInChildren<UnityEngine.CanvasGroup>(new System.Collections.Generic.List<UnityEngine.CanvasGroup> {});
ins.GetComponentsInChildren<UnityEngine.CanvasRenderer>(new System.Collections.Generic.List<UnityEngine.CanvasRenderer> {});
ins.GetComponentsInChildren<UnityEngine.TerrainCollider>(new System.Collections.Generic.List<UnityEngine.TerrainCollider> {});
ins.GetComponentsInChildren<UnityEngine.Networking.Match.NetworkMatch>(new System.Collections.Generic.List<UnityEngine.Networking.Match.NetworkMatch> {});
ins.GetComponentsInChildren<UnityEngine.Video.VideoPlayer>(new System.Collections.Generic.List<UnityEngine.Video.VideoPlayer> {});
// The input modules form a chain: StandaloneInputModule derives from PointerInputModule, which
// derives from BaseInputModule, which derives from UIBehaviour. One StandaloneInputModule is
// therefore counted by the UIBehaviour, BaseInputModule, PointerInputModule and
// StandaloneInputModule lines. In the same way, Physics2DRaycaster derives from PhysicsRaycaster,
// and both PhysicsRaycaster and GraphicRaycaster derive from BaseRaycaster.
ins.GetComponentsInChildren<UnityEngine.EventSystems.EventSystem>(new System.Collections.Generic.List<UnityEngine.EventSystems.EventSystem> {});
ins.GetComponentsInChildren<UnityEngine.EventSystems.EventTrigger>(new System.Collections.Generic.List<UnityEngine.EventSystems.EventTrigger> {});
ins.GetComponentsInChildren<UnityEngine.EventSystems.UIBehaviour>(new System.Collections.Generic.List<UnityEngine.EventSystems.UIBehaviour> {});
ins.GetComponentsInChildren<UnityEngine.EventSystems.BaseInput>(new System.Collections.Generic.List<UnityEngine.EventSystems.BaseInput> {});
ins.GetComponentsInChildren<UnityEngine.EventSystems.BaseInputModule>(new System.Collections.Generic.List<UnityEngine.EventSystems.BaseInputModule> {});
ins.GetComponentsInChildren<UnityEngine.EventSystems.PointerInputModule>(new System.Collections.Generic.List<UnityEngine.EventSystems.PointerInputModule> {});
ins.GetComponentsInChildren<UnityEngine.EventSystems.StandaloneInputModule>(new System.Collections.Generic.List<UnityEngine.EventSystems.StandaloneInputModule> {});
ins.GetComponentsInChildren<UnityEngine.EventSystems.BaseRaycaster>(new System.Collections.Generic.List<UnityEngine.EventSystems.BaseRaycaster> {});
ins.GetComponentsInChildren<UnityEngine.EventSystems.Physics2DRaycaster>(new System.Collections.Generic.List<UnityEngine.EventSystems.Physics2DRaycaster> {});
ins.GetComponentsInChildren<UnityEngine.EventSystems.PhysicsRaycaster>(new System.Collections.Generic.List<UnityEngine.EventSystems.PhysicsRaycaster> {});
// Button, Dropdown, InputField, Scrollbar, Slider and Toggle all derive from Selectable, and
// Image, RawImage and Text derive from MaskableGraphic and then Graphic. Worked case: one object
// holding a Button and an Image gives 2 entries at the UIBehaviour line. It gives 1 each at the
// Button, Selectable, Image, MaskableGraphic and Graphic lines, and 0 at the Text line.
ins.GetComponentsInChildren<UnityEngine.UI.Button>(new System.Collections.Generic.List<UnityEngine.UI.Button> {});
ins.GetComponentsInChildren<UnityEngine.UI.Dropdown>(new System.Collections.Generic.List<UnityEngine.UI.Dropdown> {});
ins.GetComponentsInChildren<UnityEngine.UI.Graphic>(new System.Collections.Generic.List<UnityEngine.UI.Graphic> {});
ins.GetComponentsInChildren<UnityEngine.UI.GraphicRaycaster>(new System.Collections.Generic.List<UnityEngine.UI.GraphicRaycaster> {});
ins.GetComponentsInChildren<UnityEngine.UI.Image>(new System.Collections.Generic.List<UnityEngine.UI.Image> {});
ins.GetComponentsInChildren<UnityEngine.UI.InputField>(new System.Collections.Generic.List<UnityEngine.UI.InputField> {});
ins.GetComponentsInChildren<UnityEngine.UI.Mask>(new System.Collections.Generic.List<UnityEngine.UI.Mask> {});
ins.GetComponentsInChildren<UnityEngine.UI.MaskableGraphic>(new System.Collections.Generic.List<UnityEngine.UI.MaskableGraphic> {});
ins.GetComponentsInChildren<UnityEngine.UI.RawImage>(new System.Collections.Generic.List<UnityEngine.UI.RawImage> {});
ins.GetComponentsInChildren<UnityEngine.UI.RectMask2D>(new System.Collections.Generic.List<UnityEngine.UI.RectMask2D> {});
ins.GetComponentsInChildren<UnityEngine.UI.Scrollbar>(new System.Collections.Generic.List<UnityEngine.UI.Scrollbar> {});
ins.GetComponentsInChildren<UnityEngine.UI.ScrollRect>(new System.Collections.Generic.List<UnityEngine.UI.ScrollRect> {});
ins.GetComponentsInChildren<UnityEngine.UI.Selectable>(new System.Collections.Generic.List<UnityEngine.UI.Selectable> {});
ins.GetComponentsInChildren<UnityEngine.UI.Slider>(new System.Collections.Generic.List<UnityEngine.UI.Slider> {});
ins.GetComponentsInChildren<UnityEngine.UI.Text>(new System.Collections.Generic.List<UnityEngine.UI.Text> {});
ins.GetComponentsInChildren<UnityEngine.UI.Toggle>(new System.Collections.Generic.List<UnityEngine.UI.Toggle> {});
ins.GetComponentsInChildren<UnityEngine.UI.ToggleGroup>(new System.Collections.Generic.List<UnityEngine.UI.ToggleGroup> {});
// LayoutGroup is the base of GridLayoutGroup and HorizontalOrVerticalLayoutGroup, and the latter
// is the base of both HorizontalLayoutGroup and VerticalLayoutGroup. Worked case: a single
// VerticalLayoutGroup gives 1 entry each at the HorizontalOrVerticalLayoutGroup, LayoutGroup and
// VerticalLayoutGroup lines, and 0 at the grid and horizontal lines.
ins.GetComponentsInChildren<UnityEngine.UI.AspectRatioFitter>(new System.Collections.Generic.List<UnityEngine.UI.AspectRatioFitter> {});
ins.GetComponentsInChildren<UnityEngine.UI.CanvasScaler>(new System.Collections.Generic.List<UnityEngine.UI.CanvasScaler> {});
ins.GetComponentsInChildren<UnityEngine.UI.ContentSizeFitter>(new System.Collections.Generic.List<UnityEngine.UI.ContentSizeFitter> {});
ins.GetComponentsInChildren<UnityEngine.UI.GridLayoutGroup>(new System.Collections.Generic.List<UnityEngine.UI.GridLayoutGroup> {});
ins.GetComponentsInChildren<UnityEngine.UI.HorizontalLayoutGroup>(new System.Collections.Generic.List<UnityEngine.UI.HorizontalLayoutGroup> {});
ins.GetComponentsInChildren<UnityEngine.UI.HorizontalOrVerticalLayoutGroup>(new System.Collections.Generic.List<UnityEngine.UI.HorizontalOrVerticalLayoutGroup> {});
ins.GetComponentsInChildren<UnityEngine.UI.LayoutElement>(new System.Collections.Generic.List<UnityEngine.UI.LayoutElement> {});
ins.GetComponentsInChildren<UnityEngine.UI.LayoutGroup>(new System.Collections.Generic.List<UnityEngine.UI.LayoutGroup> {});
ins.GetComponentsInChildren<UnityEngine.UI.VerticalLayoutGroup>(new System.Collections.Generic.List<UnityEngine.UI.VerticalLayoutGroup> {});
// Shadow and PositionAsUV1 derive from BaseMeshEffect, and Outline derives from Shadow. So one
// Outline is counted by this line, the Outline line and the Shadow line, while a PositionAsUV1 is
// counted only here and on its own line.
ins.GetComponentsInChildren<UnityEngine.UI.BaseMeshEffect>(new System.Collections.Generic.List<UnityEngine.UI.BaseMeshEffect> {});
ins.GetComponentsInChildren<UnityEngine.UI.Outline>(new System.Collections.Generic.List<UnityEngine.UI.Outline> {});
ins.GetComponentsInChildren<UnityEngine.UI.PositionAsUV1>(new System.Collections.Generic.List<UnityEngine.UI.PositionAsUV1> {});
ins.GetComponentsInChildren<UnityEngine.UI.Shadow>(new System.Collections.Generic.List<UnityEngine.UI.Shadow> {});
// From here on, most type arguments are project or third-party types used only as T. The file
// builds only while each name is declared and can be reached from CLR_StaticRef under the exact
// spelling used here. Renaming, moving or deleting any of these types requires editing its line to
// match.
ins.GetComponentsInChildren<BuglyInit>(new System.Collections.Generic.List<BuglyInit> {});
ins.GetComponentsInChildren<EZCameraShake.CameraShaker>(new System.Collections.Generic.List<EZCameraShake.CameraShaker> {});
// These two lines name two different CoroutineManager types, one in I2 and one in I2.Loc. Because
// each is written with its namespace, they stay two separate lookups and do not clash.
ins.GetComponentsInChildren<I2.CoroutineManager>(new System.Collections.Generic.List<I2.CoroutineManager> {});
ins.GetComponentsInChildren<I2.Loc.CoroutineManager>(new System.Collections.Generic.List<I2.Loc.CoroutineManager> {});
ins.GetComponentsInChildren<I2.Loc.LanguageSource>(new System.Collections.Generic.List<I2.Loc.LanguageSource> {});
ins.GetComponentsInChildren<I2.Loc.Localize>(new System.Collections.Generic.List<I2.Loc.Localize> {});
ins.GetComponentsInChildren<I2.Loc.LocalizeDropdown>(new System.Collections.Generic.List<I2.Loc.LocalizeDropdown> {});
ins.GetComponentsInChildren<I2.Loc.AutoChangeCultureInfo>(new System.Collections.Generic.List<I2.Loc.AutoChangeCultureInfo> {});
ins.GetComponentsInChildren<I2.Loc.LocalizationParamsManager>(new System.Collections.Generic.List<I2.Loc.LocalizationParamsManager> {});
ins.GetComponentsInChildren<I2.Loc.RegisterGlobalParameters>(new System.Collections.Generic.List<I2.Loc.RegisterGlobalParameters> {});
ins.GetComponentsInChildren<I2.Loc.ResourceManager>(new System.Collections.Generic.List<I2.Loc.ResourceManager> {});
ins.GetComponentsInChildren<I2.Loc.SetLanguage>(new System.Collections.Generic.List<I2.Loc.SetLanguage> {});
ins.GetComponentsInChildren<WeaponController>(new System.Collections.Generic.List<WeaponController> {});
ins.GetComponentsInChildren<_BattleEffectSystem>(new System.Collections.Generic.List<_BattleEffectSystem> {});
ins.GetComponentsInChildren<_BattlePreload>(new System.Collections.Generic.List<_BattlePreload> {});
ins.GetComponentsInChildren<__Game__>(new System.Collections.Generic.List<__Game__> {});
ins.GetComponentsInChildren<_ChangePlayerImg>(new System.Collections.Generic.List<_ChangePlayerImg> {});
ins.GetComponentsInChildren<_LoginBg>(new System.Collections.Generic.List<_LoginBg> {});
ins.GetComponentsInChildren<_LoginLogo>(new System.Collections.Generic.List<_LoginLogo> {});
ins.GetComponentsInChildren<_OpDirector>(new System.Collections.Generic.List<_OpDirector> {});
ins.GetComponentsInChildren<_StartAnimation>(new System.Collections.Generic.List<_StartAnimation> {});
ins.GetComponentsInChildren<TouchDrag>(new System.Collections.Generic.List<TouchDrag> {});
ins.GetComponentsInChildren<_CityTouchMove>(new System.Collections.Generic.List<_CityTouchMove> {});
ins.GetComponentsInChildren<_ModelClickable>(new System.Collections.Generic.List<_ModelClickable> {});
ins.GetComponentsInChildren<_SubTitle>(new System.Collections.Generic.List<_SubTitle> {});
ins.GetComponentsInChildren<CameraToSpaceScroll>(new System.Collections.Generic.List<CameraToSpaceScroll> {});
ins.GetComponentsInChildren<_LightPotRunner>(new System.Collections.Generic.List<_LightPotRunner> {});
ins.GetComponentsInChildren<_PirateAnim>(new System.Collections.Generic.List<_PirateAnim> {});
ins.GetComponentsInChildren<_TextCountNum>(new System.Collections.Generic.List<_TextCountNum> {});
ins.GetComponentsInChildren<_TextCountNumber>(new System.Collections.Generic.List<_TextCountNumber> {});
ins.GetComponentsInChildren<_TextCountTime>(new System.Collections.Generic.List<_TextCountTime> {});
ins.GetComponentsInChildren<SetGridVisible>(new System.Collections.Generic.List<SetGridVisible> {});
ins.GetComponentsInChildren<ImageShine>(new System.Collections.Generic.List<ImageShine> {});
ins.GetComponentsInChildren<_SBG_broadcast>(new System.Collections.Generic.List<_SBG_broadcast> {});
ins.GetComponentsInChildren<_SBG_fleetShip>(new System.Collections.Generic.List<_SBG_fleetShip> {});
ins.GetComponentsInChildren<_SBG_joinPanel>(new System.Collections.Generic.List<_SBG_joinPanel> {});
ins.GetComponentsInChildren<_SBG_planetPanel>(new System.Collections.Generic.List<_SBG_planetPanel> {});
ins.GetComponentsInChildren<_SpaceBattleGuide>(new System.Collections.Generic.List<_SpaceBattleGuide> {});
ins.GetComponentsInChildren<_AreaBoard>(new System.Collections.Generic.List<_AreaBoard> {});
ins.GetComponentsInChildren<_BaseWarpEffectControl>(new System.Collections.Generic.List<_BaseWarpEffectControl> {});
ins.GetComponentsInChildren<_FleetLine>(new System.Collections.Generic.List<_FleetLine> {});
ins.GetComponentsInChildren<_GalaxyRotate>(new System.Collections.Generic.List<_GalaxyRotate> {});
ins.GetComponentsInChildren<_Galaxy_NameTag>(new System.Collections.Generic.List<_Galaxy_NameTag> {});
ins.GetComponentsInChildren<_SpaceScroll>(new System.Collections.Generic.List<_SpaceScroll> {});
ins.GetComponentsInChildren<_WorldMeteor>(new System.Collections.Generic.List<_WorldMeteor> {});
ins.GetComponentsInChildren<HelloWorld>(new System.Collections.Generic.List<HelloWorld> {});
ins.GetComponentsInChildren<Invocation>(new System.Collections.Generic.List<Invocation> {});
ins.GetComponentsInChildren<DelegateDemo>(new System.Collections.Generic.List<DelegateDemo> {});
ins.GetComponentsInChildren<Inheritance>(new System.Collections.Generic.List<Inheritance> {});
ins.GetComponentsInChildren<CLRRedirectionDemo>(new System.Collections.Generic.List<CLRRedirectionDemo> {});
ins.GetComponentsInChildren<CoroutineDemo>(new System.Collections.Generic.List<CoroutineDemo> {});
// This type is reached through the qualifier MonoBehaviourAdapter. If that enclosing name changes,
// the qualifier on this line must change with it.
ins.GetComponentsInChildren<MonoBehaviourAdapter.Adaptor>(new System.Collections.Generic.List<MonoBehaviourAdapter.Adaptor> {});
ins.GetComponentsInChildren<MonoBehaviourDemo>(new System.Collections.Generic.List<MonoBehaviourDemo> {});
ins.GetComponentsInChildren<ReflectionDemo>(new System.Collections.Generic.List<ReflectionDemo> {});
ins.GetComponentsInChildren<LitJsonDemo>(new System.Collections.Generic.List<LitJsonDemo> {});
ins.GetComponentsInChildren<ValueTypeBindingDemo>(new System.Collections.Generic.List<ValueTypeBindingDemo> {});
ins.GetComponentsInChildren<AlwaysLookAtNextPosition>(new System.Collections.Generic.List<AlwaysLookAtNextPosition> {});
ins.GetComponentsInChildren<CameraShakerController>(new System.Collections.Generic.List<CameraShakerController> {});
ins.GetComponentsInChildren<Delay>(new System.Collections.Generic.List<Delay> {});
ins.GetComponentsInChildren<DelayDestroy>(new System.Collections.Generic.List<DelayDestroy> {});
ins.GetComponentsInChildren<EffectOrderUtil>(new System.Collections.Generic.List<EffectOrderUtil> {});
ins.GetComponentsInChildren<EffectTextGradient>(new System.Collections.Generic.List<EffectTextGradient> {});
ins.GetComponentsInChildren<BlurBg>(new System.Collections.Generic.List<BlurBg> {});
ins.GetComponentsInChildren<BlurEffect>(new System.Collections.Generic.List<BlurEffect> {});
ins.GetComponentsInChildren<ModelAlpha>(new System.Collections.Generic.List<ModelAlpha> {});
ins.GetComponentsInChildren<MovingTracker>(new System.Collections.Generic.List<MovingTracker> {});
ins.GetComponentsInChildren<Orbit2D>(new System.Collections.Generic.List<Orbit2D> {});
ins.GetComponentsInChildren<PrefabLightmapData>(new System.Collections.Generic.List<PrefabLightmapData> {});
ins.GetComponentsInChildren<ShipDie>(new System.Collections.Generic.List<ShipDie> {});
ins.GetComponentsInChildren<StarFlickering_world>(new System.Collections.Generic.List<StarFlickering_world> {});
ins.GetComponentsInChildren<TouchRotateModel>(new System.Collections.Generic.List<TouchRotateModel> {});
ins.GetComponentsInChildren<TrailDelayActive>(new System.Collections.Generic.List<TrailDelayActive> {});
ins.GetComponentsInChildren<UIDepth>(new System.Collections.Generic.List<UIDepth> {});
ins.GetComponentsInChildren<_AnimationRandomDelay>(new System.Collections.Generic.List<_AnimationRandomDelay> {});
ins.GetComponentsInChildren<_AnimatorContinueOnEnable>(new System.Collections.Generic.List<_AnimatorContinueOnEnable> {});
ins.GetComponentsInChildren<_BillBoard>(new System.Collections.Generic.List<_BillBoard> {});
ins.GetComponentsInChildren<_BillBoard_UpdatePerFrame>(new System.Collections.Generic.List<_BillBoard_UpdatePerFrame> {});
ins.GetComponentsInChildren<_CameraMove>(new System.Collections.Generic.List<_CameraMove> {});
ins.GetComponentsInChildren<_CameraMove_Galaxy>(new System.Collections.Generic.List<_CameraMove_Galaxy> {});
ins.GetComponentsInChildren<_ItemVisibleSetting>(new System.Collections.Generic.List<_ItemVisibleSetting> {});
ins.GetComponentsInChildren<_WorldTouchPanel>(new System.Collections.Generic.List<_WorldTouchPanel> {});
ins.GetComponentsInChildren<AudioManager>(new System.Collections.Generic.List<AudioManager> {});
ins.GetComponentsInChildren<SoundTrigger>(new System.Collections.Generic.List<SoundTrigger> {});
ins.GetComponentsInChildren<TimeManager>(new System.Collections.Generic.List<TimeManager> {});
ins.GetComponentsInChildren<UpdateManager>(new System.Collections.Generic.List<UpdateManager> {});
ins.GetComponentsInChildren<_Scheduler>(new System.Collections.Generic.List<_Scheduler> {});
ins.GetComponentsInChildren<FeatureSwitch>(new System.Collections.Generic.List<FeatureSwitch> {});
ins.GetComponentsInChildren<_LoadingProfiler>(new System.Collections.Generic.List<_LoadingProfiler> {});
ins.GetComponentsInChildren<_SwitchServerList>(new System.Collections.Generic.List<_SwitchServerList> {});
ins.GetComponentsInChildren<QuickLocalize>(new System.Collections.Generic.List<QuickLocalize> {});
ins.GetComponentsInChildren<_JDHttp>(new System.Collections.Generic.List<_JDHttp> {});
ins.GetComponentsInChildren<_JDSocketManager>(new System.Collections.Generic.List<_JDSocketManager> {});
ins.GetComponentsInChildren<_NetworkLoading>(new System.Collections.Generic.List<_NetworkLoading> {});
ins.GetComponentsInChildren<_TouchBlockLayer>(new System.Collections.Generic.List<_TouchBlockLayer> {});
ins.GetComponentsInChildren<ReassignShader>(new System.Collections.Generic.List<ReassignShader> {});
ins.GetComponentsInChildren<_AssetsManager>(new System.Collections.Generic.List<_AssetsManager> {});
ins.GetComponentsInChildren<LocalAccount>(new System.Collections.Generic.List<LocalAccount> {});
ins.GetComponentsInChildren<SDKCallback>(new System.Collections.Generic.List<SDKCallback> {});
ins.GetComponentsInChildren<CameraAdapt>(new System.Collections.Generic.List<CameraAdapt> {});
ins.GetComponentsInChildren<ContinuousSlider>(new System.Collections.Generic.List<ContinuousSlider> {});
ins.GetComponentsInChildren<UnityEngine.UI.EmptyButton>(new System.Collections.Generic.List<UnityEngine.UI.EmptyButton> {});
ins.GetComponentsInChildren<InputFieldLimit>(new System.Collections.Generic.List<InputFieldLimit> {});
ins.GetComponentsInChildren<JDCanvasScaler>(new System.Collections.Generic.List<JDCanvasScaler> {});
ins.GetComponentsInChildren<ObjectGroup>(new System.Collections.Generic.List<ObjectGroup> {});
ins.GetComponentsInChildren<Text4Coord>(new System.Collections.Generic.List<Text4Coord> {});
ins.GetComponentsInChildren<TextUnderLine>(new System.Collections.Generic.List<TextUnderLine> {});
ins.GetComponentsInChildren<UIPolygon>(new System.Collections.Generic.List<UIPolygon> {});
ins.GetComponentsInChildren<VerticalAdaptElement>(new System.Collections.Generic.List<VerticalAdaptElement> {});
ins.GetComponentsInChildren<CameraRotateRound>(new System.Collections.Generic.List<CameraRotateRound> {});
ins.GetComponentsInChildren<_AlertError>(new System.Collections.Generic.List<_AlertError> {});
ins.GetComponentsInChildren<_AlertLoading>(new System.Collections.Generic.List<_AlertLoading> {});
ins.GetComponentsInChildren<_AlertOk>(new System.Collections.Generic.List<_AlertOk> {});
ins.GetComponentsInChildren<_AlertYesNo>(new System.Collections.Generic.List<_AlertYesNo> {});
ins.GetComponentsInChildren<_FpsCounter>(new System.Collections.Generic.List<_FpsCounter> {});
ins.GetComponentsInChildren<_Hint>(new System.Collections.Generic.List<_Hint> {});
ins.GetComponentsInChildren<_HintOld>(new System.Collections.Generic.List<_HintOld> {});
ins.GetComponentsInChildren<Downloader>(new System.Collections.Generic.List<Downloader> {});
ins.GetComponentsInChildren<TestTemplate>(new System.Collections.Generic.List<TestTemplate> {});
// From here on, most type arguments are interfaces, and a lookup returns every component under ins
// whose class implements the interface. Transform implements IEnumerable. So every active object
// searched adds at least its Transform to this list, and the count here is never below the
// Transform count found earlier.
ins.GetComponentsInChildren<System.Collections.IEnumerable>(new System.Collections.Generic.List<System.Collections.IEnumerable> {});
// Image implements ICanvasRaycastFilter, so each Image counted earlier is counted here too.
// ISerializationCallbackReceiver and ILayoutElement further down also match Image.
ins.GetComponentsInChildren<UnityEngine.ICanvasRaycastFilter>(new System.Collections.Generic.List<UnityEngine.ICanvasRaycastFilter> {});
ins.GetComponentsInChildren<UnityEngine.EventSystems.IPointerEnterHandler>(new System.Collections.Generic.List<UnityEngine.EventSystems.IPointerEnterHandler> {});
// All the pointer, drag, selection, move, submit and cancel handler interfaces on the surrounding
// lines extend IEventSystemHandler. So this list holds every component found by any of them.
// Worked case: one Button is found by the pointer enter, exit, down, up and click handler lines,
// among others, and appears exactly once here.
ins.GetComponentsInChildren<UnityEngine.EventSystems.IEventSystemHandler>(new System.Collections.Generic.List<UnityEngine.EventSystems.IEventSystemHandler> {});
ins.GetComponentsInChildren<UnityEngine.EventSystems.IPointerExitHandler>(new System.Collections.Generic.List<UnityEngine.EventSystems.IPointerExitHandler> {});
ins.GetComponentsInChildren<UnityEngine.EventSystems.IPointerDownHandler>(new System.Collections.Generic.List<UnityEngine.EventSystems.IPointerDownHandler> {});
ins.GetComponentsInChildren<UnityEngine.EventSystems.IPointerUpHandler>(new System.Collections.Generic.List<UnityEngine.EventSystems.IPointerUpHandler> {});
ins.GetComponentsInChildren<UnityEngine.EventSystems.IPointerClickHandler>(new System.Collections.Generic.List<UnityEngine.EventSystems.IPointerClickHandler> {});
ins.GetComponentsInChildren<UnityEngine.EventSystems.IInitializePotentialDragHandler>(new System.Collections.Generic.List<UnityEngine.EventSystems.IInitializePotentialDragHandler> {});
ins.GetComponentsInChildren<UnityEngine.EventSystems.IBeginDragHandler>(new System.Collections.Generic.List<UnityEngine.EventSystems.IBeginDragHandler> {});
ins.GetComponentsInChildren<UnityEngine.EventSystems.IDragHandler>(new System.Collections.Generic.List<UnityEngine.EventSystems.IDragHandler> {});
ins.GetComponentsInChildren<UnityEngine.EventSystems.IEndDragHandler>(new System.Collections.Generic.List<UnityEngine.EventSystems.IEndDragHandler> {});
ins.GetComponentsInChildren<UnityEngine.EventSystems.IDropHandler>(new System.Collections.Generic.List<UnityEngine.EventSystems.IDropHandler> {});
ins.GetComponentsInChildren<UnityEngine.EventSystems.IScrollHandler>(new System.Collections.Generic.List<UnityEngine.EventSystems.IScrollHandler> {});
ins.GetComponentsInChildren<UnityEngine.EventSystems.IUpdateSelectedHandler>(new System.Collections.Generic.List<UnityEngine.EventSystems.IUpdateSelectedHandler> {});
ins.GetComponentsInChildren<UnityEngine.EventSystems.ISelectHandler>(new System.Collections.Generic.List<UnityEngine.EventSystems.ISelectHandler> {});
ins.GetComponentsInChildren<UnityEngine.EventSystems.IDeselectHandler>(new System.Collections.Generic.List<UnityEngine.EventSystems.IDeselectHandler> {});
ins.GetComponentsInChildren<UnityEngine.EventSystems.IMoveHandler>(new System.Collections.Generic.List<UnityEngine.EventSystems.IMoveHandler> {});
ins.GetComponentsInChildren<UnityEngine.EventSystems.ISubmitHandler>(new System.Collections.Generic.List<UnityEngine.EventSystems.ISubmitHandler> {});
ins.GetComponentsInChildren<UnityEngine.EventSystems.ICancelHandler>(new System.Collections.Generic.List<UnityEngine.EventSystems.ICancelHandler> {});
ins.GetComponentsInChildren<UnityEngine.UI.ICanvasElement>(new System.Collections.Generic.List<UnityEngine.UI.ICanvasElement> {});
ins.GetComponentsInChildren<UnityEngine.ISerializationCallbackReceiver>(new System.Collections.Generic.List<UnityEngine.ISerializationCallbackReceiver> {});
ins.GetComponentsInChildren<UnityEngine.UI.ILayoutElement>(new System.Collections.Generic.List<UnityEngine.UI.ILayoutElement> {});
// MaskableGraphic implements IClippable, IMaskable and IMaterialModifier, so each Image, RawImage
// or Text adds one entry to each of these three lists.
ins.GetComponentsInChildren<UnityEngine.UI.IClippable>(new System.Collections.Generic.List<UnityEngine.UI.IClippable> {});
ins.GetComponentsInChildren<UnityEngine.UI.IMaskable>(new System.Collections.Generic.List<UnityEngine.UI.IMaskable> {});
ins.GetComponentsInChildren<UnityEngine.UI.IMaterialModifier>(new System.Collections.Generic.List<UnityEngine.UI.IMaterialModifier> {});
ins.GetComponentsInChildren<UnityEngine.UI.IClipper>(new System.Collections.Generic.List<UnityEngine.UI.IClipper> {});
ins.GetComponentsInChildren<UnityEngine.UI.ILayoutGroup>(new System.Collections.Generic.List<UnityEngine.UI.ILayoutGroup> {});
// ILayoutGroup and ILayoutSelfController both extend ILayoutController. LayoutGroup implements the
// first, and ContentSizeFitter and AspectRatioFitter implement the second, so this list gathers
// both layout groups and fitters.
ins.GetComponentsInChildren<UnityEngine.UI.ILayoutController>(new System.Collections.Generic.List<UnityEngine.UI.ILayoutController> {});
ins.GetComponentsInChildren<UnityEngine.UI.ILayoutSelfController>(new System.Collections.Generic.List<UnityEngine.UI.ILayoutSelfController> {});
ins.GetComponentsInChildren<UnityEngine.UI.ILayoutIgnorer>(new System.Collections.Generic.List<UnityEngine.UI.ILayoutIgnorer> {});
// BaseMeshEffect implements IMeshModifier, so every Shadow, Outline or PositionAsUV1 found earlier
// appears here as well.
ins.GetComponentsInChildren<UnityEngine.UI.IMeshModifier>(new System.Collections.Generic.List<UnityEngine.UI.IMeshModifier> {});
ins.GetComponentsInChildren<I2.Loc.ILocalizationParamsManager>(new System.Collections.Generic.List<I2.Loc.ILocalizationParamsManager> {});
ins.GetComponentsInChildren<_PlanetEffect>(new System.Collections.Generic.List<_PlanetEffect> {});
// This last lookup ends the method. Since it returns void and none of the lists was stored, the
// caller sees ins and its components unchanged afterwards. What remains is the time spent and the
// discarded lists awaiting garbage collection.
ins.GetComponentsInChildren<ILRuntime.Runtime.Enviorment.CrossBindingAdaptorType>(new System.Collections.Generic.List<ILRuntime.Runtime.Enviorment.CrossBindingAdaptorType> {});
}
}
