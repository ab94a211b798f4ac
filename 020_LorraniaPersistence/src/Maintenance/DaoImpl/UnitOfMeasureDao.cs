using System;
using System.Data.Linq;
using System.Data.Linq.SqlClient;
using System.Linq;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;

namespace Lorrania.Persistence.Maintenance.DaoImpl
{
    /// <summary>
    /// <para>
    /// UnitOfMeasureDao class is a data access object for UnitOfMeasure object. It encapsulates all code for persistence services implementation.
    /// </para>
    /// </summary>
    public class UnitOfMeasureDao : BaseDao<UnitOfMeasure>, IUnitOfMeasureDao
    {
        #region Constructors...
        public UnitOfMeasureDao()
            : base()
        {
            //Initialize the data context options
            LoadOptions = SetupLoadOptions(null);
        }
        #endregion

        #region IDao Members
        public DataLoadOptions SetupLoadOptions(UnitOfMeasureDataLoadOptions tcetLoadOptions)
        {
            // The order you specify LoadWith clauses matters. 
            // You should define LoadWith clauses from parent to child. 
            // Failure to follow this order will result in an Exception.
            DataLoadOptions dataLoadOptions = new DataLoadOptions();
         
            return dataLoadOptions;
        }
        #endregion
    }
}
