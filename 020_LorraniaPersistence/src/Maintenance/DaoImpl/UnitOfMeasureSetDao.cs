/*
 * Assembles LINQ to SQL eager-loading rules for UnitOfMeasureSet queries, one per unit-of-measure
 * association, and the constructor stores the defaults in the inherited LoadOptions. Five flags on
 * the option object decide, each on its own, which of UnitOfMeasure through UnitOfMeasure4 arrive
 * with every set, and null turns all five on.
 */
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence.Maintenance.Dao;
using System.Data.Linq;
using System.Data.SqlClient;
using System.Linq.Expressions;
using System.Transactions;

namespace Lorrania.Persistence.Maintenance.DaoImpl
{
    public class UnitOfMeasureSetDao : BaseDao<UnitOfMeasureSet>, IUnitOfMeasureSetDao
    {
        #region Constructors

        // constructors
        public UnitOfMeasureSetDao()
        {
            // Passing null means a freshly built DAO fetches all five related units with each set.
            LoadOptions = SetupLoadOptions(null);
        }

        #endregion

        #region Implementation of IUnitOfMeasureSetDao

        #endregion

        public DataLoadOptions SetupLoadOptions(UnitOfMeasureSetDataLoadOptions umosDLO)
        {
            DataLoadOptions loadOptions = new DataLoadOptions();

            // Only flags set to true add a rule; for example, setting base and shipping yields
            // rules for UnitOfMeasure and UnitOfMeasure3 alone.
            if (umosDLO != null)
            {
                // The flags map in order: base to UnitOfMeasure, inventory to UnitOfMeasure1,
                // purchase to UnitOfMeasure2, shipping to UnitOfMeasure3 and quoting to
                // UnitOfMeasure4.
                if (umosDLO.UnitOfMeasureSet_BaseUnitOfMeasure)
                    loadOptions.LoadWith<UnitOfMeasureSet>(UnitOfMeasureSet1 => UnitOfMeasureSet1.UnitOfMeasure);

                if (umosDLO.UnitOfMeasureSet_InventoryUnitOfMeasure)
                    loadOptions.LoadWith<UnitOfMeasureSet>(UnitOfMeasureSet1 => UnitOfMeasureSet1.UnitOfMeasure1);

                if (umosDLO.UnitOfMeasureSet_PurchaseUnitOfMeasure)
                    loadOptions.LoadWith<UnitOfMeasureSet>(UnitOfMeasureSet1 => UnitOfMeasureSet1.UnitOfMeasure2);

                if (umosDLO.UnitOfMeasureSet_ShippingUnitOfMeasure)
                    loadOptions.LoadWith<UnitOfMeasureSet>(UnitOfMeasureSet1 => UnitOfMeasureSet1.UnitOfMeasure3);

                if (umosDLO.UnitOfMeasureSet_QuotingUnitOfMeasure)
                    loadOptions.LoadWith<UnitOfMeasureSet>(UnitOfMeasureSet1 => UnitOfMeasureSet1.UnitOfMeasure4);
            }
            else
            {
                // default load options
                loadOptions.LoadWith<UnitOfMeasureSet>(UnitOfMeasureSet1 => UnitOfMeasureSet1.UnitOfMeasure);
                loadOptions.LoadWith<UnitOfMeasureSet>(UnitOfMeasureSet1 => UnitOfMeasureSet1.UnitOfMeasure1);
                loadOptions.LoadWith<UnitOfMeasureSet>(UnitOfMeasureSet1 => UnitOfMeasureSet1.UnitOfMeasure2);
                loadOptions.LoadWith<UnitOfMeasureSet>(UnitOfMeasureSet1 => UnitOfMeasureSet1.UnitOfMeasure3);
                loadOptions.LoadWith<UnitOfMeasureSet>(UnitOfMeasureSet1 => UnitOfMeasureSet1.UnitOfMeasure4);
            }


            return loadOptions;
        }
    }
}
