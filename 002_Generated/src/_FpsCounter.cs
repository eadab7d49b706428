/*
 * Counts frames over windows of unscaled real time and recomputes Fps once at least half a second
 * has passed, so Fps stays 0 until the first window ends. Awake hides the text and subscribes to
 * the MainEventCenter toggle, and OnDestroy removes that subscription. Fps keeps being measured
 * while hidden, but the text is rewritten only while shown.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// FPS 显示（__Game__ 实例化的 _fpsCounter 预制体上的脚本）：每 0.5 秒统计一次帧率写到文本上，
/// MainEventCenter.SwitchFpsShown 广播时切换显示/隐藏，默认隐藏。
/// </summary>
public class _FpsCounter : MonoBehaviour
{
    private const float Interval = 0.5f;

    [SerializeField]
    private Text _text;

    private int _frames;
    private float _startTime;
    private bool _shown;

    public float Fps { get; private set; }

    void Awake()
    {
        if (_text == null)
        {
            _text = GetComponentInChildren<Text>();
        }
        _startTime = Time.realtimeSinceStartup;
        SetShown(false);
        MainEventCenter.Instance.SwitchFpsShown.AddListener(Switch);
    }

    void OnDestroy()
    {
        MainEventCenter.Instance.SwitchFpsShown.RemoveListener(Switch);
    }

    void Switch()
    {
        SetShown(!_shown);
    }

    void SetShown(bool shown)
    {
        _shown = shown;
        if (_text != null)
        {
            _text.enabled = shown;
        }
    }

    void Update()
    {
        _frames++;
        float now = Time.realtimeSinceStartup;
        if (now - _startTime >= Interval)
        {
            // Dividing by the real elapsed time keeps the value right when a window runs long: 31
            // frames over 0.52 s gives 59.6.
            Fps = _frames / (now - _startTime);
            _frames = 0;
            _startTime = now;
            if (_shown && _text != null)
            {
                _text.text = string.Format("FPS:{0:F1}", Fps);
            }
        }
    }
}
