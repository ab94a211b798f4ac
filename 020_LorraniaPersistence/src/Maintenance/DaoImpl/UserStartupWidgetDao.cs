using System.Collections.Generic;
using System.Linq;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using System.Data.Linq;
using System.Linq.Expressions;

namespace Lorrania.Persistence.Maintenance.DaoImpl
{
    public class UserStartupWidgetDao : BaseDao<UserStartupWidget>, IUserStartupWidgetDao
    {

        public UserStartupWidgetDao()
        {
            this.LoadOptions = SetupLoadOptions();
        }

        #region IBaseDao Members

        /// <summary>
        /// Sets up the DataLoadOptions for fetching related objects.
        /// </summary>
        /// <param name="loadOptions">Optional properties/associations to load</param>
        /// <returns>DataLoadOptions object that represents the objects to load from the Data Access Layer</returns>
        public DataLoadOptions SetupLoadOptions(UserStartupWidgetDataLoadOptions loadOptions = null)
        {
            DataLoadOptions dlo = new DataLoadOptions();
            if (loadOptions != null)
            {
                if (loadOptions.UserLoadUserStartupWidget)
                {
                    dlo.LoadWith<UserStartupWidget>(uw1 => uw1.User);
                }
                if (loadOptions.StartupWidgetLoadUserStartupWidget)
                {
                    dlo.LoadWith<UserStartupWidget>(uw1 => uw1.StartupWidget);
                }
            }
            else
            {
                //Load all
                dlo.LoadWith<UserStartupWidget>(uw1 => uw1.User);
                dlo.LoadWith<UserStartupWidget>(uw1 => uw1.StartupWidget);  
            }
            return dlo;
        }

        #endregion

        #region IUserStartupWidgetDao Members

        /// <summary>
        /// Searches for UserStartupWidget objects that belong to the UserID.
        /// </summary>
        /// <param name="userId">UserID to search for</param>
        /// <returns>List of UserStartupWidget objects that contain for users of the supplied UserID, or an empty list.</returns>
        public List<UserStartupWidget> FindByUserId(int userId)
        {
            List<UserStartupWidget> boList = null;
            using (LorraniaDataContext dc = new LorraniaDataContext())
            {
                dc.ObjectTrackingEnabled = false;
                dc.LoadOptions = LoadOptions;
                boList = dc.UserStartupWidgets.Where(uw1 => uw1.UserFK == userId)
                                            .Select(uw => uw).ToList();
            }
            return boList;
        }

        #endregion
    }
}
