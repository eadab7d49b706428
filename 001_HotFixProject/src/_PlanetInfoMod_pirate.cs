/*
 * Info panel for pirate planets that shows whether the pirate can be attacked yet. InitUI finds
 * the name, level and status texts. RefreshInfoUI compares the pirate's land_lv with the highest
 * attackable pirate level from WorldUtils, then colours the texts and sets a locked or normal
 * status line.
 */
using UnityEngine;
using UnityEngine.UI;

public class _PlanetInfoMod_pirate : _PlanetInfoMod_base
{
    [SerializeField]
    Text _txt_Name;

    [SerializeField]
    Text _txt_Lv;

    [SerializeField]
    Text _txt_Statu;

    /// <summary>
    /// The 255-based channel values are divided by 255f because Unity Color takes 0 to 1 floats;
    /// entry 0 colours the name and level when attackable, and entry 1 colours the locked status.
    /// </summary>
    [SerializeField]
    private Color[] _colors=new Color[] { new Color(255 / 255f, 204 / 255f, 0 / 255f, 255 / 255f), new Color(255 / 255f, 149 / 255f, 79 / 255f, 255 / 255f) };

    public override void InitUI(ObjectGroup ui)
    {
        base.InitUI(ui);
        _txt_Name = UI.Get<Text>("_txt_Name");
        _txt_Lv = UI.Get<Text>("_textLv");
        _txt_Statu = UI.Get<Text>("_txt_Statu");


    }

    public override void RefreshInfoUI(P_WorldUnitInfo _planetInfo)
    {
        base.RefreshInfoUI(_planetInfo);

		// For example, with an attackable limit of 10, a level 12 pirate takes the locked red
		// branch and a level 10 pirate takes the normal branch.
		if (_planetInfo.land_lv > WorldUtils.Inst.GetEnableAttackPritateLv()) {
			_txt_Name.color = Color.red;
			_txt_Lv.color = Color.red;
            _txt_Statu.color = _colors[1];
			_txt_Statu.text = Lang.Get ("状态：") + Lang.Get ("请先击败低等级海盗");
		} else {
			_txt_Name.color = _colors[0];
			_txt_Lv.color = _colors [0];
			_txt_Statu.color = Color.white;
			_txt_Statu.text = Lang.Get ("状态：") + Lang.Get ("正常");
		}
    }
}
