/*
 * Forwards game analytics events to the TalkingData SDK. Init starts the SDK once, when the config
 * allows it, and subscribes static handlers to Messenger messages. Each handler checks the shared
 * TalkingDataEnable flag before calling the SDK, so messages that arrive while it is off are
 * dropped. Purchase handlers work out price and gem counts from game data and pass them to
 * ChargeRequest, which stores the order id that ChargeSuccess later reports, so a charge request
 * must come before its success message. OnDestroy ends the session, clears the flag and removes
 * every subscription.
 */
using UnityEngine;
using System.Collections.Generic;

public class TalkingDataManager : SingletonMonoBehaviour<TalkingDataManager> {

	private TDGAAccount Account;
	/// <summary>
	/// Static, so it is shared by all instances. Init sets it and OnDestroy clears it; it gates
	/// every SDK call and stops Init from subscribing twice.
	/// </summary>
	static bool TalkingDataEnable = false;

	public static void Init(string appId = "YOUR_TALKINGDATA_APP_ID") {

		// If Init runs again while enabled, the start and the subscriptions are skipped, so no
		// handler is registered twice.
		if (Config.Instance.IfTalkingData && (TalkingDataEnable == false))
		{
			TalkingDataGA.OnStart(appId, "opd2c_croods");
			TalkingDataEnable = true;
			//订阅监听
			Summoner.Messenger<string>.AddListener(MsgName.TalkingData_SetAccount.ToName(), SetAccount);
			Summoner.Messenger<string, object, object>.AddListener(MsgName.Common_GameDataChange.ToName(), GameDataChangeEvent);
			Summoner.Messenger<int, string>.AddListener(MsgName.TalkingData_MallMoney.ToName(), MallMoneyTalkingData);
			Summoner.Messenger<int, List<DortaZo.ChangeItem>, string>.AddListener(MsgName.TalkingData_MonthlyPackageBuy.ToName(), MonthlyTalkingData);
			Summoner.Messenger<string>.AddListener(MsgName.TalkingData_ChargeSuccess.ToName(), ChargeSuccess);
			Summoner.Messenger<double, TalkingDataRewardGemsType>.AddListener(MsgName.TalkingData_RewardGEMS.ToName(), RewardGems);
			Summoner.Messenger<double, TalkingDataGemsPurchaseType>.AddListener(MsgName.TalkingData_GemsPurchase.ToName(), GemsPurchase);
			Summoner.Messenger<string, Dictionary<string, object>>.AddListener(MsgName.TalkingData_CustomEvent.ToName(), CustomEvent);
		}

		// This runs on every Init call, but it only reaches the SDK when the flag is set; with
		// TalkingData off in the config, nothing is sent.
		CustomEvent("TalkingData_Init", null);
	}

	static void SetAccount(string account){
		if (TalkingDataEnable) {
			// GameDataChangeEvent later uses this stored account, so SetAccount must arrive before
			// any tracked property change.
			SingletonMonoBehaviour<TalkingDataManager>.Instance.Account = TDGAAccount.SetAccount(account);
			SingletonMonoBehaviour<TalkingDataManager>.Instance.Account.SetAccountType (AccountType.TYPE1);
			SingletonMonoBehaviour<TalkingDataManager>.Instance.Account.SetGender(Gender.UNKNOW);
			SingletonMonoBehaviour<TalkingDataManager>.Instance.Account.SetGameServer (HttpProtocol.URL);
		}
	}

	static void GameDataChangeEvent(string propName = null, object newValue = null, object oldValue = null) {
		if (TalkingDataEnable) {
			// Only these three property names are forwarded, and the new value is read again from
			// GameMgr instead of being taken from newValue.
			switch (propName) {
			case "Name_S":
				SingletonMonoBehaviour<TalkingDataManager>.Instance.Account.SetAccountName(SingletonMonoBehaviour<GameMgr>.Instance.QueryString(DataType.Name_S));
				break;
			case "Level_I":
				SingletonMonoBehaviour<TalkingDataManager>.Instance.Account.SetLevel (SingletonMonoBehaviour<GameMgr>.Instance.QueryInt (DataType.Level_I));
				break;
			case "Arena_I":
				SingletonMonoBehaviour<TalkingDataManager>.Instance.Account.SetAge (SingletonMonoBehaviour<GameMgr>.Instance.QueryInt (DataType.Arena_I));
				break;
			}
		}
	}

