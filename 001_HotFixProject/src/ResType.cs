/// <summary>
/// Resource kinds whose values are ItemId's 1 to 3, so a ResType casts straight to its item id.
/// </summary>
public enum ResType
{
	Metal = ItemId.Metal,

	Crystal = ItemId.Crystal,

	Energy = ItemId.Energy
}
