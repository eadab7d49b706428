/*
 * Drives a resource-collection panel that lives inside a host Dialog and is not a dialog itself.
 * InitRef must run first: it stores the host and the panel's ObjectGroup, finds the widgets and
 * wires both buttons. Show makes the panel visible and calls SetInfo. SetInfo looks up the farm
 * resource owned by the planet's conqueror uid, fills in the icon, name and text, and stores
 * costId and costNum. The confirm handler reads those fields when clicked. Closing closes the
 * whole host dialog, while OnClose only hides this panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class _PlnDlg_farmRes
{
    private ObjectGroup UI;
    private Text _Title;
    private Text _Name;
    private Text _Desc;
    private Text _CountCost;
    private Text _CountCost2;
    private Image _Item;
    private Image _ItemCost;

    private Button _BtnClose;
    private Button _BtnConfirm;

    /// <summary>
    /// Close acts on this host, so both buttons and a successful request shut the whole dialog.
    /// </summary>
    private Dialog mainDialog;
    public void InitRef(ObjectGroup obj, Dialog main)
    {
        mainDialog = main;
        UI = obj;
        _Title = UI.Get<Text>("_Title");       
        _Name = UI.Get<Text>("_Name");
        _Desc = UI.Get<Text>("_Desc");
        _CountCost = UI.Get<Text>("_CountCost");
        _CountCost2 = UI.Get<Text>("_CountCost2");
        _Item = UI.Get<Image>("_Item");
        _ItemCost = UI.Get<Image>("_ItemCost");
        _BtnClose = UI.Get<Button>("_BtnClose");
        _BtnConfirm = UI.Get<Button>("_BtnConfirm");

        _BtnClose.onClick.AddListener(Close);
        _BtnConfirm.onClick.AddListener(() =>
        {
            // A costId of 0, set by SetInfo when there is no cost, skips the resource check.
            // Otherwise the player's amount of the mapped resource type must be at least costNum,
            // or the jump dialog for that resource opens instead.
            if (costId == 0 || Uinfo.Instance.Res.GetResNum((ResType)DataItem.GetResType(costId)) >= costNum)
            {
                Rpc.SendWithTouchBlocking<P_None>("startUserResProduce", Json.ToJsonString(resInfo.id), (data) =>
                {
                    // After the server confirms, the raw cost string is passed to Uinfo.AddItem,
                    // and the cached farm entry is refreshed by id.
                    if (!string.IsNullOrEmpty(resInfo.GetDetailInfo().cost))
                    {
                        Uinfo.Instance.AddItem(resInfo.GetDetailInfo().cost);
                    }
                    Uinfo.Instance.FarmRes.RefreshId(resInfo.id);
                    Close();
                });
            }
            else
            {
                DialogManager.Show<_D_JumpConfirm>().DoRes((ResType)DataItem.GetResType(costId));
            }
        });
    }

    private void Close()
    {
        mainDialog.Close();
    }

    void SetInfo(P_WorldUnitInfo info)
    {
        planetInfo = info;
        // The farm resource is keyed by the planet's conqueror uid, not by planet id.
        resInfo = Uinfo.Instance.FarmRes.GetResInfo(planetInfo.cqr_uid);
        var detailInfo = resInfo.GetDetailInfo();
        
        var outputArr = detailInfo.output.Split('|');
        var staricon = "";
        // land_type picks one of five planet icons, and any other type reuses the icon used for
        // 502.
        switch (planetInfo.land_type)
        {
            case 502:
                staricon = "staricon_035";
                break;
            case 503:
                staricon = "staricon_036";
                break;
            case 511:
                staricon = "staricon_037";
                break;
            case 512:
                staricon = "staricon_038";
                break;
            case 513:
                staricon = "staricon_039";
                break;
            default:
                staricon = "staricon_035";
                break;
        }
        _Item.sprite = AssetBundleLoader.Load<Sprite>("World/PlanetIcon/" + staricon);
        _Name.text = resInfo.GetDetailInfo().name;
        _Desc.text = resInfo.GetDetailInfo().desc;
        if (!string.IsNullOrEmpty(detailInfo.cost))
        {
            // The cost has the form "id|amount", and the amount is stored as an absolute value:
            // "7|-500" gives costId 7 and costNum 500. A string with no '|' makes costs[1] throw.
            var costs = detailInfo.cost.Split('|');
            costId = int.Parse(costs[0]);
            costNum = Mathf.Abs(int.Parse(costs[1]));
            _ItemCost.sprite = Cfg.Item.GetItemIcon2(costId);
            _CountCost.text = "      " + costNum;
            _ItemCost.gameObject.SetActive(true);
            _CountCost.gameObject.SetActive(true);
            _CountCost2.gameObject.SetActive(false);
        }
        else
        {
            // Resetting costId matters because the panel is reused: otherwise a previous planet's
            // cost would still gate the confirm button.
            costId = 0;
            _CountCost2.text = Lang.Get("采集");
            _ItemCost.gameObject.SetActive(false);
            _CountCost.gameObject.SetActive(false);
            _CountCost2.gameObject.SetActive(true);
        }
        _Title.text = string.Format(Lang.Get("采集") + " {0}", resInfo.GetDetailInfo().name);
        JDDebug.Dump(resInfo,"ShowFarmResInfo");
    }

    public void Show(P_WorldUnitInfo info)
    {
        UI.gameObject.SetActive(true);
        SetInfo(info);
    }

    public void OnClose()
    {
        UI.gameObject.SetActive(false);
    }

    private P_FarmRes resInfo;
    /// <summary>
    /// These fields are filled by SetInfo and read later by the confirm handler, so they describe
    /// the planet most recently passed to Show.
    /// </summary>
    private int costId;
    private int costNum;
    private P_WorldUnitInfo planetInfo;
}
