/*
 * Base of the LorraniaDocs entities: each entity maps its own key column and hands it on as Id,
 * which the data-load options (BaseDataLoadOptions) and the callers use to name an entity.
 */
namespace MelnoDex
{
    public abstract class BusinessEntityBase
    {
        public abstract int Id { get; set; }
    }
}
