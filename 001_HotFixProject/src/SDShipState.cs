/// <summary>
/// Defense is 0, so a default value reads as defending.
/// </summary>
public enum SDShipState
{
	Defense,	 	// 防守中
	Repairing,	 	// 修理中
	Wait, 			// 修理好了，等待修理队列空闲
	Free,	 		// 空闲状态
	Lock   			// 解锁战船
}
