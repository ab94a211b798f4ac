/// <summary>
/// Two copy modes for a router, stored as int values 0 and 1.
/// </summary>
public enum CopyRouterType : int
{
    CopyRouter = 0,
    UpdatedRouterEngineeringChange = 1,
}
