/*
 * Shows one ship's tech clones as rows of a scroll list. OnShow stores the ship id, shows its name
 * and builds the list. Refresh clears the list and adds one _TechCloneItem for each clone the ship
 * yard returns, passing that clone's own state. A TechCloneUpdate event rebuilds the list only
 * while this dialog is shown, so OnShow must run first to set the ship id.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Tech clones of one ship: every clone row the ship can show (active, unlockable or not reached),
/// rebuilt whenever a clone is activated.
/// </summary>
public class _D_Top_TechClone : Dialog
{
    private ListView _list;
    private Text _textShipName;
    private int _shipId;

    protected override void InitRef()
    {
        _list = ListView.Create<_TechCloneItem>(transform.Find("Main/Scroll View"));
        _textShipName = transform.FindText("Main/TextShipName", true);
    }

    public override bool IsFullScreen()
    {
        return false;
    }

    protected override void OnCreate()
    {
        EventCenter.Instance.TechCloneUpdate.AddListener(() =>
        {
            // The listener is added once in OnCreate, so this check keeps a hidden dialog from
            // rebuilding its list.
            if (DialogManager.IsDialogShown("_D_Top_TechClone"))
            {
                Refresh();
            }
        });
    }

    public void OnShow(int shipId)
    {
        _shipId = shipId;
        _textShipName.text = Cfg.Ship.GetShipName(shipId);
        Refresh();
    }

    private void Refresh()
    {
        // Clearing first keeps rows from piling up over repeated refreshes.
        _list.Clear();
        Dictionary<string, cfg_ship_tech_clone> clones = Uinfo.Instance.ShipYard.GetShowTechClone(_shipId);
        foreach (cfg_ship_tech_clone clone in clones.Values)
        {
            _list.AddItem<_TechCloneItem>().Init(clone, clone.state);
        }
    }
}
