// Stand-in for the analytics SDK: TDGAItem, item purchase reports.
public static class TDGAItem
{
    public static void OnPurchase(string item, int itemNumber, double priceInVirtualCurrency)
    {
        TalkingDataGA.Record("OnPurchase item=" + item + " number=" + itemNumber + " price=" + priceInVirtualCurrency);
    }
}
