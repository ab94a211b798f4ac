/*
 * Load options for HREmergencyInfo with two flags, default false, for its user and user code item.
 */
using System.Data.Linq;
using Lorrania.BusinessObjects.LoadOptions;

namespace Lorrania.BusinessObjects.LoadOptions
{
    public class HREmergencyInfoDataLoadOptions : BaseDataLoadOptions<HREmergencyInfo>
    {
        public bool HREmergencyInfoLoadWithUser { get; set; }
        public bool HREmergencyInfoLoadWithUserCodeItem { get; set; }

    }
}
