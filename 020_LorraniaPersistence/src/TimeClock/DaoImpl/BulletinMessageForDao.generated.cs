/*
 * Completes BulletinMessageForDao as a BaseDao<BulletinMessageFor> implementing
 * IBulletinMessageForDao. The constructor assigns LoadOptions from SetupLoadOptions(null), which
 * ignores its argument and returns a DataLoadOptions with no LoadWith rules, so nothing is
 * eager-loaded with these records.
 */
using System.Data.Linq;
using Lorrania.Persistence.QueryParameters;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;

#pragma warning disable 1591        // disable warning for missing xml code comments

namespace Lorrania.Persistence.TimeClock.DaoImpl
{
    public partial class BulletinMessageForDao : BaseDao<BulletinMessageFor>, 
        Lorrania.Persistence.TimeClock.Dao.IBulletinMessageForDao
    {
        public BulletinMessageForDao() : base()
        {
            LoadOptions = SetupLoadOptions(null);
        }
    
        public DataLoadOptions SetupLoadOptions(BulletinMessageForDataLoadOptions loadOptions)
        {
            var dataLoadOptions = new DataLoadOptions();
    
            return dataLoadOptions;
        }
    }
}
