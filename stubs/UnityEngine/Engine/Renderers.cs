// Stand-in for Unity's renderers and ParticleSystem: they keep their settings and materials; particles "play" for their duration in game time.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Renderer : Component
    {
        Material[] _shared = new Material[0];
        bool _instanced;

        public int sortingOrder { get; set; }

        // The renderer's box: its transform's position and scale (a unit mesh).
        public Bounds bounds => new Bounds(transform.position, transform.lossyScale);

        public Material sharedMaterial
        {
            get => _shared.Length > 0 ? _shared[0] : null;
            set { if (_shared.Length == 0) _shared = new Material[1]; _shared[0] = value; _instanced = false; }
        }

        public Material[] sharedMaterials
        {
            get => (Material[])_shared.Clone();
            set { _shared = value != null ? (Material[])value.Clone() : new Material[0]; _instanced = false; }
        }

        // Like Unity, reading material(s) gives this renderer its own copies of the shared materials
        // (made once); a renderer with none gets a default material.
        public Material[] materials
        {
            get
            {
                if (!_instanced)
                {
                    if (_shared.Length == 0) _shared = new Material[] { new Material { name = "Default-Material" } };
                    for (int i = 0; i < _shared.Length; i++)
                        _shared[i] = _shared[i] == null ? new Material { name = "Default-Material" } : new Material(_shared[i]) { name = _shared[i].name + " (Instance)" };
                    _instanced = true;
                }
                return (Material[])_shared.Clone();
            }
            set => sharedMaterials = value;
        }

        public Material material
        {
            get => materials[0];
            set => sharedMaterial = value;
        }
    }

    public class MeshRenderer : Renderer { }
    public class SkinnedMeshRenderer : Renderer { }
    public sealed class BillboardRenderer : Renderer { }
    public sealed class ParticleSystemRenderer : Renderer { }

    public sealed class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = new Color(1f, 1f, 1f, 1f);
    }

    public sealed class LineRenderer : Renderer
    {

    }

    public sealed class TrailRenderer : Renderer
    {
        // The trail keeps no points here; Clear marks when it was last wiped.
        public int clearedAtFrame { get; private set; } = -1;
        public void Clear() => clearedAtFrame = Time.frameCount;
    }

    public sealed class ParticleSystem : Component
    {
        bool _playing;
        float _startTime;

        // The game's effect prefabs are placeholders: a system counts as a one-shot lasting
        // `duration` seconds of game time unless `loop` is set.
        public float duration { get; set; } = 5f;
        public bool loop { get; set; }

        public bool isPlaying => _playing && (loop || Time.time - _startTime < duration);

        IEnumerable<ParticleSystem> Targets(bool withChildren)
        {
            if (!withChildren) { yield return this; yield break; }
            foreach (var p in gameObject.GetComponentsInChildren<ParticleSystem>(true)) if (p != null) yield return p;
        }

        public void Play() => Play(true);
        public void Play(bool withChildren)
        {
            foreach (var p in Targets(withChildren))
            {
                if (!p.isPlaying) { p._playing = true; p._startTime = Time.time; }
            }
        }

        public void Stop() => Stop(true);
        public void Stop(bool withChildren) { foreach (var p in Targets(withChildren)) { p._playing = false; } }

    }
}
