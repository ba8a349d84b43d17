/*
 * Thin wrapper that passes each call straight to PlatformSdk and keeps no state besides its own
 * lazily created instance.
 */
using System;
using SDK;

/// <summary>
/// 游戏一侧的平台SDK接口：初始化、登录、上报角色、充值、退出，都交给平台SDK。
/// </summary>
public class SdkHelper
{
    private static SdkHelper _instance;

    public static SdkHelper Instance
    {
        get
        {
            // Created on first access and reused afterwards.
            if (_instance == null)
            {
                _instance = new SdkHelper();
            }
            return _instance;
        }
    }

    public void Init()
    {
        PlatformSdk.Init();
    }

    /// <summary>
    /// 平台登录，返回平台账号（accessId、userName、token、channelId），用于SDK检测
    /// </summary>
    public LoginResult login()
    {
        // LoginMgr.Login sends these fields in the SDK check request.
        return PlatformSdk.Login();
    }

    /// <summary>
    /// 上报角色信息
    /// </summary>
    public void submitRoleData(RoleParams roleData)
    {
        PlatformSdk.SubmitRoleData(roleData);
    }

    /// <summary>
    /// 充值；返回false表示没有发起支付，此时不会有回调
    /// </summary>
    public bool pay(PayParams payParams, Action<PayResult, object> payResultCb, object userData)
    {
        return PlatformSdk.Pay(payParams, payResultCb, userData);
    }

    /// <summary>
    /// 退出游戏
    /// </summary>
    public void exitSDK()
    {
        PlatformSdk.Exit();
    }
}
