// Stand-in for Unity's Animator and legacy Animation: they keep parameters, the current state and speed; clips do not move anything.
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Animator : Behaviour
    {
        readonly Dictionary<string, object> _params = new Dictionary<string, object>();

        public RuntimeAnimatorController runtimeAnimatorController { get; set; }
        public float speed { get; set; } = 1f;
        // The state most recently started with Play/CrossFade.
        public string currentStateName { get; private set; }

        public void Play(string stateName) => Play(stateName, -1, float.NegativeInfinity);
        public void Play(string stateName, int layer) => Play(stateName, layer, float.NegativeInfinity);
        public void Play(string stateName, int layer, float normalizedTime) => currentStateName = stateName;
        public void CrossFade(string stateName, float normalizedTransitionDuration) => currentStateName = stateName;

        public void SetFloat(string name, float value) => _params[name] = value;
        public float GetFloat(string name) => _params.TryGetValue(name, out var v) && v is float f ? f : 0f;
    }

    public sealed class Animation : Behaviour
    {
        string _playing;
        float _startTime;

        public AnimationClip clip { get; set; }

        // Clips are placeholders with no length: a started clip counts as playing for one frame of game time.
        public bool isPlaying => _playing != null && Time.time - _startTime < Time.deltaTime;
        public bool IsPlaying(string name) => isPlaying && _playing == name;

        public bool Play() { _playing = clip != null ? clip.name : ""; _startTime = Time.time; return true; }
        public bool Play(string animation) { _playing = animation ?? ""; _startTime = Time.time; return true; }
        public void Stop() => _playing = null;
        public void Stop(string name) { if (_playing == name) _playing = null; }
    }
}
