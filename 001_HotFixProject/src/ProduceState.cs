/// <summary>
/// Free is 0, the default, which means nothing is being produced.
/// </summary>
public enum ProduceState
{
	Free, // 空闲状态，没有在生产

	Busy, // 繁忙状态，有一个队列

	Wait, // 有排队，有一个队列

	Finish, // 队列时间完成了，等结算

	Extend, // 还有扩展的队列，但是目前没有队列

	Use // 有扩展队列，而且目前有队列
}
