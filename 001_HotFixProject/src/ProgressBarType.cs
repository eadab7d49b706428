/// <summary>
/// None is declared last, so it is not the default value; the default, 0, is Build.
/// </summary>
public enum ProgressBarType
{
	Build, // 建造

	Mat, // 制造

	Tech, // 研究

	Soldier, // 生产

	None // 没有，
}
