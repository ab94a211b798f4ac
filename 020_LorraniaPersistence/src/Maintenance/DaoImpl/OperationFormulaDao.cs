/*
 * Data access for OperationFormula records built on the generic BaseDao; the constructor installs
 * the default load options. Given null, SetupLoadOptions eagerly loads each formula's
 * OperationFormulaType. Given an options object, it loads that relation only when the
 * OperationFormulaTypeLoadWithOperationFormula flag equals true, and otherwise returns an empty
 * DataLoadOptions.
 */
using Lorrania.BusinessObjects;
using Lorrania.Persistence.Maintenance.Dao;
using System.Data.Linq;
using Lorrania.BusinessObjects.LoadOptions;

namespace Lorrania.Persistence.Maintenance.DaoImpl
{
    public class OperationFormulaDao : BaseDao<OperationFormula>, IOperationFormulaDao
    {
        public OperationFormulaDao()
        {
            #region LoadWith all Data

            LoadOptions = SetupLoadOptions(null);

            #endregion LoadWith all Data
        }

        public DataLoadOptions SetupLoadOptions(OperationFormulaDataLoadOptions loadOptions)
        {
            // load with specific data
            DataLoadOptions newLoadOptions = new DataLoadOptions();
            if (loadOptions != null)
            {
                if (loadOptions.OperationFormulaTypeLoadWithOperationFormula == true)
                    newLoadOptions.LoadWith<OperationFormula>(operationFormula => operationFormula.OperationFormulaType);
            }

                // load with (default)
            else
            {
                // LoadWith Data
                newLoadOptions.LoadWith<OperationFormula>(operationFormula => operationFormula.OperationFormulaType);
            }

            // return
            return newLoadOptions;
        }
    }
}
