/// <summary>
/// 当前卡牌 升级进度条 文本
/// </summary>
public class Slot_Label_MyCardData_CurrentAndMax : Slot_Label
{
    public override void SetInfo(ObjectData data)
    {
        int id = data.QueryInt(DisplayType.InstanceID_I.ToName());
        int tid = data.QueryInt(DisplayType.TID.ToName());

        // Looks up the live card record by instance id and TID, so the shown numbers come from
        // GameMgr rather than from the passed data.
        CardData myCardData = SingletonMonoBehaviour<GameMgr>.Instance.GetCardData(id, tid);

        // For example, Number 4 and UpgradeNumger 20 show "4/20". A value of zero or less means
        // max level.
        if (myCardData.UpgradeNumger > 0)
        {
            Value = string.Format("{0}/{1}", myCardData.Number, myCardData.UpgradeNumger);
        }
        else
        {
            Value = LocalizationManager.GENERAL_MAX_LEVEL;
        }
    }
}
