// Stand-in for the analytics SDK: TDGAAccount, the player account and what is reported about it.
public class TDGAAccount
{
    private readonly string _accountId;

    private TDGAAccount(string accountId)
    {
        _accountId = accountId;
    }

    public static TDGAAccount SetAccount(string accountId)
    {
        TalkingDataGA.Record("SetAccount " + accountId);
        return new TDGAAccount(accountId);
    }

    public void SetAccountName(string accountName) { Report("SetAccountName", accountName); }

    public void SetAccountType(AccountType type) { Report("SetAccountType", type); }

    public void SetLevel(int level) { Report("SetLevel", level); }

    public void SetAge(int age) { Report("SetAge", age); }

    public void SetGender(Gender gender) { Report("SetGender", gender); }

    public void SetGameServer(string gameServer) { Report("SetGameServer", gameServer); }

    /// <summary>
    /// Only added to TalkingDataGA.Events and the console here; the real SDK reports it to its
    /// service.
    /// </summary>
    private void Report(string call, object value)
    {
        TalkingDataGA.Record("Account " + _accountId + " " + call + " " + value);
    }
}
