/*
 * Provides one lookup returning a single DefaultPropertyValue, taking an IDataContext plus two
 * strings, one and pn.
 */
namespace Lorrania.Persistence.Maintenance.Dao
{
    using Lorrania.BusinessObjects;

    public interface IDefaultPropertyValueDao : IBaseDao<DefaultPropertyValue>
    {
        DefaultPropertyValue FindByObjectNameAndPropertyName(IDataContext idct, string one, string pn);
    }
}
