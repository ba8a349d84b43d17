/// <summary>
/// Base chat record; it holds only a ChatType value, which RequestCardData inherits.
/// </summary>
public class ChatData
{
    public ChatType type;
}
