/*
 * Data access for TermType records whose constructor sets the inherited LoadOptions to an empty
 * LINQ to SQL DataLoadOptions, one that names no related records to load eagerly.
 */
using System.Data.Linq;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence.Maintenance.Dao;


namespace Lorrania.Persistence.Maintenance.DaoImpl
{
    public class TermTypeDao : BaseDao<global::Lorrania.BusinessObjects.TermType>, ITermTypeDao
    {
        public TermTypeDao()
        {
            LoadOptions = this.SetupLoadOptions(null);
        }

        public System.Data.Linq.DataLoadOptions SetupLoadOptions(TermTypeDataLoadOptions loadOptions)
        {
            DataLoadOptions options = new DataLoadOptions();
            return options;
        }
    }
}
