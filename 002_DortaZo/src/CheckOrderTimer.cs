/// <summary>
/// 充值订单校验：SDK支付成功后，每隔CheckInterval秒向服务器校验一次订单，
/// 直到校验下行给出结果(状态0失败、3完成)时由HttpProtocol调用Clear。
/// 未完成的订单保留到Clear，回到大厅时CheckOrderID重新开始校验。
/// </summary>
public static class CheckOrderTimer
{
    #region 常量
    /// <summary>
    /// Timer key used by every find, add and remove, so this code keeps at most one check timer.
    /// </summary>
    private const string TimerName = "CheckOrderTimer";

    /// <summary>
    /// 校验间隔(秒)
    /// </summary>
    private const float CheckInterval = 5f;

    /// <summary>
    /// 上行的支付状态：SDK回调支付成功(只有支付成功的订单才会校验)
    /// </summary>
    private const int PaySuccessState = 1;
    #endregion

    #region 待校验订单
    /// <summary>
    /// An empty order ID means nothing is pending; CheckOrderID returns early on it.
    /// </summary>
    private static string _orderID = string.Empty;
    private static string _tradeID = string.Empty;
    #endregion

    /// <summary>
    /// SDK支付成功：记下订单并开始校验
    /// </summary>
    public static void StartCheckOrderID(string orderID, string tradeID)
    {
        _orderID = orderID;
        _tradeID = tradeID;
        // Dropping the running timer lets the new order restart the interval from now.
        Timer.RemoveTimer(TimerName);
        CheckOrderID();
    }

    /// <summary>
    /// 有待校验的订单时，立即校验一次，并开始(或继续)定时校验
    /// </summary>
    public static void CheckOrderID()
    {
        if (string.IsNullOrEmpty(_orderID))
        {
            return;
        }

        SendCheckOrder();
        // This guard stops a second timer from being added when CheckOrderID runs again while
        // checks are still going.
        if (!Timer.FindTimer(TimerName))
        {
            Timer.AddTimer(TimerName, deltaTime => SendCheckOrder(), CheckInterval);
        }
    }

    /// <summary>
    /// 订单已有结果：停止校验并丢弃订单
    /// </summary>
    public static void Clear()
    {
        Timer.RemoveTimer(TimerName);
        _orderID = string.Empty;
        _tradeID = string.Empty;
    }

    /// <summary>
    /// Each request sends the state together with the order and trade IDs stored by the last
    /// StartCheckOrderID.
    /// </summary>
    private static void SendCheckOrder()
    {
        HttpProtocol.Send_C2SReqCheckOrder(PaySuccessState, _orderID, _tradeID);
    }
}
