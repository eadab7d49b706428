/*
 * Abstract scene base that holds a root transform, the loaded Scene and a SceneState, with
 * lifecycle hooks for subclasses. Every lookup and SetVisible first checks that the root is set
 * and throws if it is not.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public abstract class GameScene
{
    /// <summary>
    /// The order matters: HasLoaded compares with &gt;=, so every state from Loaded onward counts
    /// as loaded.
    /// </summary>
    public enum SceneState
    {
        Unloaded = 0,
        Loaded,
        Created,
        Started,
        FirstShowed,
    }

    public Transform transform { get; set; }
    public SceneState State { get; set; }

    public virtual void OnShow(){}//绑定UI事件，启动定时器等进入在当前场景的操作

    public virtual void OnFirstShow(){}//初始化UI状态

    public virtual void OnHide(){}//取消UI事件绑定，停止定时器等退出场景的操作
    
    /// <summary>
    /// 获取加载的场景
    /// </summary>
    public Scene Scene { get; set; }
    
    private void CheckRootNull()
    {
        if (transform == null)
        {
            throw new Exception("the scene root is null!");
        }
    }
    
    /// <summary>
    /// Throws when the path is missing. Example: a root named Battle and the path UI/Btn give the
    /// message "can't find the GameObject: /Battle/UI/Btn".
    /// </summary>
    protected GameObject Find(string path)
    {
        CheckRootNull();
        Transform r = transform.Find(path);
        if (r == null)
            throw new Exception(string.Format("can't find the GameObject: /{0}/{1}",transform.name,path));

        return r.gameObject;
    }

    /// <summary>
    /// The typed lookups delegate to Transform extension methods, passing true.
    /// </summary>
    protected T Find<T>(string path) where T : UnityEngine.Object
    {
        CheckRootNull();
        return transform.Find<T>(path, true);
    }

    protected Button FindButton(string path)
    {
        CheckRootNull();
        return transform.FindButton(path, true);
    }

    public virtual void SetVisible(bool isVisible)
    {
        CheckRootNull();
        transform.gameObject.SetActive(isVisible);
    }

    public abstract void OnStart();

    public abstract void OnCreate();
    
    public abstract string Name { get; }

    public virtual void Update()
    {
    }

    public virtual void OnDestroy()
    {
    }

    public virtual void OnSwitchIn()
    {
    }

    public virtual void OnSwitchOut()
    {
    }

    public bool HasLoaded()
    {
        return State >= SceneState.Loaded;
    }
}
