/*
 * Collects an account name and hands it to the LoginMgr singleton, blocking an empty name unless
 * SDK login is on.
 */
using CUIFrame;
using UnityEngine;

/// <summary>
/// 登录界面：输入账号，点击登录
/// </summary>
public class LoginBoard : UIBase
{
    [SerializeField]
    private UIInput _accountInput;

    [SerializeField]
    private GameObject _loginBtn;

    public override void StartOpenEvent()
    {
        base.StartOpenEvent();
        _accountInput.defaultText = LocalizationManager.GENERAL_ENTER_YOUR_NAME;
        UIEventListener.Get(_loginBtn).onClick = OnLoginBtn;
    }

    /// <summary>
    /// 不使用SDK时账号不能为空
    /// </summary>
    private void OnLoginBtn(GameObject go)
    {
        // Trimmed, so an account of only spaces counts as empty; under SDK login the typed text is
        // ignored downstream.
        string account = _accountInput.value.Trim();
        if (!Config.Instance.IfUseSDK && string.IsNullOrEmpty(account))
        {
            MessageTips.Show(LocalizationManager.GENERAL_ENTER_YOUR_NAME);
            return;
        }
        Singleton<LoginMgr>.Instance.Login(account);
    }
}
