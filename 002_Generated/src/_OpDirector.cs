using System;
using UnityEngine;

/// <summary>
/// 开场动画（OP 场景里的 Director）：播放 _duration 秒后，或点击跳过按钮时，调用一次 SetOnFinish 设置的回调
/// </summary>
public class _OpDirector : MonoBehaviour
{
    [SerializeField, Tooltip("开场动画时长（秒）")]
    private float _duration = 15f;
    [SerializeField]
    private UnityEngine.UI.Button _btnSkip;

    private Action _onFinish;
    private float _time;
    private bool _finished;

    void Start()
    {
        if (_btnSkip != null)
        {
            _btnSkip.onClick.AddListener(Finish);
        }
    }

    public void SetOnFinish(Action onFinish)
    {
        _onFinish = onFinish;
    }

    void Update()
    {
        if (_finished) return;
        _time += Time.deltaTime;
        if (_time >= _duration)
        {
            Finish();
        }
    }

    public void Finish()
    {
        if (_finished) return;
        _finished = true;
        // the cutscene is over: its objects (skip button included) leave the screen
        gameObject.SetActive(false);
        if (_onFinish != null)
        {
            _onFinish();
        }
    }
}
