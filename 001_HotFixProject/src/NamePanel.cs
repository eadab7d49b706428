/// <summary>
/// Panel contract that shows and returns a P_WorldUnitInfo and shows or hides its UI.
/// </summary>
public interface NamePanel
{
	void ShowInfo(P_WorldUnitInfo info);

	P_WorldUnitInfo getPlanetInfo();

	void ShowUI();

	void HideUI();
}
