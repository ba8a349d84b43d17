/// <summary>
/// 精灵 卡片升级特效
/// </summary>
public class Slot_Sprite_Card_Effect : Slot_Sprite
{
    public override void SetInfo(ObjectData data)
    {
        float count = data.QueryFloat(DisplayType.Count_I.ToName());
        float maxCount = data.QueryFloat(DisplayType.MaxCount_I.ToName());
        int upgradCostMoney = data.QueryInt(DisplayType.UpgradCostMoney_I.ToName());

        // Shown only when count reaches max, gold covers the upgrade cost, and max is nonzero. For
        // example, cost 200 with gold 150 hides it.
        bool result = (count >= maxCount) && (upgradCostMoney <= SingletonMonoBehaviour<GameMgr>.Instance.QueryInt(DataType.Gold_I)) && (maxCount != 0);
        SetEnable(result);
    }
}
