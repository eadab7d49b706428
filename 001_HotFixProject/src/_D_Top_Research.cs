/*
 * Dialog that describes one research level of a tech and starts that research. OnShow fills the
 * name, time, description, progress and icon from the cfg_tech entry, then calls RefreshRes, which
 * parses the required materials into items and shows them in the slots. The produce button walks
 * items and stops at the first material the bag lacks, sending the player to a resource or item
 * acquisition dialog. Only when every material is covered does it start the research, close, and
 * open the tech center.
 */
using UnityEngine;
using UnityEngine.UI;

public class _D_Top_Research : Dialog
{
    private Image _icon;
    private Text _textDesc;
    private Text _textName;
    private Text _textStep;
    private _EquipMatItem[] _items;
    private Button _btnProduce;
    private Text _textTime;
    private GameObject _textSub;

    private cfg_tech _info;
    /// <summary>
    /// Parsed from _info.needitem by RefreshRes, and read by the produce button's click handler.
    /// </summary>
    private P_Item[] items;

    protected override void InitRef()
    {
        _icon = transform.Find<Image>("Main/Equip/Icon/TechIcon");
        _textDesc = transform.Find<Text>("Main/TextDesc/TextDesc");
        _textName = transform.Find<Text>("Main/Equip/Name/Text");
        _textStep= transform.Find<Text>("Main/Equip/Icon/TextStep");
        _items = new[] { new _EquipMatItem(transform.Find("Main/Item/Item_01")), new _EquipMatItem(transform.Find("Main/Item/Item_02")) };
        _btnProduce = transform.Find<Button>("Main/Btn/Button");
        _textTime = transform.Find<Text>("Main/Btn/TextTime");
        _textSub = transform.Find("Main/TextSub").gameObject;
    }

	public override bool IsFullScreen()
    {
        return false;
    }

    protected override void OnCreate()
    {
        InitListener();
    }

    private void InitListener()
    {
        _btnProduce.onClick.AddListener(delegate
        {
            for (int i = 0; i < items.Length; i++)
            {
                P_Item mat = items[i];

                if (Uinfo.Instance.Bag.GetItemCount(mat.id) < mat.count)
                {
                    if (DataItem.IsRes(mat.id))
                    {
                        DialogManager.Show<_D_JumpConfirm>().DoRes((ResType)mat.id);
                    }
                    else
                    {
                        var alert = Alert.YesNo(Lang.Get("{0}数量不足{1},是否前去获取"), Cfg.Item.GetItemName(mat.id), mat.count);
                        alert.SetYesCallback(() =>
                        {
                            DialogManager.Show<_D_QuickGetProp>().OnShowDrawing(mat.id, mat.count);
                            alert.Close();
                        });
                    }
                    // Returning here means only the first shortfall found is reported.
                    return;
                }
            }
            Uinfo.Instance.Produce.Tech.Produce(_info.tid, delegate ()
            {
                Game.Instance.AudioManager.PlaySound(AudioType.effect, 91, 1);
                Close();
                DialogManager.Show<_D_TechCenter>().OnShow(1);
            });
        });

        // Each resource update parses and redraws the materials again. This relies on _info having
        // already been set by OnShow.
        EventCenter.Instance.UpdateResInfo.AddListener((P_ResInfo data) =>
        {
            RefreshRes();
        });
    }

    public void OnShow(cfg_tech techInfo,bool show)
    {
        _info = techInfo;

        _textName.text = string.Format("{0} " + Lang.Get("Lv.") + "{1}", Cfg.Tech.GetTechName(_info.tid), _info.tlv);
        _textTime.text = GLobal.TimeFormat(_info.needtime,false,true);
        _textDesc.text = Cfg.Tech.GetTechDesc(_info.tid, _info.tvalue);
		_textStep.text = Lang.Get("研究进度: ") + Uinfo.Instance.Tech.GetCurrentStep(_info.tid)+ "/" + _info.totalstep;
        _icon.sprite = Cfg.Tech.GetTechIcon(techInfo.tid);

        // The show flag switches between the produce button and _textSub, so exactly one of the
        // two is visible.
        _btnProduce.gameObject.SetActive(show);
        _textSub.SetActive(!show);

        RefreshRes();
    }

    private void RefreshRes()
    {
        items = GlobalUtils.ParseItem(_info.needitem);

        // Each parsed material fills the slot with the same index. There are two slots, so
        // needitem is expected to list at most two materials.
        for (int i = 0; i < items.Length; i++)
        {
            P_Item mat = items[i];

            _items[i].transform.gameObject.SetActive(true);
            _items[i].Refresh(mat);
        }
    }
}
