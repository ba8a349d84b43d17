using System.Net.Sockets;

/// <summary>
/// Socket收发工具的基类
/// </summary>
public class SocketBase
{
    /// <summary>
    /// socket存在并且仍处于连接状态
    /// </summary>
    public static bool IsConnected(Socket socket)
    {
        return socket != null && socket.Connected;
    }
}
