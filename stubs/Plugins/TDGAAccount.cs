// Stand-in for TalkingData Game Analytics: TDGAAccount and its Gender/AccountType enums; records nothing and sends nothing.
public enum Gender { UNKNOW, MALE, FEMALE }

public enum AccountType { ANONYMOUS, REGISTERED }

public class TDGAAccount
{
    /// <summary>The account for this id (nothing is kept about it).</summary>
    public static TDGAAccount SetAccount(string accountId) { return new TDGAAccount(); }

    public void SetLevel(int level) { }
    public void SetAccountName(string name) { }
    public void SetAge(int age) { }
    public void SetGameServer(string server) { }
    public void SetGender(Gender gender) { }
    public void SetAccountType(AccountType type) { }
}
