using UnityEngine;
using DortaZo;

/// <summary>
/// Debug screen. It starts the local server on Awake and draws buttons that send malformed packets
/// and close either end.
/// </summary>
public class SocketTest : MonoBehaviour
{

	// Use this for initialization
	void Awake()
    {
        SocketServer.Instance.Start();
	}
	
	void OnGUI ()
    {
	    if(GUI.Button(new Rect(0, 0, 100, 50), "Connect"))
        {
            // The client's socket connects to the local server, which answers each message with a token packet.
            SocketClient.Instance.AsynConnect(new System.Net.IPEndPoint(System.Net.IPAddress.Loopback, 8887));
        }

        if(GUI.Button(new Rect(0, 100, 100, 50), "ServerSend"))
        {
            //服务器只发送数据头 测试发送包错误
            SocketServer.SendErrorToken();
        }
        if (GUI.Button(new Rect(0, 200, 100, 50), "ServerSend2"))
        {
            //服务器发送包消息信息 测试发送包错误
            SocketServer.SendErrorToken2();
        }

        if (GUI.Button(new Rect(0, 500, 100, 50), "CloseClient"))
        {
            SocketClient.Instance.Close();
        }
        if (GUI.Button(new Rect(0,600,50,50),"CloseServer"))
        {
            SocketServer.Instance.Close();
        }
	}

    /// <summary>
    /// Both ends are closed when this object goes away, which releases the listening port for the
    /// next Start.
    /// </summary>
    void OnDestroy()
    {
        SocketClient.Instance.Close();
        SocketServer.Instance.Close();
    }
}
