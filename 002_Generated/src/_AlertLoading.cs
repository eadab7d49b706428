/*
 * Shows a loading popup whose text is set by SetText; nothing closes it but a caller's Close,
 * which destroys the whole instance.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 读条弹框（AlertLoading 预制体上的脚本）：显示文字，只能手动 Close。
/// </summary>
public class _AlertLoading : MonoBehaviour
{
    public Text AlertText;

    void Awake()
    {
        AlertText = transform.Find("Main/Text").GetComponent<Text>();
    }

    public void SetText(string msg)
    {
        AlertText.text = msg;
    }

    public void Close()
    {
        if (gameObject)
        {
            Destroy(gameObject);
        }
    }
}
