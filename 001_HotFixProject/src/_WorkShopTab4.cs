/*
 * Workshop tab listing the production teams of building 28. Each show clears the list, then adds
 * one item per running team and one empty item per idle team.
 */
using UnityEngine;
using UnityEngine.UI;

public class _WorkshopTab4 : ProduceTab
{
    ListView _listViewMatPre;
    public override void OnCreate()
    {
        gameObject.SetActive(true);
        Transform scroll = transform.Find("Scroll View");
        _listViewMatPre = ListView.Create<_MatPreProduceItem>(scroll);
    }

    public override void OnShow(int buildingPos)
    {
        // Cleared first so that repeated shows do not append duplicates.
        _listViewMatPre.Clear();
        // buildingPos is ignored. Position 28 and the value 3 are fixed, and the list is filled
        // inside the callback.
        base.OnShow(28, 3, () =>
        {
            this._produce = Uinfo.Instance.Produce.GetProduceTeam(28);
            int idleCount = this._produce.GetFreeTeamNum();
            for (int i = 0; i < this._produce.Infos.Count; i++)
            {
                _MatPreProduceItem item = _listViewMatPre.AddItem<_MatPreProduceItem>();
                item.Refresh(this._produce.Infos[i]);
            }
            for (int i = 0; i < idleCount; i++)
            {
                _MatPreProduceItem item = _listViewMatPre.AddItem<_MatPreProduceItem>();
                item.Refresh(null);
            }
        });
    }
}
