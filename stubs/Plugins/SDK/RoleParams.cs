// Stand-in for the platform login/pay SDK: RoleParams, the player role reported to the platform.
public class RoleParams
{
    public string roleId;
    public string roleName;
    public int roleLevel;
    public int serverId;
    public string serverName;
}
