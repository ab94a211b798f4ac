/*
 * Serves reminder types through the DAO that the constructor pulls from the shared factory. It
 * also builds LINQ to SQL DataLoadOptions from a ReminderTypeDataLoadOptions value.
 */
using Lorrania.Services.Maintenance.Service;
using Lorrania.BusinessObjects;
using System.Data.Linq;
using Lorrania.Persistence;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.BusinessObjects.LoadOptions;

namespace Lorrania.Services.Maintenance.ServiceImpl
{
    public class ReminderTypeManager : BaseManager<ReminderType>, IReminderTypeManager
    {
        #region Constructors

        public ReminderTypeManager()
        {
            this.Dao = DaoFactory.GetInstance().GetDao<IReminderTypeDao>();
        }

        /// <summary>
        /// The returned LINQ to SQL eager-loading configuration is built entirely by the DAO from
        /// loadOptions.
        /// </summary>
        public DataLoadOptions SetupLoadOptions(ReminderTypeDataLoadOptions loadOptions)
        {
            IReminderTypeDao dao = (IReminderTypeDao)this.Dao;
            return dao.SetupLoadOptions(loadOptions);
        }
        
        #endregion
    }
}
