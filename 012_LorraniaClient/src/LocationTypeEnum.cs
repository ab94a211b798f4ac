/// <summary>
/// Add or Edit mode. Add has value 0, so it is the default.
/// </summary>
public enum LocationTypeEnum
{
    Add,
    Edit
}
