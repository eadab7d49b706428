namespace UnityEngine.UI
{
    /// <summary>
    /// 不需要图片的按钮：和 Button 一样响应点击（onClick），本身不绘制任何东西，只用来接收点击
    /// </summary>
    public class EmptyButton : Button
    {
    }
}
