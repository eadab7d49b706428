/// <summary>
/// Pirate is 0, the default.
/// </summary>
public enum PLANET_STATE
{
	Pirate, // 海盗

	Empire, // 帝国

	Union, // 联邦

	Republic // 共和国
}
