/*
 * Pop-up announcing a newly unlocked feature, with its icon, name and description taken from a
 * level feature config. When opened with showNext, the button jumps to the feature: type 3 opens
 * the tech centre, type 2 moves the city camera to a building position, and other types choose a
 * target dialog by the config's name key. Otherwise the button only closes the pop-up.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

//弹出新功能
public class _D_NewFeature : Dialog
{
    private Image _icon;
    private Text _name;
    private Text _desc;
    private Button _btn;
    private bool _show;

    protected override void OnCreate()
    {
    }

    public override bool IsFullScreen()
    {
        return false;
    }

    protected override void InitRef()
    {
        _icon = this.Find<Image>("bg/Main/IconInf/Image");
        _name = FindText("bg/Main/IconInf/TextName");
        _desc = FindText("bg/Main/IconInf/TextDesc");
        _btn = FindButton("bg/Main/Button");
    }

    public void OnShow(cfg_lv_feature info, bool showNext)
    {
        // Stored in a field that the button handler reads at click time.
        _show = showNext;

        _icon.sprite = AssetBundleLoader.Load<Sprite>(info.icon);
        _name.text = Lang.Get(info.name);
        _desc.text = Lang.Get(info.desc);
        _btn.onClick.SetListener(() =>
            {
                if (_show)
                {
                    SetButton(info);
                }
                else
                {
                    Close();
                }
            });
    }

    private void SetButton(cfg_lv_feature info)
    {
        if (info.type == 3)
        {
            // Opens the tech centre with argument 1, then closes this pop-up.
            DialogManager.Show<_D_TechCenter>().OnShow(1);
            Close();
        }
        else if (info.type == 2)
        {
            // Position 0 means there is no building to go to, so the dialog just closes. Otherwise
            // every dialog is closed before the camera moves and the building is highlighted.
            if (info.pos != 0)
            {
                DialogManager.CloseAllDialog();
                _CityMoveHelper.Instance.MoveToTargetBuildingPos(info.pos);
                _BuildingManager.Instance.ShowClickableEffect(info.pos);
            }
            Close();
        }
        else
        {
            switch (info.name)
            {
                // Each case closes this dialog before opening the next one; keys not listed here
                // only close it.
                case "t_1338":
                    {
                        Close();
                        // _D_Mall.OnShow routes the shop ID to its shop tab with the default item
                        // ID 0.
                        DialogManager.Show<_D_Mall>().OnShow(_D_Mall.Id_Shop);
                        break;
                    }
                case "t_825":
                    {
                        Close();
                        DialogManager.Show<_D_Shipyard>().OnShow(2);
                        break;
                    }
                case "t_828":
                    {
                        Close();
                        // Three keys share this destination: the fleet dialog opened with -1.
                        DialogManager.Show<_D_Fleet>().OnShow(-1);
                        break;
                    }
                case "t_7046":
                    {
                        Close();
                        break;
                    }
                case "t_44778":
                    {
                        Close();
                        DialogManager.Show<_D_Fleet>().OnShow(-1);
                        break;
                    }
                case "t_44779":
                    {
                        Close();
                        DialogManager.Show<_D_Fleet>().OnShow(-1);
                        break;
                    }
                case "t_44566":
                    {
                        Close();
                        DialogManager.Show<_D_Country>().OnShow();
                        break;
                    }
                case "t_88034":
                    {
                        Close();
                        DialogManager.Show<_D_Mission>().OnShow();
                        break;
                    }
                default:
                    {
                        Close();
                        break;
                    }
            }
        }
    }


}
