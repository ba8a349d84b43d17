/// <summary>
/// Two box button layouts, ConfirmBtn and ALLBtn, coded 0 and 1.
/// </summary>
public enum BoxType
{
    ConfirmBtn = 0,
    ALLBtn = 1,
}
