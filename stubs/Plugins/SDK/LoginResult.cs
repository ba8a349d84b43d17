// Stand-in for the platform login/pay SDK: LoginResult, the account a login gives.
namespace SDK
{
    public class LoginResult
    {
        public string accessId;
        public string userName;
        public string token;
        public string channelId;
    }
}