	// 購買魔石，
	static void MallMoneyTalkingData(int gemsId, string orderId = ""){

		List<MallMoneyData> gemsList = SingletonMonoBehaviour<GameMgr>.Instance.GemsDataList.GetDataList<MallMoneyData> ();
		MallMoneyData moneyData = null;
			
		// The loop does not stop at a match, so if several entries share a GemID, the last one is
		// used.
		for (int i = 0, count = gemsList.Count; i < count; i++) {
			if (gemsList [i].GemID == gemsId) {
				moneyData = gemsList [i];
			}
		}

		// An unknown gemsId sends nothing.
		if (moneyData != null) {
			// The label is the CostMoneyType enum name, an underscore and the price; a price of 30
			// gives "<name>_30".
			string itemType = System.Enum.GetName (typeof(ItemDropType), moneyData.CostMoneyType) + "_" + moneyData.PriceCount;
		
			ChargeRequest(orderId, itemType, moneyData.PriceCount, moneyData.GetMoneyCount);
		}

	}

	// 月付
	static void MonthlyTalkingData(int activityID,List<DortaZo.ChangeItem> itemList, string orderId = ""){
	
		DortaZo.S2CMonthlyPackage monData = SingletonMonoBehaviour<ActivityMainBoardManager>.Instance.GetActivity<DortaZo.S2CMonthlyPackage> (activityID);

		// Nothing is reported if ActivityMainBoardManager has no such activity.
		if (monData != null) {
			DortaZo.ItemShow item = monData.mallMonthly;
			string itemType = System.Enum.GetName (typeof(DortaZo.CHANGETYPE), item.cost.type) + "_" + item.cost.num;
			double gemsAcount = 0f;

			// Only GEMS entries add to the virtual amount. For example, GEMS 100, GEMS 20 and one
			// other item give 120.
			foreach (DortaZo.ChangeItem changeItem in itemList) {

				if (changeItem.type == DortaZo.CHANGETYPE.GEMS) {

					gemsAcount = gemsAcount + changeItem.num;
				}
			}
			ChargeRequest (orderId, itemType, item.cost.num, gemsAcount);
		}

	}


	static string OrderId = string.Empty;
	/*
	 * orderId 订单标识只要不重复
	 * itemType 购买的物品的信息，例如 "[苹果]x8" 或者 "scollpaper_10、gems_10"。
	 * amount 花费的人民币数值。先使用人民币记录游戏的充值数据。
	 * virtualAmount 在游戏中充值币种最小单位的数量。以RMB_10 的物品为例，则当前的virtualAmount = 60
	 * paymentType 该参数目前无效
	 */
	static void ChargeRequest(string orderId, string itemType, double amount, double virtualAmount)
	{
		if (TalkingDataEnable)
		{
			string paymentType = string.Empty;
			paymentType = "ANDROID";
			// The order id sent is the current server time, kept in the static OrderId for
			// ChargeSuccess to reuse.
			OrderId = SingletonMonoBehaviour<GameMgr>.Instance.ServerTime.ToString();
			// The amount is always reported in CNY, with payment type ANDROID.
			TDGAVirtualCurrency.OnChargeRequest(OrderId, itemType, amount, "CNY", virtualAmount, paymentType);
		}
	}

	/*
	 * 如果支付渠道返回充值成功，则调用onChargeSuccess，并传递订单字段OrderId。
	 * 如果返回支付失败，则调用onChargeFail，并传递订单字段OrderId以及失败原因。
	 * 注意：当调用了onChargeRequest后，需确保正确调用onChargeSuccess 或者onChargeFail，否则将无法判断该时间段数据是否可靠。
	 */
	static void ChargeSuccess(string orderId)
	{
		if (TalkingDataEnable)
		{
			// Sends the order id saved by the most recent ChargeRequest, so a second request
			// before this success replaces it.
			TDGAVirtualCurrency.OnChargeSuccess(OrderId);
		}
	}

