// Stand-in for Unity's AudioSource and AudioListener: no sound is made; playback state and time are tracked in unscaled game time.
namespace UnityEngine
{
    public sealed class AudioSource : Behaviour
    {
        bool _playing, _paused;
        float _startTime, _pausedAt;

        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public float pitch { get; set; } = 1f;
        public bool loop { get; set; }
        public bool playOnAwake { get; set; } = true;

        float Elapsed => ((_paused ? _pausedAt : Time.unscaledTime) - _startTime) * System.Math.Abs(pitch);

        // A clip plays for its length (placeholder clips have length 0, so they end at once) or
        // forever when looping.
        public bool isPlaying => _playing && !_paused && clip != null && (loop || Elapsed < clip.length);

        public void Play() { _playing = true; _paused = false; _startTime = Time.unscaledTime; }
        public void Stop() { _playing = false; _paused = false; }
        public void Pause() { if (_playing && !_paused) { _paused = true; _pausedAt = Time.unscaledTime; } }
    }

    public sealed class AudioListener : Behaviour
    {
    }
}
