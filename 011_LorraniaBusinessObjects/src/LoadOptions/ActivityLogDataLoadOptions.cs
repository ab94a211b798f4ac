/*
 * Flags that choose whether activity-log queries also load each entry's ActivityLogType and User
 * along with it.
 */
#region Using Directives

using System.Data.Linq;
using System.Data.SqlClient;
using System.Data.SqlTypes;

#endregion

namespace Lorrania.BusinessObjects.LoadOptions
{
    public class ActivityLogDataLoadOptions : BaseDataLoadOptions<ActivityLog>
    {
        #region LoadWith Properties
        public bool ActivityLogTypeLoadWithActivityLog { get; set; }
        public bool UserLoadWithActivityLog { get; set; }
        #endregion
    }
}
