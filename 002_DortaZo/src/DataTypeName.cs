/// <summary>
/// Column types that DataStruct generates code for, coded 1 to 8.
/// </summary>
public enum DataTypeName
{
    Int_Type = 1,
    String_Type = 2,
    Enum_Type = 3,
    Float_Type = 4,
    Bool_Type = 5,
    Vector2_Type = 6,
    Vector3_Type = 7,
    StringArea_Type = 8,
}
