/*
 * Builds the LINQ to SQL eager-load options for Operation rows, and the constructor stores the
 * default set in the inherited LoadOptions. With no options object, all three associations load
 * with each Operation; otherwise each flag adds one.
 */
using System.Data.Linq;
using System.Linq.Expressions;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence.Maintenance.Dao;

namespace Lorrania.Persistence.Maintenance.DaoImpl
{
    public class OperationDao : BaseDao<Operation>, IOperationDao
    {
        public OperationDao()
        {
            LoadOptions = SetupLoadOptions(null);
        }

        public DataLoadOptions SetupLoadOptions(OperationDataLoadOptions loadOptions)
        {
            var dlo = new DataLoadOptions();
            // Each true flag adds one LoadWith call. If every flag is false, the set stays empty
            // and no association is fetched with the Operation query.
            if (loadOptions != null)
            {
                if (loadOptions.RunOperationFormulaLoadWithOperation)
                    dlo.LoadWith<Operation>(operation => operation.OperationFormula);

                if (loadOptions.SetupOperationFormulaLoadWithOperation)
                    dlo.LoadWith<Operation>(operation => operation.OperationFormula1);

                if (loadOptions.WorkCenterLoadWithOperation)
                    dlo.LoadWith<Operation>(operation => operation.WorkCenter);

            }
            else
            {
                // The constructor passes null, so this branch supplies the default set.
                dlo.LoadWith<Operation>(operation1 => operation1.OperationFormula);
                dlo.LoadWith<Operation>(operation1 => operation1.OperationFormula1);
                dlo.LoadWith<Operation>(operation1 => operation1.WorkCenter);
            }
            return dlo;
        }
    }
}
