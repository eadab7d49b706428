/*
 * Keeps a static handle to the login background so other code can hide, show or destroy it; the
 * handle is cleared only if it still refers to this object.
 */
using UnityEngine;

/// <summary>
/// 登录背景（启动场景里的单例，Awake 时登记 Instance）。进入主城后由游戏 Destroy 掉。
/// </summary>
public class _LoginBg : MonoBehaviour
{
    public static _LoginBg Instance { get; private set; }

    void Awake()
    {
        Instance = this;
    }

    void OnDestroy()
    {
        if (Instance == this)
        {
            Instance = null;
        }
    }

    public void SetVisible(bool visible)
    {
        gameObject.SetActive(visible);
    }

    public void Destroy()
    {
        Destroy(gameObject);
    }
}
