/*
 * Data access for operation formula variables on BaseDao. The constructor calls SetupLoadOptions
 * with null, so by default each variable is fetched with its LookupTable, LookupTableType and
 * OperationFormulaVariableType. FindByFormulaId then queries through a new, untracked data context
 * that uses those options and returns one formula's variables as a list.
 */
using System.Collections.Generic;
using System.Linq;
using Lorrania.BusinessObjects;
using CysaVio;
using System.Data.Linq;

namespace Lorrania.Persistence.Maintenance.DaoImpl
{
    public class OperationFormulaVariableDao : BaseDao<OperationFormulaVariable>, Lorrania.Persistence.Maintenance.Dao.IOperationFormulaVariableDao
    {
        public OperationFormulaVariableDao()
        {
            LoadOptions = SetupLoadOptions(null);
        }
        #region IOperationFormulaVariableDao Members

        public DataLoadOptions SetupLoadOptions(Lorrania.BusinessObjects.LoadOptions.OperationFormulaVariableDataLoadOptions loadOptions)
        {
            DataLoadOptions loadopts = new DataLoadOptions();

            // Passed options switch each of the three related objects on separately. A caller can
            // therefore narrow eager loading, and an options object with all three flags false
            // yields no LoadWith rules.
            if (loadOptions != null)
            {
                if (loadOptions.LookupTableLoadWithOperationFormulaVariable)
                {
                    loadopts.LoadWith<Lorrania.BusinessObjects.OperationFormulaVariable>(operationFormulaVariable1 => operationFormulaVariable1.LookupTable);
                }
                if (loadOptions.LookupTableTypeLoadWithOperationFormulaVariable)
                {
                    loadopts.LoadWith<Lorrania.BusinessObjects.OperationFormulaVariable>(operationFormulaVariable1 => operationFormulaVariable1.LookupTableType);
                }
                if (loadOptions.OperationFormulaVariableTypeLoadWithOperationFormulaVariable)
                {
                    loadopts.LoadWith<Lorrania.BusinessObjects.OperationFormulaVariable>(operationFormulaVariable1 => operationFormulaVariable1.OperationFormulaVariableType);
                }
            }
            else
            {
                // Null means load all three related objects, which is the default the constructor
                // installs.
                loadopts.LoadWith<Lorrania.BusinessObjects.OperationFormulaVariable>(operationFormulaVariable1 => operationFormulaVariable1.LookupTable);
                loadopts.LoadWith<Lorrania.BusinessObjects.OperationFormulaVariable>(operationFormulaVariable1 => operationFormulaVariable1.LookupTableType);
                loadopts.LoadWith<Lorrania.BusinessObjects.OperationFormulaVariable>(operationFormulaVariable1 => operationFormulaVariable1.OperationFormulaVariableType);
            }
            return loadopts;
        }

        public System.Collections.Generic.List<Lorrania.BusinessObjects.OperationFormulaVariable> FindByFormulaId(int formulaId)
        {
            List<Lorrania.BusinessObjects.OperationFormulaVariable> MethodResult = null;

            using (LorraniaDataContext dataContext = new LorraniaDataContext())
            {
                // Both settings are made before the query runs. LINQ to SQL refuses to change
                // LoadOptions once a context has returned query results.
                dataContext.ObjectTrackingEnabled = false;
                dataContext.LoadOptions = LoadOptions;

                // Selects the rows whose OperationFormulaFK equals formulaId, and the identity
                // Select leaves that set unchanged.
                var operationFormVars = dataContext.OperationFormulaVariables.Where(
                  operationFormulaVariable1 => operationFormulaVariable1.OperationFormulaFK == formulaId
                 )
               .Select(operationFormulaVariable => operationFormulaVariable);
                // A formulaId with no matching rows gives an empty list, not null.
                MethodResult = operationFormVars.ToList<Lorrania.BusinessObjects.OperationFormulaVariable>();

            }

            return MethodResult;

        }

        #endregion
    }
}
