/*
 * Runs UnityEngine.GameObject.GetComponentsInParent<T>() on one GameObject for each of 293 type
 * arguments and keeps none of the results. The type arguments run from engine components and UI
 * classes, through types from libraries and the project, to interfaces. Control goes straight down
 * one static method with no branches, loops, fields or shared state. Each call is independent, and
 * their order changes no result. Each call names a separate closed generic instantiation in
 * compiled code, and each also runs a real search, so calling the method costs time and allocates
 * arrays.
 */
using System.Collections.Generic;
using ILRuntime.Mono.Cecil;
using ILRuntime.Runtime.Enviorment;
using ILRuntime.Runtime.Intepreter;
using ILRuntime.Runtime.Stack;
using ILRuntime.Reflection;
using ILRuntime.CLR.Method;
using ILRuntime.CLR.TypeSystem;
using ILRuntime.CLR.Utils;
using UnityEngine;

using System.Text.RegularExpressions;
using UnityEngine.EventSystems;
using I2.Loc;


internal partial class CLR_StaticRef
{
    /// <summary>
    /// ins is the GameObject whose own components and its ancestors' components are searched.
    /// Nothing checks it for null, so a null reference makes the first call (on Behaviour) throw
    /// NullReferenceException before any later search runs. The method returns void and writes only
    /// its own locals, so its only lasting effects are those of the searches themselves, such as
    /// the arrays they allocate.
    /// </summary>
    public static void Method_GameObject_GetComponentsInParent(UnityEngine.GameObject ins)
    {
        // Every call here uses the parameterless overload, so components on inactive GameObjects
        // are not collected. Each call returns a T[] with the matches on ins and on its parents up
        // to the root, and Unity returns an empty array rather than null when nothing matches. A
        // type argument also matches its subclasses. For example, a Button on ins under a Canvas
        // on its parent puts both into this Behaviour array, and they show up again in the Button
        // and Canvas calls below.
        var GetComponentsInParent_0 = ins.GetComponentsInParent<UnityEngine.Behaviour>();
        var GetComponentsInParent_1 = ins.GetComponentsInParent<UnityEngine.BillboardRenderer>();
        var GetComponentsInParent_2 = ins.GetComponentsInParent<UnityEngine.Camera>();
        var GetComponentsInParent_3 = ins.GetComponentsInParent<UnityEngine.FlareLayer>();
        var GetComponentsInParent_4 = ins.GetComponentsInParent<UnityEngine.OcclusionArea>();
        var GetComponentsInParent_5 = ins.GetComponentsInParent<UnityEngine.OcclusionPortal>();
        // MeshFilter derives from Component, not Behaviour, so a MeshFilter never appears in the
        // Behaviour array above and is only found by this call.
        var GetComponentsInParent_6 = ins.GetComponentsInParent<UnityEngine.MeshFilter>();
        var GetComponentsInParent_7 = ins.GetComponentsInParent<UnityEngine.SkinnedMeshRenderer>();
        var GetComponentsInParent_8 = ins.GetComponentsInParent<UnityEngine.LensFlare>();
        // Renderer is the base class of BillboardRenderer, SkinnedMeshRenderer, TrailRenderer,
        // LineRenderer, MeshRenderer, SpriteRenderer and ParticleSystemRenderer. This array
        // therefore holds every renderer of those kinds on the chain. For example, a MeshRenderer
        // on the parent of ins and a SpriteRenderer on ins give two entries here and one each in
        // the narrower calls.
        var GetComponentsInParent_9 = ins.GetComponentsInParent<UnityEngine.Renderer>();
        var GetComponentsInParent_10 = ins.GetComponentsInParent<UnityEngine.Projector>();
        var GetComponentsInParent_11 = ins.GetComponentsInParent<UnityEngine.Skybox>();
        var GetComponentsInParent_12 = ins.GetComponentsInParent<UnityEngine.TrailRenderer>();
        var GetComponentsInParent_13 = ins.GetComponentsInParent<UnityEngine.LineRenderer>();
        var GetComponentsInParent_14 = ins.GetComponentsInParent<UnityEngine.MeshRenderer>();
        var GetComponentsInParent_15 = ins.GetComponentsInParent<UnityEngine.GUIElement>();
        var GetComponentsInParent_16 = ins.GetComponentsInParent<UnityEngine.GUITexture>();
        var GetComponentsInParent_17 = ins.GetComponentsInParent<UnityEngine.GUILayer>();
        var GetComponentsInParent_18 = ins.GetComponentsInParent<UnityEngine.Light>();
        var GetComponentsInParent_19 = ins.GetComponentsInParent<UnityEngine.LightProbeGroup>();
        var GetComponentsInParent_20 = ins.GetComponentsInParent<UnityEngine.LightProbeProxyVolume>();
        var GetComponentsInParent_21 = ins.GetComponentsInParent<UnityEngine.LODGroup>();
        // Any component whose class derives from MonoBehaviour matches here, whatever its concrete
        // type. So a script component that also fits a narrower call below is returned by both,
        // and the two arrays share the same component instances.
        var GetComponentsInParent_22 = ins.GetComponentsInParent<UnityEngine.MonoBehaviour>();
        var GetComponentsInParent_23 = ins.GetComponentsInParent<UnityEngine.NetworkView>();
        var GetComponentsInParent_24 = ins.GetComponentsInParent<UnityEngine.ReflectionProbe>();
        var GetComponentsInParent_25 = ins.GetComponentsInParent<UnityEngine.SpriteRenderer>();
        var GetComponentsInParent_26 = ins.GetComponentsInParent<UnityEngine.WindZone>();
        // A GameObject always carries exactly one Transform, either a Transform or a
        // RectTransform, which derives from it. So while ins is active in the hierarchy, this
        // array is never empty. For example, an active object two levels below the root yields
        // three entries: one for ins, one for its parent and one for the root.
        var GetComponentsInParent_27 = ins.GetComponentsInParent<UnityEngine.Transform>();
        // RectTransform is a Transform subclass, so its entries are a subset of those in the
        // Transform array. In the three-level example, if only ins and its parent carry
        // RectTransforms, this call returns two entries while the Transform call still returns
        // three.
        var GetComponentsInParent_28 = ins.GetComponentsInParent<UnityEngine.RectTransform>();
        var GetComponentsInParent_29 = ins.GetComponentsInParent<UnityEngine.Rendering.SortingGroup>();
        // ParticleSystem and ParticleSystemRenderer are requested separately. A particle object on
        // the chain shows up once in each of these two arrays and, through its renderer, in the
        // Renderer array as well.
        var GetComponentsInParent_30 = ins.GetComponentsInParent<UnityEngine.ParticleSystem>();
        var GetComponentsInParent_31 = ins.GetComponentsInParent<UnityEngine.ParticleSystemRenderer>();
        var GetComponentsInParent_32 = ins.GetComponentsInParent<UnityEngine.Rigidbody>();
        // Joint is the base of HingeJoint, SpringJoint, FixedJoint, CharacterJoint and
        // ConfigurableJoint. One HingeJoint found on the chain therefore lands both in this array
        // and in the HingeJoint array.
        var GetComponentsInParent_33 = ins.GetComponentsInParent<UnityEngine.Joint>();
        var GetComponentsInParent_34 = ins.GetComponentsInParent<UnityEngine.HingeJoint>();
        var GetComponentsInParent_35 = ins.GetComponentsInParent<UnityEngine.SpringJoint>();
        var GetComponentsInParent_36 = ins.GetComponentsInParent<UnityEngine.FixedJoint>();
        var GetComponentsInParent_37 = ins.GetComponentsInParent<UnityEngine.CharacterJoint>();
        var GetComponentsInParent_38 = ins.GetComponentsInParent<UnityEngine.ConfigurableJoint>();
        var GetComponentsInParent_39 = ins.GetComponentsInParent<UnityEngine.ConstantForce>();
        // Collider is the base of BoxCollider, SphereCollider, MeshCollider, CapsuleCollider,
        // CharacterController, WheelCollider and TerrainCollider. For example, a BoxCollider on
        // ins and a CharacterController on its parent give two entries here and one in each of the
        // matching narrower calls.
        var GetComponentsInParent_40 = ins.GetComponentsInParent<UnityEngine.Collider>();
        var GetComponentsInParent_41 = ins.GetComponentsInParent<UnityEngine.BoxCollider>();
        var GetComponentsInParent_42 = ins.GetComponentsInParent<UnityEngine.SphereCollider>();
        var GetComponentsInParent_43 = ins.GetComponentsInParent<UnityEngine.MeshCollider>();
        var GetComponentsInParent_44 = ins.GetComponentsInParent<UnityEngine.CapsuleCollider>();
        var GetComponentsInParent_45 = ins.GetComponentsInParent<UnityEngine.CharacterController>();
        // The 2D physics types start here. They are separate classes from the 3D ones, so a 2D
        // collider never appears in the Collider array and a 3D collider never appears in the
        // Collider2D array.
        var GetComponentsInParent_46 = ins.GetComponentsInParent<UnityEngine.CircleCollider2D>();
        var GetComponentsInParent_47 = ins.GetComponentsInParent<UnityEngine.BoxCollider2D>();
        // Joint2D is the base of AnchoredJoint2D and the other 2D joints. AnchoredJoint2D is in
        // turn the base of HingeJoint2D, among others. So one HingeJoint2D on the chain appears in
        // three arrays: Joint2D, AnchoredJoint2D and HingeJoint2D.
        var GetComponentsInParent_48 = ins.GetComponentsInParent<UnityEngine.Joint2D>();
        var GetComponentsInParent_49 = ins.GetComponentsInParent<UnityEngine.AreaEffector2D>();
        var GetComponentsInParent_50 = ins.GetComponentsInParent<UnityEngine.PlatformEffector2D>();
        var GetComponentsInParent_51 = ins.GetComponentsInParent<UnityEngine.Rigidbody2D>();
        // Collider2D is the base of CircleCollider2D, BoxCollider2D, EdgeCollider2D,
        // CapsuleCollider2D, CompositeCollider2D and PolygonCollider2D. For example, a
        // BoxCollider2D on the root and a PolygonCollider2D on ins give two entries here.
        var GetComponentsInParent_52 = ins.GetComponentsInParent<UnityEngine.Collider2D>();
        var GetComponentsInParent_53 = ins.GetComponentsInParent<UnityEngine.EdgeCollider2D>();
        var GetComponentsInParent_54 = ins.GetComponentsInParent<UnityEngine.CapsuleCollider2D>();
        var GetComponentsInParent_55 = ins.GetComponentsInParent<UnityEngine.CompositeCollider2D>();
        var GetComponentsInParent_56 = ins.GetComponentsInParent<UnityEngine.PolygonCollider2D>();
        var GetComponentsInParent_57 = ins.GetComponentsInParent<UnityEngine.AnchoredJoint2D>();
        var GetComponentsInParent_58 = ins.GetComponentsInParent<UnityEngine.SpringJoint2D>();
        var GetComponentsInParent_59 = ins.GetComponentsInParent<UnityEngine.DistanceJoint2D>();
        var GetComponentsInParent_60 = ins.GetComponentsInParent<UnityEngine.FrictionJoint2D>();
        var GetComponentsInParent_61 = ins.GetComponentsInParent<UnityEngine.HingeJoint2D>();
        var GetComponentsInParent_62 = ins.GetComponentsInParent<UnityEngine.RelativeJoint2D>();
        var GetComponentsInParent_63 = ins.GetComponentsInParent<UnityEngine.SliderJoint2D>();
        var GetComponentsInParent_64 = ins.GetComponentsInParent<UnityEngine.TargetJoint2D>();
        var GetComponentsInParent_65 = ins.GetComponentsInParent<UnityEngine.FixedJoint2D>();
        var GetComponentsInParent_66 = ins.GetComponentsInParent<UnityEngine.WheelJoint2D>();
        // ConstantForce2D derives from PhysicsUpdateBehaviour2D, so a ConstantForce2D on the chain
        // shows up in this array and in the ConstantForce2D array that follows.
        var GetComponentsInParent_67 = ins.GetComponentsInParent<UnityEngine.PhysicsUpdateBehaviour2D>();
        var GetComponentsInParent_68 = ins.GetComponentsInParent<UnityEngine.ConstantForce2D>();
        // Effector2D is the base of AreaEffector2D, PlatformEffector2D, BuoyancyEffector2D,
        // PointEffector2D and SurfaceEffector2D. This array therefore collects all five kinds
        // together.
        var GetComponentsInParent_69 = ins.GetComponentsInParent<UnityEngine.Effector2D>();
        var GetComponentsInParent_70 = ins.GetComponentsInParent<UnityEngine.BuoyancyEffector2D>();
        var GetComponentsInParent_71 = ins.GetComponentsInParent<UnityEngine.PointEffector2D>();
        var GetComponentsInParent_72 = ins.GetComponentsInParent<UnityEngine.SurfaceEffector2D>();
        // WheelCollider is a 3D Collider subclass, so its entries also appear in the earlier
        // Collider array even though it is requested here, apart from the other colliders.
        var GetComponentsInParent_73 = ins.GetComponentsInParent<UnityEngine.WheelCollider>();
        var GetComponentsInParent_74 = ins.GetComponentsInParent<UnityEngine.Cloth>();
        var GetComponentsInParent_75 = ins.GetComponentsInParent<UnityEngine.AI.NavMeshAgent>();
        var GetComponentsInParent_76 = ins.GetComponentsInParent<UnityEngine.AI.NavMeshObstacle>();
        var GetComponentsInParent_77 = ins.GetComponentsInParent<UnityEngine.AI.OffMeshLink>();
        var GetComponentsInParent_78 = ins.GetComponentsInParent<UnityEngine.AudioSource>();
        var GetComponentsInParent_79 = ins.GetComponentsInParent<UnityEngine.AudioLowPassFilter>();
        var GetComponentsInParent_80 = ins.GetComponentsInParent<UnityEngine.AudioHighPassFilter>();
        var GetComponentsInParent_81 = ins.GetComponentsInParent<UnityEngine.AudioReverbFilter>();
        // AudioBehaviour is requested after AudioSource, and an AudioSource on the chain appears
        // in both arrays. This order does not matter, because no call reads another call's result.
        var GetComponentsInParent_82 = ins.GetComponentsInParent<UnityEngine.AudioBehaviour>();
        var GetComponentsInParent_83 = ins.GetComponentsInParent<UnityEngine.AudioListener>();
        var GetComponentsInParent_84 = ins.GetComponentsInParent<UnityEngine.AudioReverbZone>();
        var GetComponentsInParent_85 = ins.GetComponentsInParent<UnityEngine.AudioDistortionFilter>();
        var GetComponentsInParent_86 = ins.GetComponentsInParent<UnityEngine.AudioEchoFilter>();
        var GetComponentsInParent_87 = ins.GetComponentsInParent<UnityEngine.AudioChorusFilter>();
        var GetComponentsInParent_88 = ins.GetComponentsInParent<UnityEngine.Animator>();
        var GetComponentsInParent_89 = ins.GetComponentsInParent<UnityEngine.Animation>();
        var GetComponentsInParent_90 = ins.GetComponentsInParent<UnityEngine.Terrain>();
        var GetComponentsInParent_91 = ins.GetComponentsInParent<UnityEngine.Tree>();
        var GetComponentsInParent_92 = ins.GetComponentsInParent<UnityEngine.GUIText>();
        var GetComponentsInParent_93 = ins.GetComponentsInParent<UnityEngine.TextMesh>();
        // Canvas and CanvasGroup are Behaviours, while CanvasRenderer is a plain Component. So
        // only the first two can also appear in the Behaviour array.
        var GetComponentsInParent_94 = ins.GetComponentsInParent<UnityEngine.Canvas>();
        var GetComponentsInParent_95 = ins.GetComponentsInParent<UnityEngine.CanvasGroup>();
        var GetComponentsInParent_96 = ins.GetComponentsInParent<UnityEngine.CanvasRenderer>();
        var GetComponentsInParent_97 = ins.GetComponentsInParent<UnityEngine.TerrainCollider>();
        var GetComponentsInParent_98 = ins.GetComponentsInParent<UnityEngine.Networking.Match.NetworkMatch>();
        var GetComponentsInParent_99 = ins.GetComponentsInParent<UnityEngine.Video.VideoPlayer>();
        var GetComponentsInParent_100 = ins.GetComponentsInParent<UnityEngine.EventSystems.EventSystem>();
        var GetComponentsInParent_101 = ins.GetComponentsInParent<UnityEngine.EventSystems.EventTrigger>();
        // UIBehaviour is the base of EventSystem, the input modules, the raycasters and the
        // UnityEngine.UI components requested below. Its array is therefore the widest of this
        // group and overlaps nearly every call down to the mesh effects.
        var GetComponentsInParent_102 = ins.GetComponentsInParent<UnityEngine.EventSystems.UIBehaviour>();
        var GetComponentsInParent_103 = ins.GetComponentsInParent<UnityEngine.EventSystems.BaseInput>();
        // BaseInputModule, PointerInputModule and StandaloneInputModule form a chain of
        // subclasses, so one StandaloneInputModule on the chain is returned by all three calls.
        var GetComponentsInParent_104 = ins.GetComponentsInParent<UnityEngine.EventSystems.BaseInputModule>();
        var GetComponentsInParent_105 = ins.GetComponentsInParent<UnityEngine.EventSystems.PointerInputModule>();
        var GetComponentsInParent_106 = ins.GetComponentsInParent<UnityEngine.EventSystems.StandaloneInputModule>();
        // PhysicsRaycaster and Physics2DRaycaster derive from BaseRaycaster, and so does
        // GraphicRaycaster further down. So this array gathers the raycasters of all three kinds.
        var GetComponentsInParent_107 = ins.GetComponentsInParent<UnityEngine.EventSystems.BaseRaycaster>();
        var GetComponentsInParent_108 = ins.GetComponentsInParent<UnityEngine.EventSystems.Physics2DRaycaster>();
        var GetComponentsInParent_109 = ins.GetComponentsInParent<UnityEngine.EventSystems.PhysicsRaycaster>();
        var GetComponentsInParent_110 = ins.GetComponentsInParent<UnityEngine.UI.Button>();
        var GetComponentsInParent_111 = ins.GetComponentsInParent<UnityEngine.UI.Dropdown>();
        // Graphic is the base of MaskableGraphic, which is the base of Image, RawImage and Text.
        // For example, an Image on ins and a Text on its parent give two entries in both the
        // Graphic and MaskableGraphic arrays, and one entry in each of the Image and Text arrays.
        var GetComponentsInParent_112 = ins.GetComponentsInParent<UnityEngine.UI.Graphic>();
        var GetComponentsInParent_113 = ins.GetComponentsInParent<UnityEngine.UI.GraphicRaycaster>();
        var GetComponentsInParent_114 = ins.GetComponentsInParent<UnityEngine.UI.Image>();
        var GetComponentsInParent_115 = ins.GetComponentsInParent<UnityEngine.UI.InputField>();
        var GetComponentsInParent_116 = ins.GetComponentsInParent<UnityEngine.UI.Mask>();
        var GetComponentsInParent_117 = ins.GetComponentsInParent<UnityEngine.UI.MaskableGraphic>();
        var GetComponentsInParent_118 = ins.GetComponentsInParent<UnityEngine.UI.RawImage>();
        var GetComponentsInParent_119 = ins.GetComponentsInParent<UnityEngine.UI.RectMask2D>();
        var GetComponentsInParent_120 = ins.GetComponentsInParent<UnityEngine.UI.Scrollbar>();
        var GetComponentsInParent_121 = ins.GetComponentsInParent<UnityEngine.UI.ScrollRect>();
        // Selectable is the base of Button, Dropdown, InputField, Scrollbar, Slider and Toggle. A
        // Toggle on the chain is therefore returned both here and by the Toggle call.
        var GetComponentsInParent_122 = ins.GetComponentsInParent<UnityEngine.UI.Selectable>();
        var GetComponentsInParent_123 = ins.GetComponentsInParent<UnityEngine.UI.Slider>();
        var GetComponentsInParent_124 = ins.GetComponentsInParent<UnityEngine.UI.Text>();
        var GetComponentsInParent_125 = ins.GetComponentsInParent<UnityEngine.UI.Toggle>();
        var GetComponentsInParent_126 = ins.GetComponentsInParent<UnityEngine.UI.ToggleGroup>();
        var GetComponentsInParent_127 = ins.GetComponentsInParent<UnityEngine.UI.AspectRatioFitter>();
        var GetComponentsInParent_128 = ins.GetComponentsInParent<UnityEngine.UI.CanvasScaler>();
        var GetComponentsInParent_129 = ins.GetComponentsInParent<UnityEngine.UI.ContentSizeFitter>();
        var GetComponentsInParent_130 = ins.GetComponentsInParent<UnityEngine.UI.GridLayoutGroup>();
        var GetComponentsInParent_131 = ins.GetComponentsInParent<UnityEngine.UI.HorizontalLayoutGroup>();
        // LayoutGroup is the base of HorizontalOrVerticalLayoutGroup and GridLayoutGroup.
        // HorizontalOrVerticalLayoutGroup is in turn the base of HorizontalLayoutGroup and
        // VerticalLayoutGroup. So a VerticalLayoutGroup on the chain appears in three arrays.
        var GetComponentsInParent_132 = ins.GetComponentsInParent<UnityEngine.UI.HorizontalOrVerticalLayoutGroup>();
        var GetComponentsInParent_133 = ins.GetComponentsInParent<UnityEngine.UI.LayoutElement>();
        var GetComponentsInParent_134 = ins.GetComponentsInParent<UnityEngine.UI.LayoutGroup>();
        var GetComponentsInParent_135 = ins.GetComponentsInParent<UnityEngine.UI.VerticalLayoutGroup>();
        // BaseMeshEffect is the base of Shadow and PositionAsUV1, and Outline derives from Shadow.
        // So an Outline on the chain appears in the BaseMeshEffect, Shadow and Outline arrays.
        var GetComponentsInParent_136 = ins.GetComponentsInParent<UnityEngine.UI.BaseMeshEffect>();
        var GetComponentsInParent_137 = ins.GetComponentsInParent<UnityEngine.UI.Outline>();
        var GetComponentsInParent_138 = ins.GetComponentsInParent<UnityEngine.UI.PositionAsUV1>();
        var GetComponentsInParent_139 = ins.GetComponentsInParent<UnityEngine.UI.Shadow>();
        // From here on, the type arguments are declared outside the engine, in libraries such as
        // I2.Loc and in the project itself. GetComponentsInParent<T> puts no constraint on T, so
        // every such name compiles here. Whether a call returns anything depends on what each type
        // derives from, as set by its own declaration.
        var GetComponentsInParent_140 = ins.GetComponentsInParent<BuglyInit>();
        var GetComponentsInParent_141 = ins.GetComponentsInParent<EZCameraShake.CameraShaker>();
        // Two types named CoroutineManager are requested, one in I2 and one in I2.Loc. They are
        // distinct types and give distinct arrays. Only I2.Loc is imported, so without the prefix
        // the bare name would resolve to the I2.Loc one.
        var GetComponentsInParent_142 = ins.GetComponentsInParent<I2.CoroutineManager>();
        var GetComponentsInParent_143 = ins.GetComponentsInParent<I2.Loc.CoroutineManager>();
        var GetComponentsInParent_144 = ins.GetComponentsInParent<I2.Loc.LanguageSource>();
        var GetComponentsInParent_145 = ins.GetComponentsInParent<I2.Loc.Localize>();
        var GetComponentsInParent_146 = ins.GetComponentsInParent<I2.Loc.LocalizeDropdown>();
        var GetComponentsInParent_147 = ins.GetComponentsInParent<I2.Loc.AutoChangeCultureInfo>();
        var GetComponentsInParent_148 = ins.GetComponentsInParent<I2.Loc.LocalizationParamsManager>();
        var GetComponentsInParent_149 = ins.GetComponentsInParent<I2.Loc.RegisterGlobalParameters>();
        var GetComponentsInParent_150 = ins.GetComponentsInParent<I2.Loc.ResourceManager>();
        var GetComponentsInParent_151 = ins.GetComponentsInParent<I2.Loc.SetLanguage>();
        var GetComponentsInParent_152 = ins.GetComponentsInParent<WeaponController>();
        var GetComponentsInParent_153 = ins.GetComponentsInParent<_BattleEffectSystem>();
        var GetComponentsInParent_154 = ins.GetComponentsInParent<_BattlePreload>();
        var GetComponentsInParent_155 = ins.GetComponentsInParent<__Game__>();
        var GetComponentsInParent_156 = ins.GetComponentsInParent<_ChangePlayerImg>();
        var GetComponentsInParent_157 = ins.GetComponentsInParent<_LoginBg>();
        var GetComponentsInParent_158 = ins.GetComponentsInParent<_LoginLogo>();
        var GetComponentsInParent_159 = ins.GetComponentsInParent<_OpDirector>();
        var GetComponentsInParent_160 = ins.GetComponentsInParent<_StartAnimation>();
        var GetComponentsInParent_161 = ins.GetComponentsInParent<TouchDrag>();
        var GetComponentsInParent_162 = ins.GetComponentsInParent<_CityTouchMove>();
        var GetComponentsInParent_163 = ins.GetComponentsInParent<_ModelClickable>();
        var GetComponentsInParent_164 = ins.GetComponentsInParent<_SubTitle>();
        var GetComponentsInParent_165 = ins.GetComponentsInParent<CameraToSpaceScroll>();
        var GetComponentsInParent_166 = ins.GetComponentsInParent<_LightPotRunner>();
        var GetComponentsInParent_167 = ins.GetComponentsInParent<_PirateAnim>();
        var GetComponentsInParent_168 = ins.GetComponentsInParent<_TextCountNum>();
        var GetComponentsInParent_169 = ins.GetComponentsInParent<_TextCountNumber>();
        var GetComponentsInParent_170 = ins.GetComponentsInParent<_TextCountTime>();
        var GetComponentsInParent_171 = ins.GetComponentsInParent<SetGridVisible>();
        var GetComponentsInParent_172 = ins.GetComponentsInParent<ImageShine>();
        var GetComponentsInParent_173 = ins.GetComponentsInParent<_SBG_broadcast>();
        var GetComponentsInParent_174 = ins.GetComponentsInParent<_SBG_fleetShip>();
        var GetComponentsInParent_175 = ins.GetComponentsInParent<_SBG_joinPanel>();
        var GetComponentsInParent_176 = ins.GetComponentsInParent<_SBG_planetPanel>();
        var GetComponentsInParent_177 = ins.GetComponentsInParent<_SpaceBattleGuide>();
        var GetComponentsInParent_178 = ins.GetComponentsInParent<_AreaBoard>();
        var GetComponentsInParent_179 = ins.GetComponentsInParent<_BaseWarpEffectControl>();
        var GetComponentsInParent_180 = ins.GetComponentsInParent<_FleetLine>();
        var GetComponentsInParent_181 = ins.GetComponentsInParent<_GalaxyRotate>();
        var GetComponentsInParent_182 = ins.GetComponentsInParent<_Galaxy_NameTag>();
        var GetComponentsInParent_183 = ins.GetComponentsInParent<_SpaceScroll>();
        var GetComponentsInParent_184 = ins.GetComponentsInParent<_WorldMeteor>();
        var GetComponentsInParent_185 = ins.GetComponentsInParent<HelloWorld>();
        var GetComponentsInParent_186 = ins.GetComponentsInParent<Invocation>();
        var GetComponentsInParent_187 = ins.GetComponentsInParent<DelegateDemo>();
        var GetComponentsInParent_188 = ins.GetComponentsInParent<Inheritance>();
        var GetComponentsInParent_189 = ins.GetComponentsInParent<CLRRedirectionDemo>();
        var GetComponentsInParent_190 = ins.GetComponentsInParent<CoroutineDemo>();
        // A nested type is written as Outer.Inner. As a type argument it behaves like any other
        // class, and only components of that exact class or a subclass of it match.
        var GetComponentsInParent_191 = ins.GetComponentsInParent<MonoBehaviourAdapter.Adaptor>();
        var GetComponentsInParent_192 = ins.GetComponentsInParent<MonoBehaviourDemo>();
        var GetComponentsInParent_193 = ins.GetComponentsInParent<ReflectionDemo>();
        var GetComponentsInParent_194 = ins.GetComponentsInParent<LitJsonDemo>();
        var GetComponentsInParent_195 = ins.GetComponentsInParent<ValueTypeBindingDemo>();
        var GetComponentsInParent_196 = ins.GetComponentsInParent<AlwaysLookAtNextPosition>();
        var GetComponentsInParent_197 = ins.GetComponentsInParent<CameraShakerController>();
        var GetComponentsInParent_198 = ins.GetComponentsInParent<Delay>();
        var GetComponentsInParent_199 = ins.GetComponentsInParent<DelayDestroy>();
        var GetComponentsInParent_200 = ins.GetComponentsInParent<EffectOrderUtil>();
        var GetComponentsInParent_201 = ins.GetComponentsInParent<EffectTextGradient>();
        var GetComponentsInParent_202 = ins.GetComponentsInParent<BlurBg>();
        var GetComponentsInParent_203 = ins.GetComponentsInParent<BlurEffect>();
        var GetComponentsInParent_204 = ins.GetComponentsInParent<ModelAlpha>();
        var GetComponentsInParent_205 = ins.GetComponentsInParent<MovingTracker>();
        var GetComponentsInParent_206 = ins.GetComponentsInParent<Orbit2D>();
        var GetComponentsInParent_207 = ins.GetComponentsInParent<PrefabLightmapData>();
        var GetComponentsInParent_208 = ins.GetComponentsInParent<ShipDie>();
        var GetComponentsInParent_209 = ins.GetComponentsInParent<StarFlickering_world>();
        var GetComponentsInParent_210 = ins.GetComponentsInParent<TouchRotateModel>();
        var GetComponentsInParent_211 = ins.GetComponentsInParent<TrailDelayActive>();
        var GetComponentsInParent_212 = ins.GetComponentsInParent<UIDepth>();
        var GetComponentsInParent_213 = ins.GetComponentsInParent<_AnimationRandomDelay>();
        var GetComponentsInParent_214 = ins.GetComponentsInParent<_AnimatorContinueOnEnable>();
        var GetComponentsInParent_215 = ins.GetComponentsInParent<_BillBoard>();
        var GetComponentsInParent_216 = ins.GetComponentsInParent<_BillBoard_UpdatePerFrame>();
        var GetComponentsInParent_217 = ins.GetComponentsInParent<_CameraMove>();
        var GetComponentsInParent_218 = ins.GetComponentsInParent<_CameraMove_Galaxy>();
        var GetComponentsInParent_219 = ins.GetComponentsInParent<_ItemVisibleSetting>();
        var GetComponentsInParent_220 = ins.GetComponentsInParent<_WorldTouchPanel>();
        var GetComponentsInParent_221 = ins.GetComponentsInParent<AudioManager>();
        var GetComponentsInParent_222 = ins.GetComponentsInParent<SoundTrigger>();
        var GetComponentsInParent_223 = ins.GetComponentsInParent<TimeManager>();
        var GetComponentsInParent_224 = ins.GetComponentsInParent<UpdateManager>();
        var GetComponentsInParent_225 = ins.GetComponentsInParent<_Scheduler>();
        var GetComponentsInParent_226 = ins.GetComponentsInParent<FeatureSwitch>();
        var GetComponentsInParent_227 = ins.GetComponentsInParent<_LoadingProfiler>();
        var GetComponentsInParent_228 = ins.GetComponentsInParent<_SwitchServerList>();
        var GetComponentsInParent_229 = ins.GetComponentsInParent<QuickLocalize>();
        var GetComponentsInParent_230 = ins.GetComponentsInParent<_JDHttp>();
        var GetComponentsInParent_231 = ins.GetComponentsInParent<_JDSocketManager>();
        var GetComponentsInParent_232 = ins.GetComponentsInParent<_NetworkLoading>();
        var GetComponentsInParent_233 = ins.GetComponentsInParent<_TouchBlockLayer>();
        var GetComponentsInParent_234 = ins.GetComponentsInParent<ReassignShader>();
        var GetComponentsInParent_235 = ins.GetComponentsInParent<_AssetsManager>();
        var GetComponentsInParent_236 = ins.GetComponentsInParent<LocalAccount>();
        var GetComponentsInParent_237 = ins.GetComponentsInParent<SDKCallback>();
        var GetComponentsInParent_238 = ins.GetComponentsInParent<CameraAdapt>();
        var GetComponentsInParent_239 = ins.GetComponentsInParent<ContinuousSlider>();
        var GetComponentsInParent_240 = ins.GetComponentsInParent<UnityEngine.UI.EmptyButton>();
        var GetComponentsInParent_241 = ins.GetComponentsInParent<InputFieldLimit>();
        var GetComponentsInParent_242 = ins.GetComponentsInParent<JDCanvasScaler>();
        var GetComponentsInParent_243 = ins.GetComponentsInParent<ObjectGroup>();
        var GetComponentsInParent_244 = ins.GetComponentsInParent<Text4Coord>();
        var GetComponentsInParent_245 = ins.GetComponentsInParent<TextUnderLine>();
        var GetComponentsInParent_246 = ins.GetComponentsInParent<UIPolygon>();
        var GetComponentsInParent_247 = ins.GetComponentsInParent<VerticalAdaptElement>();
        var GetComponentsInParent_248 = ins.GetComponentsInParent<CameraRotateRound>();
        var GetComponentsInParent_249 = ins.GetComponentsInParent<_AlertError>();
        var GetComponentsInParent_250 = ins.GetComponentsInParent<_AlertLoading>();
        var GetComponentsInParent_251 = ins.GetComponentsInParent<_AlertOk>();
        var GetComponentsInParent_252 = ins.GetComponentsInParent<_AlertYesNo>();
        var GetComponentsInParent_253 = ins.GetComponentsInParent<_FpsCounter>();
        var GetComponentsInParent_254 = ins.GetComponentsInParent<_Hint>();
        var GetComponentsInParent_255 = ins.GetComponentsInParent<_HintOld>();
        var GetComponentsInParent_256 = ins.GetComponentsInParent<Downloader>();
        var GetComponentsInParent_257 = ins.GetComponentsInParent<TestTemplate>();
        // From here, most type arguments are interfaces, and Unity matches every component whose
        // class implements them. Transform implements System.Collections.IEnumerable, so in the
        // three-level example this array holds at least the three Transforms, plus any other
        // components implementing it.
        var GetComponentsInParent_258 = ins.GetComponentsInParent<System.Collections.IEnumerable>();
        var GetComponentsInParent_259 = ins.GetComponentsInParent<UnityEngine.ICanvasRaycastFilter>();
        var GetComponentsInParent_260 = ins.GetComponentsInParent<UnityEngine.EventSystems.IPointerEnterHandler>();
        // IEventSystemHandler is the base interface of the pointer, drag, drop, scroll, select,
        // move, submit and cancel handler interfaces. Its array is therefore a superset of each of
        // theirs. For example, a Button on ins appears here and in the IPointerClickHandler and
        // ISubmitHandler arrays.
        var GetComponentsInParent_261 = ins.GetComponentsInParent<UnityEngine.EventSystems.IEventSystemHandler>();
        var GetComponentsInParent_262 = ins.GetComponentsInParent<UnityEngine.EventSystems.IPointerExitHandler>();
        var GetComponentsInParent_263 = ins.GetComponentsInParent<UnityEngine.EventSystems.IPointerDownHandler>();
        var GetComponentsInParent_264 = ins.GetComponentsInParent<UnityEngine.EventSystems.IPointerUpHandler>();
        var GetComponentsInParent_265 = ins.GetComponentsInParent<UnityEngine.EventSystems.IPointerClickHandler>();
        var GetComponentsInParent_266 = ins.GetComponentsInParent<UnityEngine.EventSystems.IInitializePotentialDragHandler>();
        var GetComponentsInParent_267 = ins.GetComponentsInParent<UnityEngine.EventSystems.IBeginDragHandler>();
        var GetComponentsInParent_268 = ins.GetComponentsInParent<UnityEngine.EventSystems.IDragHandler>();
        var GetComponentsInParent_269 = ins.GetComponentsInParent<UnityEngine.EventSystems.IEndDragHandler>();
        // The last call asks for components that implement ILRuntime's CrossBindingAdaptorType.
        // After it the method returns, and none of the 293 arrays stays referenced, so they are
        // left to the garbage collector.
        var GetComponentsInParent_270 = ins.GetComponentsInParent<UnityEngine.EventSystems.IDropHandler>();
        var GetComponentsInParent_271 = ins.GetComponentsInParent<UnityEngine.EventSystems.IScrollHandler>();
        var GetComponentsInParent_272 = ins.GetComponentsInParent<UnityEngine.EventSystems.IUpdateSelectedHandler>();
        var GetComponentsInParent_273 = ins.GetComponentsInParent<UnityEngine.EventSystems.ISelectHandler>();
        var GetComponentsInParent_274 = ins.GetComponentsInParent<UnityEngine.EventSystems.IDeselectHandler>();
        var GetComponentsInParent_275 = ins.GetComponentsInParent<UnityEngine.EventSystems.IMoveHandler>();
        var GetComponentsInParent_276 = ins.GetComponentsInParent<UnityEngine.EventSystems.ISubmitHandler>();
        var GetComponentsInParent_277 = ins.GetComponentsInParent<UnityEngine.EventSystems.ICancelHandler>();
        var GetComponentsInParent_278 = ins.GetComponentsInParent<UnityEngine.UI.ICanvasElement>();
        // Image implements ISerializationCallbackReceiver, ILayoutElement and
        // ICanvasRaycastFilter. Through MaskableGraphic, it also implements IClippable, IMaskable,
        // IMaterialModifier and ICanvasElement. So one Image on the chain can show up in seven of
        // these interface arrays.
        var GetComponentsInParent_279 = ins.GetComponentsInParent<UnityEngine.ISerializationCallbackReceiver>();
        var GetComponentsInParent_280 = ins.GetComponentsInParent<UnityEngine.UI.ILayoutElement>();
        var GetComponentsInParent_281 = ins.GetComponentsInParent<UnityEngine.UI.IClippable>();
        var GetComponentsInParent_282 = ins.GetComponentsInParent<UnityEngine.UI.IMaskable>();
        var GetComponentsInParent_283 = ins.GetComponentsInParent<UnityEngine.UI.IMaterialModifier>();
        var GetComponentsInParent_284 = ins.GetComponentsInParent<UnityEngine.UI.IClipper>();
        var GetComponentsInParent_285 = ins.GetComponentsInParent<UnityEngine.UI.ILayoutGroup>();
        // ILayoutGroup and ILayoutSelfController both extend ILayoutController. So this array
        // holds layout groups such as VerticalLayoutGroup and self-sizing components such as
        // ContentSizeFitter and AspectRatioFitter together.
        var GetComponentsInParent_286 = ins.GetComponentsInParent<UnityEngine.UI.ILayoutController>();
        var GetComponentsInParent_287 = ins.GetComponentsInParent<UnityEngine.UI.ILayoutSelfController>();
        var GetComponentsInParent_288 = ins.GetComponentsInParent<UnityEngine.UI.ILayoutIgnorer>();
        var GetComponentsInParent_289 = ins.GetComponentsInParent<UnityEngine.UI.IMeshModifier>();
        // This is the one I2.Loc interface in the list. It is matched like the UnityEngine
        // interfaces above: by what each component's class implements, not by the name of the
        // class.
        var GetComponentsInParent_290 = ins.GetComponentsInParent<I2.Loc.ILocalizationParamsManager>();
        // A class type argument follows the interfaces. The list is not grouped strictly by kind,
        // and because no call depends on another, a call can go anywhere in the method without
        // changing any result.
        var GetComponentsInParent_291 = ins.GetComponentsInParent<_PlanetEffect>();
        var GetComponentsInParent_292 = ins.GetComponentsInParent<ILRuntime.Runtime.Enviorment.CrossBindingAdaptorType>();
    }
}
