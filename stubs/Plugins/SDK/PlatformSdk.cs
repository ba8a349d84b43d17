// Stand-in for the platform login/pay SDK: PlatformSdk, the calls the game's SdkHelper makes; a local account, no payments.
using System;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

namespace SDK
{
    public static class PlatformSdk
    {
        /// <summary>
        /// Only tests set this: true makes Pay answer paid. Otherwise every payment answers unpaid.
        /// </summary>
        public static bool PaySucceeds;

        public static void Init()
        {
            Debug.Log("[SDK] Init");
        }

        /// <summary>
        /// Logs in at once, without network, as a local account named after the local user.
        /// </summary>
        public static LoginResult Login()
        {
            string userName = Environment.UserName;
            byte[] hash = SHA256.HashData(Encoding.UTF8.GetBytes("local:" + userName));
            LoginResult result = new LoginResult();
            result.accessId = "local_" + userName;
            result.userName = userName;
            result.token = Convert.ToHexString(hash).ToLowerInvariant();
            result.channelId = "local";
            Debug.Log("[SDK] Login " + result.accessId);
            return result;
        }

        public static void SubmitRoleData(RoleParams role)
        {
            Debug.Log("[SDK] SubmitRoleData roleId=" + role.roleId + " roleName=" + role.roleName + " roleLevel=" + role.roleLevel
                + " serverId=" + role.serverId + " serverName=" + role.serverName);
        }

        /// <summary>
        /// Starts a payment and answers it at once through callback; returns whether it started.
        /// </summary>
        public static bool Pay(PayParams pay, Action<PayResult, object> callback, object userData)
        {
            Debug.Log("[SDK] Pay orderId=" + pay.orderId + " productId=" + pay.productId + " price=" + pay.price + " paid=" + PaySucceeds);
            PayResult result = new PayResult();
            result.isSuccessful = PaySucceeds;
            result.orderId = pay.orderId;
            result.tradeId = PaySucceeds ? "local_" + pay.orderId : string.Empty;
            callback(result, userData);
            return true;
        }

        /// <summary>
        /// Leaves the game, as the platform's exit does once the player confirms.
        /// </summary>
        public static void Exit()
        {
            Debug.Log("[SDK] Exit");
            Application.Quit();
        }
    }
}
