// Stand-in for the analytics SDK: TDGAVirtualCurrency, charge and reward reports.
public static class TDGAVirtualCurrency
{
    public static void OnChargeRequest(string orderId, string iapId, double currencyAmount, string currencyType, double virtualCurrencyAmount, string paymentType)
    {
        // Recorded in TalkingDataGA.Events only; the real SDK sends these reports to its service.
        TalkingDataGA.Record("OnChargeRequest orderId=" + orderId + " iapId=" + iapId + " amount=" + currencyAmount + " " + currencyType
            + " virtualAmount=" + virtualCurrencyAmount + " paymentType=" + paymentType);
    }

    public static void OnChargeSuccess(string orderId)
    {
        TalkingDataGA.Record("OnChargeSuccess orderId=" + orderId);
    }

    public static void OnReward(double virtualCurrencyAmount, string reason)
    {
        TalkingDataGA.Record("OnReward amount=" + virtualCurrencyAmount + " reason=" + reason);
    }
}
