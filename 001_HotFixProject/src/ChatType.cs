/// <summary>
/// Chat message kinds. NormalChat is -1, and the other kinds use explicit codes from 20 upward that
/// are declared out of numeric order, for example GetMaxDraw 32 before DiscardStar 30.
/// </summary>
public enum ChatType
{
	NormalChat = -1,
	SystemMsg = 20,
	BattleMsg = 21,
	BattleResult = 22,
	GetDraw = 23,
	GetMaxDraw = 32,
	DiscardStar = 30,
	QuitLord = 31,
	BattleShare = 24,
	ScoutShare = 25,
	ShareShipInfo = 26,
	AssistHelp = 27,
	AssistAttack = 28,
	Call = 29,
	Maintance = 101,
	LuckyRoll = 102,
	StaminaTip = 103, // 体力提示, not shown in the chat list
	SelectPrepare = 301,
	SelectBegin = 302,
	SelectEnd = 303,
	CinCOnline = 304,
	VCinCOnline = 305,
}
