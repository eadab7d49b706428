/// <summary>
/// Network constants: 64 KiB receive and 32 KiB send buffers, a 2048-message queue limit, and an
/// encryption switch.
/// </summary>
public class NetworkConfig
{
    public const int RECV_BUF_SIZE = 65536;

    public const int SEND_BUF_SIZE = 32768;

    public const int MAX_MESSAGE_IN_QUEUE = 2048;

    public static bool EnableEncrypt = true;
}
