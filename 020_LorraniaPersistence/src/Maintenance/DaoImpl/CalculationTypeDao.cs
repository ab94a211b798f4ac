/*
 * Data access for CalculationType records on top of BaseDao. At construction it installs load
 * options that fetch each CalculationType's ItemType in the same query.
 */
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence.Maintenance.Dao;

namespace Lorrania.Persistence.Maintenance.DaoImpl
{
    public class CalculationTypeDao : BaseDao<CalculationType>, ICalculationTypeDao
    {
        public CalculationTypeDao()
            : base()
        {
            LoadOptions = SetupLoadOptions(null);
        }

        public System.Data.Linq.DataLoadOptions SetupLoadOptions(CalculationTypeDataLoadOptions loadOptions)
        {
            System.Data.Linq.DataLoadOptions dlo = new System.Data.Linq.DataLoadOptions();
            // A null argument and options with the flag false differ: null eager-loads ItemType,
            // while false loads nothing extra.
            if (loadOptions != null)
            {
                if (loadOptions.ItemTypeLoadWithCalculationType)
                {
                    dlo.LoadWith<CalculationType>(calculationType => calculationType.ItemType);
                }
            }
            else
            {
                dlo.LoadWith<CalculationType>(calculationType => calculationType.ItemType);
            }

            return dlo;
        }

    }
}
