/*
 * Plays the world-entry transition: on a scene switch to "World", unless WorldTrigger asks to
 * skip, it shows the root, hides registered items, starts a timer and plays the entry sound.
 * Update shows the items again after 0.5 s and hides the root after 3 s.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 星图过场动画控制器
/// </summary>
public class WorldTransitionsController : IUpdate
{
    private List<GameObject> _hideWhenTransition = new List<GameObject>();

    private GameObject _gameObject;
    private float _showDelay = 0.5f;

    public void Init(GameObject root)
    {
        _gameObject = root;
        Awake();
    }

    private float time1;

    void Awake()
    {
        JDBehaviourManager.RegisterUpdateBehaviour(this);
        EventCenter.Instance.SceneSwitch.AddListener((str1, str2) =>
        {
            if (str2 == "World")
            {
                ShowTransitions(WorldTrigger.Inst.CheckSkipWorldEnter());
            }
        });
    }

    public void SetItemVisible(bool tf)
    {
        for (int i = 0; i < _hideWhenTransition.Count; i++)
        {
            _hideWhenTransition[i].SetActive(tf);
        }
    }

    /// <summary>
    /// Passing true skips the transition entirely.
    /// </summary>
    public void ShowTransitions(bool x)
    {
        if(x)
        {
            return;
        }
        _gameObject.SetActive(true);
        SetItemVisible(false);
        time1 = Time.time;
        Game.Instance.AudioManager.PlaySound(AudioType.Voice, AudioKey.OffEntranceWorld, 1, 0f, 0f, 1f, true); //漩涡吸入的声音
    }

    public GameObject gameObject
    {
        get { return _gameObject; }
    }

    public void Update()
    {
        // Both checks run every frame against the last start time, so they keep reapplying after
        // the transition ends.
        if (Time.time - time1 > _showDelay)
            SetItemVisible(true);
        if (Time.time - time1 > 3.0f)
            _gameObject.SetActive(false);
    }
}
