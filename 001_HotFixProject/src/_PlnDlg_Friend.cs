/*
 * Extends the player planet page by fetching a description text at Init and blanking it after each
 * base SetFunction.
 */
using UnityEngine;
using UnityEngine.UI;

public class _PlnDlg_Friend : _PlanetPage_player
{
    public override void Init(GameObject obj, _D_Top_Star a)
    {
        base.Init(obj, a);
        _txt_Desc = UI.Get<Text>("_txt_Desc");
    }
    public override void SetFunction()
    {
        base.SetFunction();
        _txt_Desc.text = "  ";
    }
    Text _txt_Desc;
}
