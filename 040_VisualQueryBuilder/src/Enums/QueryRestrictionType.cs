/*
 * Row restriction for a query: All, the zero default, or Distinct.
 */
namespace VisualQueryBuilder.Enums
{
    public enum QueryRestrictionType
    {
        All,
        Distinct
    }
}
