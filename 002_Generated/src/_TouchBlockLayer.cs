/*
 * Keeps this GameObject active while at least one SetBlock(true) call has no matching
 * SetBlock(false). Calls nest, so two enables need two disables. Clear drops all pending blocks at
 * once.
 */
using System;
using UnityEngine;

public class _TouchBlockLayer : MonoBehaviour
{
    private int _blockCount;

    private GameObject _gameObject;

    public static _TouchBlockLayer Instance
    {
        get;
        set;
    }

    private void Awake()
    {
        Instance = this;
        _gameObject = base.gameObject;
        _gameObject.SetActive(false);
    }

    public void SetBlock(bool enable)
    {
        if (enable)
        {
            _gameObject.SetActive(true);
            _blockCount++;
        }
        else
        {
            _blockCount--;
            if (_blockCount <= 0)
            {
                _gameObject.SetActive(false);
            }
            // An extra disable resets the count to zero and then throws.
            if (_blockCount < 0)
            {
                _blockCount = 0;
                throw new Exception("TouchBlockLayer _blockCount should not < 0, _blockCount = " + _blockCount);
            }
        }
    }

    public void Clear()
    {
        _blockCount = 0;
        _gameObject.SetActive(false);
    }

    private void OnDestroy()
    {
        Instance = null;
    }
}
