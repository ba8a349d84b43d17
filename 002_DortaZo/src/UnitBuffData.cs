/// <summary>
/// One buff on a unit: its table id, remaining lifetime in seconds and a delete flag. GetBuffAttr
/// turns the buff's two attribute slots into a multiplier, with ChangePara in ten-thousandths.
/// </summary>
public class UnitBuffData
{
    public int BuffID;
    public float CurrentTime;
    public bool IfDel;

    public UnitBuffData()
    {

    }

    public TD_BuffData BuffData
    {
        get
        {
            return TD_BuffDataManage.Instance.GetTD_BuffData(BuffID);
        }
    }

    /// <summary>
    /// Example: ChangeAttr1 matching attr with ChangePara1 12000 gives 1.2; unmatched or unused
    /// slots give 1.
    /// </summary>
    public float GetBuffAttr(int attr)
    {
        float attrValue = 1f;
        if (BuffData.ChangeAttr1 != 0)
        { 
            attrValue *= (BuffData.ChangeAttr1 == attr) ? (BuffData.ChangePara1 * 0.0001f) : 1f;
        }
        if (BuffData.ChangeAttr2 != 0)
        {
            attrValue *= (BuffData.ChangeAttr2 == attr) ? (BuffData.ChangePara2 * 0.0001f) : 1f;
        }
        return attrValue;
    }
}
