/*
 * Data access class for QuoteStatus built on BaseDao, whose constructor sets the inherited
 * LoadOptions from SetupLoadOptions.
 */
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.BusinessObjects;
using CysaVio;
using Lorrania.BusinessObjects.LoadOptions;
using System.Data.Linq;

namespace Lorrania.Persistence.Maintenance.DaoImpl
{
    public class QuoteStatusDao : BaseDao<QuoteStatus>, IQuoteStatusDao
    {
        public QuoteStatusDao() : base() 
        {
            LoadOptions = SetupLoadOptions( null );
        }

        /// <summary>
        /// Returns a new DataLoadOptions with no LoadWith or AssociateWith rules whatever
        /// loadOptions holds, so the constructor's null argument is accepted.
        /// </summary>
        public DataLoadOptions SetupLoadOptions( QuoteStatusDataLoadOptions loadOptions )
        {
            DataLoadOptions rts = new DataLoadOptions();
            
            return rts;
        }
    }
}
