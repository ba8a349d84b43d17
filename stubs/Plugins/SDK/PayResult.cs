// Stand-in for the platform login/pay SDK: PayResult, the platform's answer to a payment.
public class PayResult
{
    public bool isSuccessful;
    public string orderId;
    public string tradeId;
}
