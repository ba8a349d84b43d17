/*
 * Holds the current and maximum novice-guide battle counts as bindable Property<int> values. The
 * current count is read from NoviceGuideManager and the maximum from a common config entry. A
 * click starts the next guide battle through BattleManager.
 */
using EZData;

public class NoviceGuideBattleBtnContext: Context
{
    private readonly Property<int> _privateMaxBattleCountProperty = new Property<int>();
    private readonly Property<int> _privateCurrentBattleCountProperty = new Property<int>();

    public NoviceGuideBattleBtnContext()
    {
        RefreshBattleNumber();

        TD_CommonConfigData commonConfigData = TD_CommonConfigDataManage.Instance.GetTD_CommonConfigData("NoviceGuide_BattleNumbers");

        int iData;
        // If the config value is not a valid integer, TryParse leaves iData at 0, so
        // MaxBattleCount becomes 0.
        int.TryParse(commonConfigData.Value, out iData);

        MaxBattleCount = iData;
    }

    public Property<int> MaxBattleCountProperty
    { get { return _privateMaxBattleCountProperty; } }

    public int MaxBattleCount
    {
        get
        {
            return MaxBattleCountProperty.GetValue();
        }
        set
        {
            MaxBattleCountProperty.SetValue(value);
        }
    }

    public Property<int> CurrentBattleCountProperty
    { get { return _privateCurrentBattleCountProperty; } }

    public int CurrentBattleCount
    {
        get
        {
            return CurrentBattleCountProperty.GetValue();
        }
        set
        {
            CurrentBattleCountProperty.SetValue(value);
        }
    }

    public int RefreshBattleNumber()
    {
        CurrentBattleCount = NoviceGuideManager.Instance.GetValue((int)NoviceGuideActionID.BattleNumber);

        return CurrentBattleCount;
    }

    public void OnClickNoviceGuideBattleBtnEvent()
    {
        var data = new NoviceGuideBattleData();
        // Re-reads the stored count before starting, which also updates the bound
        // CurrentBattleCount. For example, a stored value of 2 starts battle number 3.
        data.NoviceGuideBattleNumber = RefreshBattleNumber() + 1;

        BattleManager.Instance.StartNoviceGuideBattle(data);
    }
}
