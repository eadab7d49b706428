/*
 * Shows a network loading indicator only for requests that outlast a delay. Show starts a
 * countdown for a request index, and Update counts each pending entry down by frame time, turning
 * the content on when one expires. Hide removes the entry and turns the content off once no
 * expired entry remains. For Show(5, 0.5f) followed by Hide(5) after 0.3 seconds, the indicator
 * never appears.
 */
using System.Collections.Generic;
using UnityEngine;

public class _NetworkLoading : MonoBehaviour
{
    internal class TimeListItem
    {
        public int Index;

        public float Time;

        public bool IsOver;
    }

    [TooltipAttribute("loading")]
    [SerializeField]
    private GameObject _content;

    /// <summary>
    /// Number of listed entries whose countdown has expired.
    /// </summary>
    private int _refCount;

    private readonly List<TimeListItem> _list = new List<TimeListItem>(32);

    public static _NetworkLoading Instance
    {
        get;
        private set;
    }

    public void Show(int index, float time)
    {
        _list.Add(new TimeListItem
        {
            Index = index,
            Time = time
        });
    }

    public void Hide(int index)
    {
        // Searches from the end, so with duplicate indices the most recently shown entry is
        // removed.
        for (int i = _list.Count - 1; i >= 0; i--)
        {
            TimeListItem timeListItem = _list[i];
            if (timeListItem.Index == index)
            {
                _list.RemoveAt(i);
                if (timeListItem.IsOver)
                {
                    _refCount--;
                }
                break;
            }
        }
        if (_refCount == 0)
        {
            _content.SetActive(false);
        }
    }

    private void Update()
    {
        for (int i = 0; i < _list.Count; i++)
        {
            TimeListItem timeListItem = _list[i];
            if (!timeListItem.IsOver)
            {
                timeListItem.Time -= Time.deltaTime;
                if (timeListItem.Time <= 0f)
                {
                    timeListItem.IsOver = true;
                    _refCount++;
                    _content.SetActive(true);
                }
            }
        }
    }

    private void Awake()
    {
        Instance = this;
        _content.SetActive(false);
    }

    public void OnDestroy()
    {
        Instance = null;
    }
}
