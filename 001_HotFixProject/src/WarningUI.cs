/*
 * Shows and hides one attack-warning overlay, kept as the first child of a root object that
 * survives scene loads. While shown, its Image pulses through a looping DOTween fade, and a
 * warning sound plays twice. Init creates the root up front; ShowAttackWarning and
 * CloseAttackWarning recreate it if it is missing or destroyed. The shared _seq field keeps only
 * one fade loop alive at a time.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using System;

public static class WarningUI
{
    private static Transform _warningRoot;

    private static Sequence _seq;

    public static void Init()
    {
        CreateWarningRoot();
    }
    public static void ShowAttackWarning()
    {
        // Unity's overloaded null check is also true once Destory has destroyed the root, so a
        // fresh root is built.
        if (_warningRoot == null)
        {
            CreateWarningRoot();
        }
        GameObject go = FindAttackWarning();
        if (go != null)
        {
            go.SetActive(true);
        }
        else
        {
            go = UnityEngine.Object.Instantiate(AssetBundleLoader.Load<GameObject>("pfb_attack_warning"));
            go.transform.SetParent(_warningRoot);
            go.SetActive(true);
        }
        DoBreathAction(go);

        float wrt = 1.7f;

        // i = 0 and 1 give delays of 0 s and 1.7 s, so sound 31 plays twice.
        for (int i = 0; i < 2; i++)
        {
            _Scheduler.Instance.PerformWithDelay(wrt * i, () =>
            {
                Game.Instance.AudioManager.PlaySound(AudioType.Effect, 31);
            });
        }

    }

    private static void DoBreathAction(GameObject go)
    {
        // Built only when no loop exists, so repeated shows do not stack tweens: alpha goes to 1
        // over 1 s, back to 0.1 over 1 s, and repeats endlessly (-1 loops).
        if (_seq == null)
        {
            Image img = go.transform.Find<Image>("Image", true);
            img.color = new Color(1f, 1f, 1f, 0.1f);
            Tweener t = img.DOFade(0.1f, 1f).SetEase(Ease.Linear);
            Tweener t2 = img.DOFade(1f, 1f).SetEase(Ease.Linear);
            _seq = DOTween.Sequence().Append(t2).Append(t).SetLoops(-1);
        }
    }

    public static void CloseAttackWarning()
    {
        if (_warningRoot == null)
        {
            CreateWarningRoot();
        }
        GameObject go = FindAttackWarning();
        if (go != null)
        {
            go.SetActive(false);
        }

        if (_seq != null)
        {
            // Killed without completing, so alpha stays where the fade was; clearing _seq lets the
            // next show build a new loop.
            _seq.Kill(false);
            _seq = null;
        }
    }

    private static GameObject FindAttackWarning()
    {
        if (_warningRoot.childCount > 0)
        {
            return _warningRoot.GetChild(0).gameObject;
        }

        return null;
    }

    private static void CreateWarningRoot()
    {
        _warningRoot = new GameObject("WarningRoot").transform;
        UnityEngine.Object.DontDestroyOnLoad(_warningRoot);
    }

    public static void Destory()
    {
        if (_warningRoot)
            UnityEngine.Object.Destroy(_warningRoot.gameObject);
        _seq = null;
    }
}
