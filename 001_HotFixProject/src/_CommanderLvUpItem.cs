/*
 * Shows one level feature entry: its localized name, an icon loaded from an asset bundle, and a
 * text that lists what unlocks it.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 指挥官 升级界面 开关 封装
/// </summary>

#pragma warning disable 0649

public class _CommanderLvUpItem : ListItem
{
    private Image _icon;
    private Text _name;
    private Text _need;

    private cfg_lv_feature _info;

    public override void OnCreate()
    {
        _icon = transform.Find<Image>("ImageIcon/Image_1");
        _name = transform.FindText("TextName");
        _need = transform.FindText("TextDesc");
    }

    public void RefreshUI(cfg_lv_feature info)
    {
        _info = info;
        _name.text = Lang.Get(info.name);
        _icon.sprite = AssetBundleLoader.Load<Sprite>(info.icon);
        SetString((LvProtoFeature_Type)info.type);
    }

    /// <summary>
    /// The commander level line is always written. Building adds the command center level and Tech
    /// adds the research lab level, each only when that level is above 0, and Game adds nothing.
    /// Commander level 10 with center level 5 gives two lines.
    /// </summary>
    private void SetString(LvProtoFeature_Type type)
    {
        _need.text = Lang.Get("解锁条件：");
        _need.text += Lang.Get("指挥官") + " Lv." + _info.commander_lv_unlock + "\n";

        switch (type)
        {
            case LvProtoFeature_Type.Game:
                break;
            case LvProtoFeature_Type.Building:
                if (_info.command_center_lv > 0)
                    _need.text += " " + Lang.Get("指挥中心") + " Lv." + _info.command_center_lv;
                break;
            case LvProtoFeature_Type.Tech:
                if (_info.research_lab_lv > 0)
                    _need.text += " " + Lang.Get("研究中心") + " Lv." + _info.research_lab_lv;
                break;
        }
    }
}