	/*
	 * 虚拟币购买（Bonus）统计接口
	 * 虚拟币增加时（例如签到、系统赠送等），调用此方法统计玩家虚拟币赠送流失
	 * virtualAmount：增加的虚拟币数
	 * reason：增加虚拟币的原因
	 */
	static void RewardGems(double virtualAmount, TalkingDataRewardGemsType type)
	{
		if (TalkingDataEnable)
		{
			// The reason sent is the enum member name.
			TDGAVirtualCurrency.OnReward(virtualAmount, System.Enum.GetName(typeof(TalkingDataRewardGemsType), type));
		}
	}

	/*
	 * 虚拟币购买（Purchase）统计接口
	 * 消费虚拟币时（例如用虚拟币购买道具等），调用此方法统计玩家虚拟币购买消费
	 * itemId：道具名称
	 * itemNumber：道具数量
	 * priceInVirtualCurrency：道具价格
	 * reason：购买道具理由
	 */
	static void GemsPurchase(double virtualAmount, TalkingDataGemsPurchaseType type)
	{
		if (TalkingDataEnable)
		{
			// The purchase type name serves as the item id, the quantity is fixed at 1, and
			// virtualAmount is the price.
			TDGAItem.OnPurchase(System.Enum.GetName(typeof(TalkingDataGemsPurchaseType), type), 1, virtualAmount);
		}
	}

	/// <summary>
	/// 自定义事件统计接口
	/// 自定义事件的参数字典，自定义参数的值仅支持number、string和boolean类型数据。嵌套的数据结构目前不支持。
	/// </summary>
	/// <param name="id">事件标识符，这是后续用于查询自定义事件的ID。不同的事件要设置不同的事件ID</param>
	/// <param name="data">事件属性，可以为空。自定义参数的类型应该统一，不建议采用多种类型，以免影响数据的统计</param>
	static void CustomEvent(string id, Dictionary<string, object> data)
	{
		if(TalkingDataEnable)
		{
			GameLog.Log (GameLog.GameLogType.TD, "TalkingDataManager CustomEvent() id="+id);
			// data may be null, as it is for the event that Init sends.
			TalkingDataGA.OnEvent(id, data);
		}
	}

	void OnDestroy() {
		if (TalkingDataEnable)
		{
			TalkingDataGA.OnEnd();
		}

		// Cleared even if it was never set, so a later Init can start the SDK and subscribe again.
		TalkingDataEnable = false;
		Summoner.Messenger<string>.RemoveListener(MsgName.TalkingData_SetAccount.ToName(), SetAccount);
		Summoner.Messenger<string, object, object>.RemoveListener(MsgName.Common_GameDataChange.ToName(), GameDataChangeEvent);
		Summoner.Messenger<int, string>.RemoveListener(MsgName.TalkingData_MallMoney.ToName(), MallMoneyTalkingData);
		Summoner.Messenger<int, List<DortaZo.ChangeItem>, string>.RemoveListener(MsgName.TalkingData_MonthlyPackageBuy.ToName(), MonthlyTalkingData);
		Summoner.Messenger<string>.RemoveListener(MsgName.TalkingData_ChargeSuccess.ToName(), ChargeSuccess);
		Summoner.Messenger<double, TalkingDataRewardGemsType>.RemoveListener(MsgName.TalkingData_RewardGEMS.ToName(), RewardGems);
		Summoner.Messenger<double, TalkingDataGemsPurchaseType>.RemoveListener(MsgName.TalkingData_GemsPurchase.ToName(), GemsPurchase);
		Summoner.Messenger<string, Dictionary<string, object>>.RemoveListener(MsgName.TalkingData_CustomEvent.ToName(), CustomEvent);
	}
}
