/*
 * Manages the scene objects of one ground block: the real block, a frame version and an edge
 * effect loaded from asset bundles, and a meteorite under a shared root. Each getter looks for its
 * object by the block's name plus a suffix. It instantiates from the loaded prefab only when that
 * object is missing, so repeated calls reuse one instance. The locked state hides the block and
 * shows the meteorite. The unlockable state removes the meteorite, hooks a click handler onto the
 * frame and shows a clickable effect. The click leads to PlayBlockUnlock, whose timeline swaps the
 * frame for the block fading in.
 */
using DG.Tweening;
using UnityEngine;

public class _BlockUnlockItem {
    GameObject _block;
    GameObject _blockFr;
    GameObject _blockEats;
    Transform _meteRoot;
    GameObject _meteorite;
    JDTimeLine _timeLine;
    /// <summary>
    /// Set by SetBlockUnlockable and cleared at the end of the unlock timeline. _BlockUnlock reads
    /// it so it does not re-arm a block that is already clickable.
    /// </summary>
    bool _unlockable = false;

    public _BlockUnlockItem(Transform t, Transform meteoriteRoot, string blockType) {
        _block = t.gameObject;
        _meteRoot = meteoriteRoot;
        // _blockFr and _blockEats hold prefabs at first. PlayBlockUnlock replaces them with the
        // scene instances.
        _blockFr = AssetBundleLoader.Load<GameObject>(string.Format("Ground_{0}_fr", blockType));
        _blockEats = AssetBundleLoader.Load<GameObject>(string.Format("Ground_{0}_eats", blockType));
        // "galaxycenter" gets no meteorite prefab, so GetBlockMeteorite returns null for it and
        // the locked state only hides the block.
        if (blockType != "galaxycenter") {
            _meteorite = AssetBundleLoader.Load<GameObject>(string.Format("PFB_Meteorite_{0}", blockType));
        }
    }

    /// <summary>
    /// Recurses depth-first over every descendant of root, but not root itself.
    /// </summary>
    void WalkSetAnimator(Transform root, bool enable) {
        foreach (Transform t in root) {
            var anim = t.GetComponent<Animator>();
            if (anim != null) {
                anim.enabled = enable;
            }
            WalkSetAnimator(t, enable);
        }
    }

    // 获得可解锁的锁定地块
    public GameObject GetBlockFr() {
        var frName = _block.name + "_fr";
        var frDestTransform = _block.transform.parent.Find(frName);
        GameObject frGo;
        if (frDestTransform == null) {
            frGo = GameObject.Instantiate(_blockFr);
            frGo.name = frName;
            frGo.transform.SetParent(_block.transform.parent);
            frGo.transform.localPosition = _block.transform.localPosition;
            frGo.transform.localRotation = _block.transform.localRotation;
            // Animators start disabled so the frame holds still until PlayBlockUnlock turns them
            // on.
            WalkSetAnimator(frGo.transform, false);
        } else {
            frGo = frDestTransform.gameObject;
        }
        return frGo;
    }

    // 获得可解锁地块的边缘闪电效果
    GameObject GetBlockEats() {
        var buildName = _block.name + "_eats";
        var buildDestTransform = _block.transform.parent.Find(buildName);
        GameObject buildGo;
        if (buildDestTransform == null) {
            buildGo = GameObject.Instantiate(_blockEats);
            buildGo.name = buildName;
            buildGo.transform.SetParent(_block.transform.parent);
            // The edge effect is offset by 0.002 on each axis from the block's local position.
            buildGo.transform.localPosition = _block.transform.localPosition + new Vector3(0.002f, 0.002f, 0.002f);
            buildGo.transform.localRotation = _block.transform.localRotation;
        } else {
            buildGo = buildDestTransform.gameObject;
        }
        return buildGo;
    }

    // 获取地块上陨石
    GameObject GetBlockMeteorite(bool createIfNot) {
        // With createIfNot false, a missing meteorite is not created. SetBlockUnlockable uses this
        // to remove only a meteorite that already exists.
        var meteName = _block.name + "_mete";
        var meteDestTransform = _meteRoot.Find(meteName);
        GameObject meteGo;
        if (meteDestTransform == null) {
            if (createIfNot) {
                if (_meteorite == null) { return null; }
                meteGo = GameObject.Instantiate(_meteorite);
                meteGo.name = meteName;
                meteGo.transform.SetParent(_meteRoot);
            } else {
                return null;
            }
        } else {
            meteGo = meteDestTransform.gameObject;
        }
        return meteGo;
    }

