/*
 * Holds the login state in the static SDK_AccessId and in a RegisterMsgFinish listener that exists
 * only between Open and Close.
 */
using Summoner;
using SDK;

/// <summary>
/// 登录：点击登录后先做SDK检测（C2S_SDK_CHECK，服务器按账号建立或找到玩家并回复Token），
/// 收到Token（RegisterMsgFinish）后发送登录（C2S_LOGIN）。登录回复连接网关Socket并注册Token，
/// 网关回复后ProtocolAPI.TokenResponse发出GameInputType.EnterLobby。
/// </summary>
public class LoginMgr : Singleton<LoginMgr>
{
    /// <summary>
    /// 账号ID（充值时作为userId）
    /// </summary>
    public static string SDK_AccessId = string.Empty;

    #region Open/Close
    public void Open()
    {
        // Open must come before Login: without this listener the token reply is never turned into
        // a login request.
        Messenger<string, int>.AddListener(GameTools.ToName(MsgName.RegisterMsgFinish), OnRegisterFinish);
        UIMgr.Open(UIBoardType.LoginBoard);
    }

    public void Close()
    {
        Messenger<string, int>.RemoveListener(GameTools.ToName(MsgName.RegisterMsgFinish), OnRegisterFinish);
        UIMgr.Close(UIBoardType.LoginBoard);
    }
    #endregion

    #region Login
    /// <summary>
    /// 使用SDK时账号来自平台登录，account不用；否则account即账号
    /// </summary>
    public void Login(string account)
    {
        if (Config.Instance.IfUseSDK)
        {
            LoginResult result = SdkHelper.Instance.login();
            // Stored before the request goes out, so the account id is already set when later
            // steps need it.
            SDK_AccessId = result.accessId;
            HttpProtocol.Send_C2S_SDKCheck(result.accessId, result.userName, result.token, result.channelId);
        }
        else
        {
            SDK_AccessId = account;
            // Without SDK the account serves as both access id and user name, and the token and
            // channel are empty.
            HttpProtocol.Send_C2S_SDKCheck(account, account, string.Empty, string.Empty);
        }
    }

    /// <summary>
    /// SDK检测回复：Token已存入DataType.Token_S，用它登录
    /// </summary>
    private void OnRegisterFinish(string token, int resFlag)
    {
        // resFlag is only logged; the login request is sent whatever its value.
        GameLog.Log(GameLog.GameLogType.Login, "LoginMgr OnRegisterFinish() resFlag=" + resFlag);
        HttpProtocol.Send_C2S_Login(token);
    }
    #endregion
}
