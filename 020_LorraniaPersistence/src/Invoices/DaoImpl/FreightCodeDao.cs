using System;
using System.Linq;
using System.Linq.Expressions;
using LinqKit;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence.Invoices.Dao;

using System.Data.Linq;

namespace Lorrania.Persistence.Invoices.DaoImpl
{
    /// <summary>
    /// This is the FreightCode Data Access Object Implementation.
    /// <para>This object utilizes the <see cref="FreightCode"/> object as the base class for the <see cref="Lorrania.Persistence.Invoices.Dao.IFreightCodeDao"/> interface.</para>
    /// <para>Override methods from the BaseDao class are started with the 'O' prefix that stands for override.</para>	
    /// </summary>
    /// <seealso cref="FreightCode"/>
    /// <seealso cref="BaseDao"/>
    /// <seealso cref="DaoFactory"/>
    /// <seealso cref="Persistence.Invoices.Dao.IFreightCodeDao"/>
    public class FreightCodeDao : BaseDao<FreightCode>, Persistence.Invoices.Dao.IFreightCodeDao
    {
        #region methods

        /// <summary>
        /// Class Constructor
        /// </summary>
        public FreightCodeDao()
        {
            LoadOptions = SetupLoadOptions(null);
        }

        /// <summary>
        /// Method used to set up possible load options used when loading a freight code entity.
        /// </summary>
        /// <param name="loadOptions">FreightCode options to be loaded</param>
        /// <returns>DataLoadOptions with all the possible composed options to load</returns>
        public DataLoadOptions SetupLoadOptions(FreightCodeDataLoadOptions loadOptions)
        {
            DataLoadOptions dataLoadOptionsReturn = new DataLoadOptions();

            return dataLoadOptionsReturn;
        }

        #endregion methods
    }
}
