/// <summary>
/// Each layer value is a single bit (32 is 1&lt;&lt;5, 4096 is 1&lt;&lt;12, 8192 is 1&lt;&lt;13),
/// so the values combine with bitwise OR.
/// </summary>
public static class CameraLayer
{
	public const int UI = 32;
	public const int Effect = 4096;
	public const int BroadCastEffect = 8192;
}
