// Stand-in for the platform login/pay SDK: PayParams, what a payment asks the platform for.
public class PayParams
{
    public string orderId;
    public string userId;
    public string productId;
    public string productName;
    public string prodectDesc;
    public int price;
    public int buyNum;
    public int coinNum;
    public string roleId;
    public string roleName;
    public int roleLevel;
    public string extension;
}