    public JDTimeLine PlayBlockUnlock(System.Action onFinish = null) {
        AudioManager.Instace.PlaySound(AudioType.ST_WE_BUILD_1, 65, 1f, 0f, 0f, 1f, true);
        // The block is hidden, and WalkAddScript sets all its meshes to transparent with alpha 0.
        // When the block is shown again at 2.4 s, it starts invisible and fades in.
        _block.SetActive(false);
        WalkAddScript(_block.transform);
        // From here on _blockFr refers to the scene instance, so the 2.4 s callback destroys that
        // instance and not the prefab.
        _blockFr = GetBlockFr();
        _blockFr.SetActive(true);
        WalkSetAnimator(_blockFr.transform, true);
        _blockEats = GetBlockEats();
        _blockEats.SetActive(true);

        // 执行解锁动画
        if (_timeLine == null) {
            _timeLine = new JDTimeLine();
        } else {
            _timeLine.Clear();
        }
        // Timeline: at 2.4 s the frame is destroyed and the block fades from 0 to 1 over 1 s. At
        // 3.5 s the edge effect is destroyed, the unlockable flag is cleared and onFinish runs.
        _timeLine.Add(new JDTimeLineArg() { Time = 2.4f, Callback = () => {
            GameObject.Destroy(_blockFr);
            _block.SetActive(true);
            DoBlockFade(0, 1, 1.0f);
        }});
        _timeLine.Add(new JDTimeLineArg() { Time = 3.5f, Callback = () => {
            _unlockable = false;
            GameObject.Destroy(_blockEats);
            if (onFinish != null) { onFinish(); }
            // Released so the next unlock creates a fresh timeline.
            _timeLine = null;
        }});
        _timeLine.Start();
        return _timeLine;
    }

    void WalkAddScript(Transform root) {
        foreach (Transform t in root) {
            MeshRenderer mesh = t.GetComponent<MeshRenderer>();
            if (mesh != null) {
                ModelAlpha alpha = t.GetComponent<ModelAlpha>();
                if (alpha == null) {
                    alpha = t.gameObject.AddComponent<ModelAlpha>();
                }
                // ModelAlpha is added only if missing and reused otherwise.
                alpha.SwitchRenderingMode(ModelAlpha.RenderingMode.Transparent);
                alpha.SetAlpha(0);
            }
            WalkAddScript(t);
        }
    }

    void WalkDoFade(Transform root, float startAlpha, float endAlpha, float duration) {
        foreach (Transform t in root) {
            MeshRenderer mesh = t.GetComponent<MeshRenderer>();
            if (mesh != null) {
                // Renderer.materials gives this renderer its own material instances, so the fade
                // does not change the shared materials.
                foreach (Material m in mesh.materials) {
                    // Materials without _Color are skipped, because Material.color reads and
                    // writes that property.
                    if (m.HasProperty("_Color")) {
                        var c = m.color;
                        m.color = new Color(c.r, c.g, c.b, startAlpha);
                        m.DOFade(endAlpha, duration);
                    }
                }
            }
            WalkDoFade(t, startAlpha, endAlpha, duration);
        }
    }

    void DoBlockFade(float startAlpha, float endAlpha, float duration) {
        WalkDoFade(_block.transform, startAlpha, endAlpha, duration);
    }

    // 设置地块为锁定状态
    public void SetBlockLocked() {
        _block.SetActive(false);
        // The meteorite is created if it does not exist yet. For a block with no meteorite prefab,
        // nothing is shown.
        var meteGo = GetBlockMeteorite(true);
        if (meteGo != null) {
            meteGo.SetActive(true);
        }
    }

    // 设置地块为解锁状态
    public void SetBlockUnlocked() {
        _block.SetActive(true);
    }

    public void SetBlockUnlockable(System.Action callback, Vector3 pos) {
        _unlockable = true;

        _block.SetActive(false);
        var meteGo = GetBlockMeteorite(false);
        if (meteGo != null) {
            GameObject.Destroy(meteGo);
        }

        var unlockableFr = GetBlockFr();
        // The click target is the first child of the frame object.
        var clickGo = unlockableFr.transform.GetChild(0).gameObject;
        var script = clickGo.GetComponent<_ModelClickable>();
        if (script == null) {
            script = clickGo.AddComponent<_ModelClickable>();
        }

        // Assigning replaces any earlier handler. On click, it removes the listeners and the
        // effect before running the callback, so the unlock starts only once.
        script.OnClick = () => {
            script.RemoveAllListener();
            RemoveClickabelEffect();
            if (callback != null) {
                callback();
            }
        };
        ShowClickabelEffect(pos);
    }

    public void ShowClickabelEffect(Vector3 pos) {
        // Looks up an effect with id 1009 under the frame and creates one only when none exists,
        // so repeated calls do not stack effects.
        var e = EffectManager.FindEffect<EffectBlockFrameClickable>(GetBlockFr().transform, 1009);
        if (e == null) {
            new EffectBlockFrameClickable(GetBlockFr().transform, pos, 1009);
        }
    }

    public void RemoveClickabelEffect() {
        var e = EffectManager.FindEffect<EffectBlockFrameClickable>(GetBlockFr().transform, 1009);
        if (e != null) {
            e.DestoryEffect();
        }
    }

    public bool IsUnlockable() {
        return _unlockable;
    }
}
