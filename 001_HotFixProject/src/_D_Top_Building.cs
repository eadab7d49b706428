/// <summary>
/// Popup for a building slot. OnShow looks up the slot's level and construction state and passes
/// them to a _TopBuildingTab behaviour, which InitRef adds and OnCreate sets up.
/// </summary>
public class _D_Top_Building : Dialog
{
    private _TopBuildingTab _buildingTab;

    protected override void InitRef()
    {
        this._buildingTab = base.gameObject.AddBehaviour<_TopBuildingTab>();
    }

    public override bool IsFullScreen()
    {
        return false;
    }

    protected override void OnCreate()
    {
        this._buildingTab.OnCreate();
    }

    public void OnShow(int buildingPos)
    {
        int buildingLv = Uinfo.Instance.Building.GetBuildingLv(buildingPos);
        bool isConstructing = Uinfo.Instance.BuildingTeam.IsConstructing(buildingPos);
        this._buildingTab.OnShow(buildingPos, buildingLv, isConstructing);
    }
}
