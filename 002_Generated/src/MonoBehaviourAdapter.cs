using UnityEngine;

/// <summary>
/// ILRuntime 跨域继承 MonoBehaviour 的适配器：热更里定义的 MonoBehaviour 在 Unity 里以 Adaptor 组件出现
/// </summary>
public class MonoBehaviourAdapter
{
    public class Adaptor : MonoBehaviour
    {
        /// <summary>
        /// 热更脚本里的实例
        /// </summary>
        public object ILInstance { get; set; }
    }
}
