/*
 * Two router copy kinds. CopyRouter has value 0, so it is the default.
 */
#region CopyRouterType
public enum CopyRouterType
{
    CopyRouter,
    UpdatedRouterEngineeringChange
}
#endregion
