/*
 * Searches one GameObject and its chain of parents once for each of 293 component classes and
 * interfaces, using Unity's generic GetComponentsInParent<T>(bool, List<T>) overload. Every call
 * passes false for includeInactive and a new List<T> made just for that call, and each list is
 * dropped as soon as the call returns, so nothing found reaches the caller. Each line closes the
 * generic method over a different type argument, so the one method body names 293 separate generic
 * instantiations. The calls share only the GameObject instance and none reads another's result, so
 * their order does not change what each one finds.
 */
using ILRuntime.Runtime.Enviorment;

    internal partial class CLR_StaticRef
    {
        public static void Method_GameObject_GetComponentsInParent(UnityEngine.GameObject ins, bool arg_0, System.Collections.Generic.List<UnityEngine.Component> arg_1)
        {
            // First of the 293 calls. The literal false asks Unity to leave out components on
            // inactive GameObjects. The new List<Behaviour> is the buffer that Unity fills.
            // Because it is made here and held by nothing else, no other line can see it or change
            // it. A query on a base class matches its subclasses too, so Camera, Light and every
            // MonoBehaviour found in the chain also appear in this Behaviour list.
            ins.GetComponentsInParent<UnityEngine.Behaviour>(false, new System.Collections.Generic.List<UnityEngine.Behaviour>());
            ins.GetComponentsInParent<UnityEngine.BillboardRenderer>(false, new System.Collections.Generic.List<UnityEngine.BillboardRenderer>());
            ins.GetComponentsInParent<UnityEngine.Camera>(false, new System.Collections.Generic.List<UnityEngine.Camera>());
            ins.GetComponentsInParent<UnityEngine.FlareLayer>(false, new System.Collections.Generic.List<UnityEngine.FlareLayer>());
            ins.GetComponentsInParent<UnityEngine.OcclusionArea>(false, new System.Collections.Generic.List<UnityEngine.OcclusionArea>());
            ins.GetComponentsInParent<UnityEngine.OcclusionPortal>(false, new System.Collections.Generic.List<UnityEngine.OcclusionPortal>());
            ins.GetComponentsInParent<UnityEngine.MeshFilter>(false, new System.Collections.Generic.List<UnityEngine.MeshFilter>());
            ins.GetComponentsInParent<UnityEngine.SkinnedMeshRenderer>(false, new System.Collections.Generic.List<UnityEngine.SkinnedMeshRenderer>());
            ins.GetComponentsInParent<UnityEngine.LensFlare>(false, new System.Collections.Generic.List<UnityEngine.LensFlare>());
            ins.GetComponentsInParent<UnityEngine.Renderer>(false, new System.Collections.Generic.List<UnityEngine.Renderer>());
            ins.GetComponentsInParent<UnityEngine.Projector>(false, new System.Collections.Generic.List<UnityEngine.Projector>());
            ins.GetComponentsInParent<UnityEngine.Skybox>(false, new System.Collections.Generic.List<UnityEngine.Skybox>());
            ins.GetComponentsInParent<UnityEngine.TrailRenderer>(false, new System.Collections.Generic.List<UnityEngine.TrailRenderer>());
            ins.GetComponentsInParent<UnityEngine.LineRenderer>(false, new System.Collections.Generic.List<UnityEngine.LineRenderer>());
            ins.GetComponentsInParent<UnityEngine.MeshRenderer>(false, new System.Collections.Generic.List<UnityEngine.MeshRenderer>());
            ins.GetComponentsInParent<UnityEngine.GUIElement>(false, new System.Collections.Generic.List<UnityEngine.GUIElement>());
            ins.GetComponentsInParent<UnityEngine.GUITexture>(false, new System.Collections.Generic.List<UnityEngine.GUITexture>());
            ins.GetComponentsInParent<UnityEngine.GUILayer>(false, new System.Collections.Generic.List<UnityEngine.GUILayer>());
            ins.GetComponentsInParent<UnityEngine.Light>(false, new System.Collections.Generic.List<UnityEngine.Light>());
            ins.GetComponentsInParent<UnityEngine.LightProbeGroup>(false, new System.Collections.Generic.List<UnityEngine.LightProbeGroup>());
            ins.GetComponentsInParent<UnityEngine.LightProbeProxyVolume>(false, new System.Collections.Generic.List<UnityEngine.LightProbeProxyVolume>());
            ins.GetComponentsInParent<UnityEngine.LODGroup>(false, new System.Collections.Generic.List<UnityEngine.LODGroup>());
            ins.GetComponentsInParent<UnityEngine.MonoBehaviour>(false, new System.Collections.Generic.List<UnityEngine.MonoBehaviour>());
            ins.GetComponentsInParent<UnityEngine.NetworkView>(false, new System.Collections.Generic.List<UnityEngine.NetworkView>());
            ins.GetComponentsInParent<UnityEngine.ReflectionProbe>(false, new System.Collections.Generic.List<UnityEngine.ReflectionProbe>());
            ins.GetComponentsInParent<UnityEngine.SpriteRenderer>(false, new System.Collections.Generic.List<UnityEngine.SpriteRenderer>());
            ins.GetComponentsInParent<UnityEngine.WindZone>(false, new System.Collections.Generic.List<UnityEngine.WindZone>());
            // Every GameObject has exactly one Transform, so this list gets one entry for each
            // object the search accepts. Worked example: ins has a parent and a grandparent, and
            // all three are active. The search collects 3 Transforms, starting with the one on ins
            // and going up the chain.
            ins.GetComponentsInParent<UnityEngine.Transform>(false, new System.Collections.Generic.List<UnityEngine.Transform>());
            ins.GetComponentsInParent<UnityEngine.RectTransform>(false, new System.Collections.Generic.List<UnityEngine.RectTransform>());
            // SortingGroup comes from the UnityEngine.Rendering namespace. Apart from its
            // namespace it is searched exactly like the types around it, with the same false flag
            // and a new list of its own.
            ins.GetComponentsInParent<UnityEngine.Rendering.SortingGroup>(false, new System.Collections.Generic.List<UnityEngine.Rendering.SortingGroup>());
            ins.GetComponentsInParent<UnityEngine.ParticleSystem>(false, new System.Collections.Generic.List<UnityEngine.ParticleSystem>());
            ins.GetComponentsInParent<UnityEngine.ParticleSystemRenderer>(false, new System.Collections.Generic.List<UnityEngine.ParticleSystemRenderer>());
            ins.GetComponentsInParent<UnityEngine.Rigidbody>(false, new System.Collections.Generic.List<UnityEngine.Rigidbody>());
            ins.GetComponentsInParent<UnityEngine.Joint>(false, new System.Collections.Generic.List<UnityEngine.Joint>());
            ins.GetComponentsInParent<UnityEngine.HingeJoint>(false, new System.Collections.Generic.List<UnityEngine.HingeJoint>());
            ins.GetComponentsInParent<UnityEngine.SpringJoint>(false, new System.Collections.Generic.List<UnityEngine.SpringJoint>());
            ins.GetComponentsInParent<UnityEngine.FixedJoint>(false, new System.Collections.Generic.List<UnityEngine.FixedJoint>());
            ins.GetComponentsInParent<UnityEngine.CharacterJoint>(false, new System.Collections.Generic.List<UnityEngine.CharacterJoint>());
            ins.GetComponentsInParent<UnityEngine.ConfigurableJoint>(false, new System.Collections.Generic.List<UnityEngine.ConfigurableJoint>());
            ins.GetComponentsInParent<UnityEngine.ConstantForce>(false, new System.Collections.Generic.List<UnityEngine.ConstantForce>());
            ins.GetComponentsInParent<UnityEngine.Collider>(false, new System.Collections.Generic.List<UnityEngine.Collider>());
            ins.GetComponentsInParent<UnityEngine.BoxCollider>(false, new System.Collections.Generic.List<UnityEngine.BoxCollider>());
            ins.GetComponentsInParent<UnityEngine.SphereCollider>(false, new System.Collections.Generic.List<UnityEngine.SphereCollider>());
            ins.GetComponentsInParent<UnityEngine.MeshCollider>(false, new System.Collections.Generic.List<UnityEngine.MeshCollider>());
            ins.GetComponentsInParent<UnityEngine.CapsuleCollider>(false, new System.Collections.Generic.List<UnityEngine.CapsuleCollider>());
            ins.GetComponentsInParent<UnityEngine.CharacterController>(false, new System.Collections.Generic.List<UnityEngine.CharacterController>());
            ins.GetComponentsInParent<UnityEngine.CircleCollider2D>(false, new System.Collections.Generic.List<UnityEngine.CircleCollider2D>());
            ins.GetComponentsInParent<UnityEngine.BoxCollider2D>(false, new System.Collections.Generic.List<UnityEngine.BoxCollider2D>());
            ins.GetComponentsInParent<UnityEngine.Joint2D>(false, new System.Collections.Generic.List<UnityEngine.Joint2D>());
            ins.GetComponentsInParent<UnityEngine.AreaEffector2D>(false, new System.Collections.Generic.List<UnityEngine.AreaEffector2D>());
            ins.GetComponentsInParent<UnityEngine.PlatformEffector2D>(false, new System.Collections.Generic.List<UnityEngine.PlatformEffector2D>());
            ins.GetComponentsInParent<UnityEngine.Rigidbody2D>(false, new System.Collections.Generic.List<UnityEngine.Rigidbody2D>());
            ins.GetComponentsInParent<UnityEngine.Collider2D>(false, new System.Collections.Generic.List<UnityEngine.Collider2D>());
            ins.GetComponentsInParent<UnityEngine.EdgeCollider2D>(false, new System.Collections.Generic.List<UnityEngine.EdgeCollider2D>());
            ins.GetComponentsInParent<UnityEngine.CapsuleCollider2D>(false, new System.Collections.Generic.List<UnityEngine.CapsuleCollider2D>());
            ins.GetComponentsInParent<UnityEngine.CompositeCollider2D>(false, new System.Collections.Generic.List<UnityEngine.CompositeCollider2D>());
            ins.GetComponentsInParent<UnityEngine.PolygonCollider2D>(false, new System.Collections.Generic.List<UnityEngine.PolygonCollider2D>());
            ins.GetComponentsInParent<UnityEngine.AnchoredJoint2D>(false, new System.Collections.Generic.List<UnityEngine.AnchoredJoint2D>());
            ins.GetComponentsInParent<UnityEngine.SpringJoint2D>(false, new System.Collections.Generic.List<UnityEngine.SpringJoint2D>());
            ins.GetComponentsInParent<UnityEngine.DistanceJoint2D>(false, new System.Collections.Generic.List<UnityEngine.DistanceJoint2D>());
            ins.GetComponentsInParent<UnityEngine.FrictionJoint2D>(false, new System.Collections.Generic.List<UnityEngine.FrictionJoint2D>());
            ins.GetComponentsInParent<UnityEngine.HingeJoint2D>(false, new System.Collections.Generic.List<UnityEngine.HingeJoint2D>());
            ins.GetComponentsInParent<UnityEngine.RelativeJoint2D>(false, new System.Collections.Generic.List<UnityEngine.RelativeJoint2D>());
            ins.GetComponentsInParent<UnityEngine.SliderJoint2D>(false, new System.Collections.Generic.List<UnityEngine.SliderJoint2D>());
            ins.GetComponentsInParent<UnityEngine.TargetJoint2D>(false, new System.Collections.Generic.List<UnityEngine.TargetJoint2D>());
            ins.GetComponentsInParent<UnityEngine.FixedJoint2D>(false, new System.Collections.Generic.List<UnityEngine.FixedJoint2D>());
            ins.GetComponentsInParent<UnityEngine.WheelJoint2D>(false, new System.Collections.Generic.List<UnityEngine.WheelJoint2D>());
            ins.GetComponentsInParent<UnityEngine.PhysicsUpdateBehaviour2D>(false, new System.Collections.Generic.List<UnityEngine.PhysicsUpdateBehaviour2D>());
            ins.GetComponentsInParent<UnityEngine.ConstantForce2D>(false, new System.Collections.Generic.List<UnityEngine.ConstantForce2D>());
            ins.GetComponentsInParent<UnityEngine.Effector2D>(false, new System.Collections.Generic.List<UnityEngine.Effector2D>());
            ins.GetComponentsInParent<UnityEngine.BuoyancyEffector2D>(false, new System.Collections.Generic.List<UnityEngine.BuoyancyEffector2D>());
            ins.GetComponentsInParent<UnityEngine.PointEffector2D>(false, new System.Collections.Generic.List<UnityEngine.PointEffector2D>());
            ins.GetComponentsInParent<UnityEngine.SurfaceEffector2D>(false, new System.Collections.Generic.List<UnityEngine.SurfaceEffector2D>());
            ins.GetComponentsInParent<UnityEngine.WheelCollider>(false, new System.Collections.Generic.List<UnityEngine.WheelCollider>());
            ins.GetComponentsInParent<UnityEngine.Cloth>(false, new System.Collections.Generic.List<UnityEngine.Cloth>());
            // The navigation types come from the UnityEngine.AI namespace. Each one is written out
            // with its full name instead of relying on a using directive, and is searched the same
            // way as every other type here.
            ins.GetComponentsInParent<UnityEngine.AI.NavMeshAgent>(false, new System.Collections.Generic.List<UnityEngine.AI.NavMeshAgent>());
            ins.GetComponentsInParent<UnityEngine.AI.NavMeshObstacle>(false, new System.Collections.Generic.List<UnityEngine.AI.NavMeshObstacle>());
            ins.GetComponentsInParent<UnityEngine.AI.OffMeshLink>(false, new System.Collections.Generic.List<UnityEngine.AI.OffMeshLink>());
            ins.GetComponentsInParent<UnityEngine.AudioSource>(false, new System.Collections.Generic.List<UnityEngine.AudioSource>());
            ins.GetComponentsInParent<UnityEngine.AudioLowPassFilter>(false, new System.Collections.Generic.List<UnityEngine.AudioLowPassFilter>());
            ins.GetComponentsInParent<UnityEngine.AudioHighPassFilter>(false, new System.Collections.Generic.List<UnityEngine.AudioHighPassFilter>());
            ins.GetComponentsInParent<UnityEngine.AudioReverbFilter>(false, new System.Collections.Generic.List<UnityEngine.AudioReverbFilter>());
            ins.GetComponentsInParent<UnityEngine.AudioBehaviour>(false, new System.Collections.Generic.List<UnityEngine.AudioBehaviour>());
            ins.GetComponentsInParent<UnityEngine.AudioListener>(false, new System.Collections.Generic.List<UnityEngine.AudioListener>());
            ins.GetComponentsInParent<UnityEngine.AudioReverbZone>(false, new System.Collections.Generic.List<UnityEngine.AudioReverbZone>());
            ins.GetComponentsInParent<UnityEngine.AudioDistortionFilter>(false, new System.Collections.Generic.List<UnityEngine.AudioDistortionFilter>());
            ins.GetComponentsInParent<UnityEngine.AudioEchoFilter>(false, new System.Collections.Generic.List<UnityEngine.AudioEchoFilter>());
            ins.GetComponentsInParent<UnityEngine.AudioChorusFilter>(false, new System.Collections.Generic.List<UnityEngine.AudioChorusFilter>());
            ins.GetComponentsInParent<UnityEngine.Animator>(false, new System.Collections.Generic.List<UnityEngine.Animator>());
            ins.GetComponentsInParent<UnityEngine.Animation>(false, new System.Collections.Generic.List<UnityEngine.Animation>());
            ins.GetComponentsInParent<UnityEngine.Terrain>(false, new System.Collections.Generic.List<UnityEngine.Terrain>());
            ins.GetComponentsInParent<UnityEngine.Tree>(false, new System.Collections.Generic.List<UnityEngine.Tree>());
            ins.GetComponentsInParent<UnityEngine.GUIText>(false, new System.Collections.Generic.List<UnityEngine.GUIText>());
            ins.GetComponentsInParent<UnityEngine.TextMesh>(false, new System.Collections.Generic.List<UnityEngine.TextMesh>());
            // Canvas, CanvasGroup and CanvasRenderer are searched one after another. A search
            // stops only at the root of the hierarchy, so when ins sits deep under a Canvas, that
            // Canvas is still found even though it is several levels up.
            ins.GetComponentsInParent<UnityEngine.Canvas>(false, new System.Collections.Generic.List<UnityEngine.Canvas>());
            ins.GetComponentsInParent<UnityEngine.CanvasGroup>(false, new System.Collections.Generic.List<UnityEngine.CanvasGroup>());
            ins.GetComponentsInParent<UnityEngine.CanvasRenderer>(false, new System.Collections.Generic.List<UnityEngine.CanvasRenderer>());
            ins.GetComponentsInParent<UnityEngine.TerrainCollider>(false, new System.Collections.Generic.List<UnityEngine.TerrainCollider>());
            ins.GetComponentsInParent<UnityEngine.Networking.Match.NetworkMatch>(false, new System.Collections.Generic.List<UnityEngine.Networking.Match.NetworkMatch>());
            ins.GetComponentsInParent<UnityEngine.Video.VideoPlayer>(false, new System.Collections.Generic.List<UnityEngine.Video.VideoPlayer>());
            ins.GetComponentsInParent<UnityEngine.EventSystems.EventSystem>(false, new System.Collections.Generic.List<UnityEngine.EventSystems.EventSystem>());
            ins.GetComponentsInParent<UnityEngine.EventSystems.EventTrigger>(false, new System.Collections.Generic.List<UnityEngine.EventSystems.EventTrigger>());
            ins.GetComponentsInParent<UnityEngine.EventSystems.UIBehaviour>(false, new System.Collections.Generic.List<UnityEngine.EventSystems.UIBehaviour>());
            ins.GetComponentsInParent<UnityEngine.EventSystems.BaseInput>(false, new System.Collections.Generic.List<UnityEngine.EventSystems.BaseInput>());
            ins.GetComponentsInParent<UnityEngine.EventSystems.BaseInputModule>(false, new System.Collections.Generic.List<UnityEngine.EventSystems.BaseInputModule>());
            ins.GetComponentsInParent<UnityEngine.EventSystems.PointerInputModule>(false, new System.Collections.Generic.List<UnityEngine.EventSystems.PointerInputModule>());
            ins.GetComponentsInParent<UnityEngine.EventSystems.StandaloneInputModule>(false, new System.Collections.Generic.List<UnityEngine.EventSystems.StandaloneInputModule>());
            ins.GetComponentsInParent<UnityEngine.EventSystems.BaseRaycaster>(false, new System.Collections.Generic.List<UnityEngine.EventSystems.BaseRaycaster>());
            ins.GetComponentsInParent<UnityEngine.EventSystems.Physics2DRaycaster>(false, new System.Collections.Generic.List<UnityEngine.EventSystems.Physics2DRaycaster>());
            ins.GetComponentsInParent<UnityEngine.EventSystems.PhysicsRaycaster>(false, new System.Collections.Generic.List<UnityEngine.EventSystems.PhysicsRaycaster>());
            ins.GetComponentsInParent<UnityEngine.UI.Button>(false, new System.Collections.Generic.List<UnityEngine.UI.Button>());
            ins.GetComponentsInParent<UnityEngine.UI.Dropdown>(false, new System.Collections.Generic.List<UnityEngine.UI.Dropdown>());
            ins.GetComponentsInParent<UnityEngine.UI.Graphic>(false, new System.Collections.Generic.List<UnityEngine.UI.Graphic>());
            ins.GetComponentsInParent<UnityEngine.UI.GraphicRaycaster>(false, new System.Collections.Generic.List<UnityEngine.UI.GraphicRaycaster>());
            ins.GetComponentsInParent<UnityEngine.UI.Image>(false, new System.Collections.Generic.List<UnityEngine.UI.Image>());
            ins.GetComponentsInParent<UnityEngine.UI.InputField>(false, new System.Collections.Generic.List<UnityEngine.UI.InputField>());
            ins.GetComponentsInParent<UnityEngine.UI.Mask>(false, new System.Collections.Generic.List<UnityEngine.UI.Mask>());
            ins.GetComponentsInParent<UnityEngine.UI.MaskableGraphic>(false, new System.Collections.Generic.List<UnityEngine.UI.MaskableGraphic>());
            ins.GetComponentsInParent<UnityEngine.UI.RawImage>(false, new System.Collections.Generic.List<UnityEngine.UI.RawImage>());
            ins.GetComponentsInParent<UnityEngine.UI.RectMask2D>(false, new System.Collections.Generic.List<UnityEngine.UI.RectMask2D>());
            ins.GetComponentsInParent<UnityEngine.UI.Scrollbar>(false, new System.Collections.Generic.List<UnityEngine.UI.Scrollbar>());
            ins.GetComponentsInParent<UnityEngine.UI.ScrollRect>(false, new System.Collections.Generic.List<UnityEngine.UI.ScrollRect>());
            ins.GetComponentsInParent<UnityEngine.UI.Selectable>(false, new System.Collections.Generic.List<UnityEngine.UI.Selectable>());
            ins.GetComponentsInParent<UnityEngine.UI.Slider>(false, new System.Collections.Generic.List<UnityEngine.UI.Slider>());
            ins.GetComponentsInParent<UnityEngine.UI.Text>(false, new System.Collections.Generic.List<UnityEngine.UI.Text>());
            ins.GetComponentsInParent<UnityEngine.UI.Toggle>(false, new System.Collections.Generic.List<UnityEngine.UI.Toggle>());
            ins.GetComponentsInParent<UnityEngine.UI.ToggleGroup>(false, new System.Collections.Generic.List<UnityEngine.UI.ToggleGroup>());
            ins.GetComponentsInParent<UnityEngine.UI.AspectRatioFitter>(false, new System.Collections.Generic.List<UnityEngine.UI.AspectRatioFitter>());
            ins.GetComponentsInParent<UnityEngine.UI.CanvasScaler>(false, new System.Collections.Generic.List<UnityEngine.UI.CanvasScaler>());
            ins.GetComponentsInParent<UnityEngine.UI.ContentSizeFitter>(false, new System.Collections.Generic.List<UnityEngine.UI.ContentSizeFitter>());
            ins.GetComponentsInParent<UnityEngine.UI.GridLayoutGroup>(false, new System.Collections.Generic.List<UnityEngine.UI.GridLayoutGroup>());
            ins.GetComponentsInParent<UnityEngine.UI.HorizontalLayoutGroup>(false, new System.Collections.Generic.List<UnityEngine.UI.HorizontalLayoutGroup>());
            ins.GetComponentsInParent<UnityEngine.UI.HorizontalOrVerticalLayoutGroup>(false, new System.Collections.Generic.List<UnityEngine.UI.HorizontalOrVerticalLayoutGroup>());
            ins.GetComponentsInParent<UnityEngine.UI.LayoutElement>(false, new System.Collections.Generic.List<UnityEngine.UI.LayoutElement>());
            ins.GetComponentsInParent<UnityEngine.UI.LayoutGroup>(false, new System.Collections.Generic.List<UnityEngine.UI.LayoutGroup>());
            ins.GetComponentsInParent<UnityEngine.UI.VerticalLayoutGroup>(false, new System.Collections.Generic.List<UnityEngine.UI.VerticalLayoutGroup>());
            ins.GetComponentsInParent<UnityEngine.UI.BaseMeshEffect>(false, new System.Collections.Generic.List<UnityEngine.UI.BaseMeshEffect>());
            ins.GetComponentsInParent<UnityEngine.UI.Outline>(false, new System.Collections.Generic.List<UnityEngine.UI.Outline>());
            ins.GetComponentsInParent<UnityEngine.UI.PositionAsUV1>(false, new System.Collections.Generic.List<UnityEngine.UI.PositionAsUV1>());
            ins.GetComponentsInParent<UnityEngine.UI.Shadow>(false, new System.Collections.Generic.List<UnityEngine.UI.Shadow>());
            // From here the type arguments are this program's own classes and types from other
            // libraries, not Unity's own classes. The calls keep the same pattern: the type inside
            // the angle brackets and inside the List must match, or the call will not compile.
            ins.GetComponentsInParent<BuglyInit>(false, new System.Collections.Generic.List<BuglyInit>());
            ins.GetComponentsInParent<EZCameraShake.CameraShaker>(false, new System.Collections.Generic.List<EZCameraShake.CameraShaker>());
            ins.GetComponentsInParent<I2.CoroutineManager>(false, new System.Collections.Generic.List<I2.CoroutineManager>());
            ins.GetComponentsInParent<I2.Loc.CoroutineManager>(false, new System.Collections.Generic.List<I2.Loc.CoroutineManager>());
            ins.GetComponentsInParent<I2.Loc.LanguageSource>(false, new System.Collections.Generic.List<I2.Loc.LanguageSource>());
            ins.GetComponentsInParent<I2.Loc.Localize>(false, new System.Collections.Generic.List<I2.Loc.Localize>());
            ins.GetComponentsInParent<I2.Loc.LocalizeDropdown>(false, new System.Collections.Generic.List<I2.Loc.LocalizeDropdown>());
            ins.GetComponentsInParent<I2.Loc.AutoChangeCultureInfo>(false, new System.Collections.Generic.List<I2.Loc.AutoChangeCultureInfo>());
            ins.GetComponentsInParent<I2.Loc.LocalizationParamsManager>(false, new System.Collections.Generic.List<I2.Loc.LocalizationParamsManager>());
            ins.GetComponentsInParent<I2.Loc.RegisterGlobalParameters>(false, new System.Collections.Generic.List<I2.Loc.RegisterGlobalParameters>());
            ins.GetComponentsInParent<I2.Loc.ResourceManager>(false, new System.Collections.Generic.List<I2.Loc.ResourceManager>());
            ins.GetComponentsInParent<I2.Loc.SetLanguage>(false, new System.Collections.Generic.List<I2.Loc.SetLanguage>());
            ins.GetComponentsInParent<WeaponController>(false, new System.Collections.Generic.List<WeaponController>());
            ins.GetComponentsInParent<_BattleEffectSystem>(false, new System.Collections.Generic.List<_BattleEffectSystem>());
            ins.GetComponentsInParent<_BattlePreload>(false, new System.Collections.Generic.List<_BattlePreload>());
            ins.GetComponentsInParent<__Game__>(false, new System.Collections.Generic.List<__Game__>());
            ins.GetComponentsInParent<_ChangePlayerImg>(false, new System.Collections.Generic.List<_ChangePlayerImg>());
            ins.GetComponentsInParent<_LoginBg>(false, new System.Collections.Generic.List<_LoginBg>());
            ins.GetComponentsInParent<_LoginLogo>(false, new System.Collections.Generic.List<_LoginLogo>());
            ins.GetComponentsInParent<_OpDirector>(false, new System.Collections.Generic.List<_OpDirector>());
            ins.GetComponentsInParent<_StartAnimation>(false, new System.Collections.Generic.List<_StartAnimation>());
            ins.GetComponentsInParent<TouchDrag>(false, new System.Collections.Generic.List<TouchDrag>());
            ins.GetComponentsInParent<_CityTouchMove>(false, new System.Collections.Generic.List<_CityTouchMove>());
            ins.GetComponentsInParent<_ModelClickable>(false, new System.Collections.Generic.List<_ModelClickable>());
            ins.GetComponentsInParent<_SubTitle>(false, new System.Collections.Generic.List<_SubTitle>());
            ins.GetComponentsInParent<CameraToSpaceScroll>(false, new System.Collections.Generic.List<CameraToSpaceScroll>());
            ins.GetComponentsInParent<_LightPotRunner>(false, new System.Collections.Generic.List<_LightPotRunner>());
            ins.GetComponentsInParent<_PirateAnim>(false, new System.Collections.Generic.List<_PirateAnim>());
            ins.GetComponentsInParent<_TextCountNum>(false, new System.Collections.Generic.List<_TextCountNum>());
            ins.GetComponentsInParent<_TextCountNumber>(false, new System.Collections.Generic.List<_TextCountNumber>());
            ins.GetComponentsInParent<_TextCountTime>(false, new System.Collections.Generic.List<_TextCountTime>());
            ins.GetComponentsInParent<SetGridVisible>(false, new System.Collections.Generic.List<SetGridVisible>());
            ins.GetComponentsInParent<ImageShine>(false, new System.Collections.Generic.List<ImageShine>());
            ins.GetComponentsInParent<_SBG_broadcast>(false, new System.Collections.Generic.List<_SBG_broadcast>());
            ins.GetComponentsInParent<_SBG_fleetShip>(false, new System.Collections.Generic.List<_SBG_fleetShip>());
            ins.GetComponentsInParent<_SBG_joinPanel>(false, new System.Collections.Generic.List<_SBG_joinPanel>());
            ins.GetComponentsInParent<_SBG_planetPanel>(false, new System.Collections.Generic.List<_SBG_planetPanel>());
            ins.GetComponentsInParent<_SpaceBattleGuide>(false, new System.Collections.Generic.List<_SpaceBattleGuide>());
            ins.GetComponentsInParent<_AreaBoard>(false, new System.Collections.Generic.List<_AreaBoard>());
            ins.GetComponentsInParent<_BaseWarpEffectControl>(false, new System.Collections.Generic.List<_BaseWarpEffectControl>());
            ins.GetComponentsInParent<_FleetLine>(false, new System.Collections.Generic.List<_FleetLine>());
            ins.GetComponentsInParent<_GalaxyRotate>(false, new System.Collections.Generic.List<_GalaxyRotate>());
            ins.GetComponentsInParent<_Galaxy_NameTag>(false, new System.Collections.Generic.List<_Galaxy_NameTag>());
            ins.GetComponentsInParent<_SpaceScroll>(false, new System.Collections.Generic.List<_SpaceScroll>());
            ins.GetComponentsInParent<_WorldMeteor>(false, new System.Collections.Generic.List<_WorldMeteor>());
            ins.GetComponentsInParent<HelloWorld>(false, new System.Collections.Generic.List<HelloWorld>());
            ins.GetComponentsInParent<Invocation>(false, new System.Collections.Generic.List<Invocation>());
            ins.GetComponentsInParent<DelegateDemo>(false, new System.Collections.Generic.List<DelegateDemo>());
            ins.GetComponentsInParent<Inheritance>(false, new System.Collections.Generic.List<Inheritance>());
            ins.GetComponentsInParent<CLRRedirectionDemo>(false, new System.Collections.Generic.List<CLRRedirectionDemo>());
            ins.GetComponentsInParent<CoroutineDemo>(false, new System.Collections.Generic.List<CoroutineDemo>());
            ins.GetComponentsInParent<MonoBehaviourAdapter.Adaptor>(false, new System.Collections.Generic.List<MonoBehaviourAdapter.Adaptor>());
            ins.GetComponentsInParent<MonoBehaviourDemo>(false, new System.Collections.Generic.List<MonoBehaviourDemo>());
            ins.GetComponentsInParent<ReflectionDemo>(false, new System.Collections.Generic.List<ReflectionDemo>());
            ins.GetComponentsInParent<LitJsonDemo>(false, new System.Collections.Generic.List<LitJsonDemo>());
            ins.GetComponentsInParent<ValueTypeBindingDemo>(false, new System.Collections.Generic.List<ValueTypeBindingDemo>());
            ins.GetComponentsInParent<AlwaysLookAtNextPosition>(false, new System.Collections.Generic.List<AlwaysLookAtNextPosition>());
            ins.GetComponentsInParent<CameraShakerController>(false, new System.Collections.Generic.List<CameraShakerController>());
            ins.GetComponentsInParent<Delay>(false, new System.Collections.Generic.List<Delay>());
            ins.GetComponentsInParent<DelayDestroy>(false, new System.Collections.Generic.List<DelayDestroy>());
            ins.GetComponentsInParent<EffectOrderUtil>(false, new System.Collections.Generic.List<EffectOrderUtil>());
            ins.GetComponentsInParent<EffectTextGradient>(false, new System.Collections.Generic.List<EffectTextGradient>());
            ins.GetComponentsInParent<BlurBg>(false, new System.Collections.Generic.List<BlurBg>());
            ins.GetComponentsInParent<BlurEffect>(false, new System.Collections.Generic.List<BlurEffect>());
            ins.GetComponentsInParent<ModelAlpha>(false, new System.Collections.Generic.List<ModelAlpha>());
            ins.GetComponentsInParent<MovingTracker>(false, new System.Collections.Generic.List<MovingTracker>());
            ins.GetComponentsInParent<Orbit2D>(false, new System.Collections.Generic.List<Orbit2D>());
            ins.GetComponentsInParent<PrefabLightmapData>(false, new System.Collections.Generic.List<PrefabLightmapData>());
            ins.GetComponentsInParent<ShipDie>(false, new System.Collections.Generic.List<ShipDie>());
            ins.GetComponentsInParent<StarFlickering_world>(false, new System.Collections.Generic.List<StarFlickering_world>());
            ins.GetComponentsInParent<TouchRotateModel>(false, new System.Collections.Generic.List<TouchRotateModel>());
            ins.GetComponentsInParent<TrailDelayActive>(false, new System.Collections.Generic.List<TrailDelayActive>());
            ins.GetComponentsInParent<UIDepth>(false, new System.Collections.Generic.List<UIDepth>());
            ins.GetComponentsInParent<_AnimationRandomDelay>(false, new System.Collections.Generic.List<_AnimationRandomDelay>());
            ins.GetComponentsInParent<_AnimatorContinueOnEnable>(false, new System.Collections.Generic.List<_AnimatorContinueOnEnable>());
            ins.GetComponentsInParent<_BillBoard>(false, new System.Collections.Generic.List<_BillBoard>());
            ins.GetComponentsInParent<_BillBoard_UpdatePerFrame>(false, new System.Collections.Generic.List<_BillBoard_UpdatePerFrame>());
            ins.GetComponentsInParent<_CameraMove>(false, new System.Collections.Generic.List<_CameraMove>());
            ins.GetComponentsInParent<_CameraMove_Galaxy>(false, new System.Collections.Generic.List<_CameraMove_Galaxy>());
            ins.GetComponentsInParent<_ItemVisibleSetting>(false, new System.Collections.Generic.List<_ItemVisibleSetting>());
            ins.GetComponentsInParent<_WorldTouchPanel>(false, new System.Collections.Generic.List<_WorldTouchPanel>());
            ins.GetComponentsInParent<AudioManager>(false, new System.Collections.Generic.List<AudioManager>());
            ins.GetComponentsInParent<SoundTrigger>(false, new System.Collections.Generic.List<SoundTrigger>());
            ins.GetComponentsInParent<TimeManager>(false, new System.Collections.Generic.List<TimeManager>());
            ins.GetComponentsInParent<UpdateManager>(false, new System.Collections.Generic.List<UpdateManager>());
            ins.GetComponentsInParent<_Scheduler>(false, new System.Collections.Generic.List<_Scheduler>());
            ins.GetComponentsInParent<FeatureSwitch>(false, new System.Collections.Generic.List<FeatureSwitch>());
            ins.GetComponentsInParent<_LoadingProfiler>(false, new System.Collections.Generic.List<_LoadingProfiler>());
            ins.GetComponentsInParent<_SwitchServerList>(false, new System.Collections.Generic.List<_SwitchServerList>());
            ins.GetComponentsInParent<QuickLocalize>(false, new System.Collections.Generic.List<QuickLocalize>());
            ins.GetComponentsInParent<_JDHttp>(false, new System.Collections.Generic.List<_JDHttp>());
            ins.GetComponentsInParent<_JDSocketManager>(false, new System.Collections.Generic.List<_JDSocketManager>());
            ins.GetComponentsInParent<_NetworkLoading>(false, new System.Collections.Generic.List<_NetworkLoading>());
            ins.GetComponentsInParent<_TouchBlockLayer>(false, new System.Collections.Generic.List<_TouchBlockLayer>());
            ins.GetComponentsInParent<ReassignShader>(false, new System.Collections.Generic.List<ReassignShader>());
            ins.GetComponentsInParent<_AssetsManager>(false, new System.Collections.Generic.List<_AssetsManager>());
            ins.GetComponentsInParent<LocalAccount>(false, new System.Collections.Generic.List<LocalAccount>());
            ins.GetComponentsInParent<SDKCallback>(false, new System.Collections.Generic.List<SDKCallback>());
            ins.GetComponentsInParent<CameraAdapt>(false, new System.Collections.Generic.List<CameraAdapt>());
            ins.GetComponentsInParent<ContinuousSlider>(false, new System.Collections.Generic.List<ContinuousSlider>());
            ins.GetComponentsInParent<UnityEngine.UI.EmptyButton>(false, new System.Collections.Generic.List<UnityEngine.UI.EmptyButton>());
            ins.GetComponentsInParent<InputFieldLimit>(false, new System.Collections.Generic.List<InputFieldLimit>());
            ins.GetComponentsInParent<JDCanvasScaler>(false, new System.Collections.Generic.List<JDCanvasScaler>());
            ins.GetComponentsInParent<ObjectGroup>(false, new System.Collections.Generic.List<ObjectGroup>());
            ins.GetComponentsInParent<Text4Coord>(false, new System.Collections.Generic.List<Text4Coord>());
            ins.GetComponentsInParent<TextUnderLine>(false, new System.Collections.Generic.List<TextUnderLine>());
            ins.GetComponentsInParent<UIPolygon>(false, new System.Collections.Generic.List<UIPolygon>());
            ins.GetComponentsInParent<VerticalAdaptElement>(false, new System.Collections.Generic.List<VerticalAdaptElement>());
            ins.GetComponentsInParent<CameraRotateRound>(false, new System.Collections.Generic.List<CameraRotateRound>());
            ins.GetComponentsInParent<_AlertError>(false, new System.Collections.Generic.List<_AlertError>());
            ins.GetComponentsInParent<_AlertLoading>(false, new System.Collections.Generic.List<_AlertLoading>());
            ins.GetComponentsInParent<_AlertOk>(false, new System.Collections.Generic.List<_AlertOk>());
            ins.GetComponentsInParent<_AlertYesNo>(false, new System.Collections.Generic.List<_AlertYesNo>());
            ins.GetComponentsInParent<_FpsCounter>(false, new System.Collections.Generic.List<_FpsCounter>());
            ins.GetComponentsInParent<_Hint>(false, new System.Collections.Generic.List<_Hint>());
            ins.GetComponentsInParent<_HintOld>(false, new System.Collections.Generic.List<_HintOld>());
            ins.GetComponentsInParent<Downloader>(false, new System.Collections.Generic.List<Downloader>());
            ins.GetComponentsInParent<TestTemplate>(false, new System.Collections.Generic.List<TestTemplate>());
            ins.GetComponentsInParent<System.Collections.IEnumerable>(false, new System.Collections.Generic.List<System.Collections.IEnumerable>());
            ins.GetComponentsInParent<UnityEngine.ICanvasRaycastFilter>(false, new System.Collections.Generic.List<UnityEngine.ICanvasRaycastFilter>());
            ins.GetComponentsInParent<UnityEngine.EventSystems.IPointerEnterHandler>(false, new System.Collections.Generic.List<UnityEngine.EventSystems.IPointerEnterHandler>());
            ins.GetComponentsInParent<UnityEngine.EventSystems.IEventSystemHandler>(false, new System.Collections.Generic.List<UnityEngine.EventSystems.IEventSystemHandler>());
            ins.GetComponentsInParent<UnityEngine.EventSystems.IPointerExitHandler>(false, new System.Collections.Generic.List<UnityEngine.EventSystems.IPointerExitHandler>());
            ins.GetComponentsInParent<UnityEngine.EventSystems.IPointerDownHandler>(false, new System.Collections.Generic.List<UnityEngine.EventSystems.IPointerDownHandler>());
            ins.GetComponentsInParent<UnityEngine.EventSystems.IPointerUpHandler>(false, new System.Collections.Generic.List<UnityEngine.EventSystems.IPointerUpHandler>());
            ins.GetComponentsInParent<UnityEngine.EventSystems.IPointerClickHandler>(false, new System.Collections.Generic.List<UnityEngine.EventSystems.IPointerClickHandler>());
            ins.GetComponentsInParent<UnityEngine.EventSystems.IInitializePotentialDragHandler>(false, new System.Collections.Generic.List<UnityEngine.EventSystems.IInitializePotentialDragHandler>());
            ins.GetComponentsInParent<UnityEngine.EventSystems.IBeginDragHandler>(false, new System.Collections.Generic.List<UnityEngine.EventSystems.IBeginDragHandler>());
            ins.GetComponentsInParent<UnityEngine.EventSystems.IDragHandler>(false, new System.Collections.Generic.List<UnityEngine.EventSystems.IDragHandler>());
            ins.GetComponentsInParent<UnityEngine.EventSystems.IEndDragHandler>(false, new System.Collections.Generic.List<UnityEngine.EventSystems.IEndDragHandler>());
            ins.GetComponentsInParent<UnityEngine.EventSystems.IDropHandler>(false, new System.Collections.Generic.List<UnityEngine.EventSystems.IDropHandler>());
            ins.GetComponentsInParent<UnityEngine.EventSystems.IScrollHandler>(false, new System.Collections.Generic.List<UnityEngine.EventSystems.IScrollHandler>());
            ins.GetComponentsInParent<UnityEngine.EventSystems.IUpdateSelectedHandler>(false, new System.Collections.Generic.List<UnityEngine.EventSystems.IUpdateSelectedHandler>());
            ins.GetComponentsInParent<UnityEngine.EventSystems.ISelectHandler>(false, new System.Collections.Generic.List<UnityEngine.EventSystems.ISelectHandler>());
            ins.GetComponentsInParent<UnityEngine.EventSystems.IDeselectHandler>(false, new System.Collections.Generic.List<UnityEngine.EventSystems.IDeselectHandler>());
            ins.GetComponentsInParent<UnityEngine.EventSystems.IMoveHandler>(false, new System.Collections.Generic.List<UnityEngine.EventSystems.IMoveHandler>());
            ins.GetComponentsInParent<UnityEngine.EventSystems.ISubmitHandler>(false, new System.Collections.Generic.List<UnityEngine.EventSystems.ISubmitHandler>());
            ins.GetComponentsInParent<UnityEngine.EventSystems.ICancelHandler>(false, new System.Collections.Generic.List<UnityEngine.EventSystems.ICancelHandler>());
            ins.GetComponentsInParent<UnityEngine.UI.ICanvasElement>(false, new System.Collections.Generic.List<UnityEngine.UI.ICanvasElement>());
            ins.GetComponentsInParent<UnityEngine.ISerializationCallbackReceiver>(false, new System.Collections.Generic.List<UnityEngine.ISerializationCallbackReceiver>());
            ins.GetComponentsInParent<UnityEngine.UI.ILayoutElement>(false, new System.Collections.Generic.List<UnityEngine.UI.ILayoutElement>());
            ins.GetComponentsInParent<UnityEngine.UI.IClippable>(false, new System.Collections.Generic.List<UnityEngine.UI.IClippable>());
            ins.GetComponentsInParent<UnityEngine.UI.IMaskable>(false, new System.Collections.Generic.List<UnityEngine.UI.IMaskable>());
            ins.GetComponentsInParent<UnityEngine.UI.IMaterialModifier>(false, new System.Collections.Generic.List<UnityEngine.UI.IMaterialModifier>());
            ins.GetComponentsInParent<UnityEngine.UI.IClipper>(false, new System.Collections.Generic.List<UnityEngine.UI.IClipper>());
            ins.GetComponentsInParent<UnityEngine.UI.ILayoutGroup>(false, new System.Collections.Generic.List<UnityEngine.UI.ILayoutGroup>());
            ins.GetComponentsInParent<UnityEngine.UI.ILayoutController>(false, new System.Collections.Generic.List<UnityEngine.UI.ILayoutController>());
            ins.GetComponentsInParent<UnityEngine.UI.ILayoutSelfController>(false, new System.Collections.Generic.List<UnityEngine.UI.ILayoutSelfController>());
            ins.GetComponentsInParent<UnityEngine.UI.ILayoutIgnorer>(false, new System.Collections.Generic.List<UnityEngine.UI.ILayoutIgnorer>());
            ins.GetComponentsInParent<UnityEngine.UI.IMeshModifier>(false, new System.Collections.Generic.List<UnityEngine.UI.IMeshModifier>());
            ins.GetComponentsInParent<I2.Loc.ILocalizationParamsManager>(false, new System.Collections.Generic.List<I2.Loc.ILocalizationParamsManager>());
            // This class search comes after the run of interface searches. That placement does not
            // matter, because no call depends on a list filled by another line.
            ins.GetComponentsInParent<_PlanetEffect>(false, new System.Collections.Generic.List<_PlanetEffect>());
            ins.GetComponentsInParent<ILRuntime.Runtime.Enviorment.CrossBindingAdaptorType>(false, new System.Collections.Generic.List<ILRuntime.Runtime.Enviorment.CrossBindingAdaptorType>());
        }
    }
