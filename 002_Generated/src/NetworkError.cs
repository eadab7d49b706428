/// <summary>
/// Groups the network error codes as named integer constants, numbered from -1 down to -9, covering
/// unknown opcodes, failed Java method calls, login and authorization failures, JSON errors and
/// server faults.
/// </summary>
public class NetworkError
{
	public const int ERR_UNDEFINED_OPCODE = -1; /* 未知指令 */
	public const int ERR_INVOKE_JAVA_METHOD = -2; /* 执行Java方法失败 */
	public const int ERR_SERVER_STOPPED = -3; /* 服务器关闭 */
	public const int ERR_UNAUTHEN = -4; /* 授权验证失败 */
	public const int ERR_FAILED_TO_LOGIN = -5; /* 登录失败 */
	public const int ERR_JSON_FAILED = -6; /* Json解析失败 */
	public const int ERR_ACCOUNT_CONFLICT = -7; /* 账号冲突，一个账号正在玩游戏或者刚被T */
	public const int ERR_HEART_BEAT_FAILED = -8; /* 心跳失败 */
	public const int ERR_SERVER_EXCEPTION = -9; /* SERVER执行异常 */
}
