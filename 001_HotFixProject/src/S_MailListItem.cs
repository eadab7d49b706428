using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Exposed mail row button (mail type).
/// </summary>
public class S_MailListItem : ExposedObjBase
{
    public readonly int MailType;

    public S_MailListItem(Button btn, int mtype) : base(btn)
    {
        MailType = mtype;
    }
}
