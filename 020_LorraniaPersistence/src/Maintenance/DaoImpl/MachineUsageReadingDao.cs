using System.Linq;
using System.Collections.Generic;

using System.Data.Linq;
using Lorrania.Persistence.QueryParameters;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;

#pragma warning disable 1591        // disable warning for missing xml code comments

namespace Lorrania.Persistence.Maintenance.DaoImpl
{
    /// <summary>
    /// Additional CRUD for <see cref="MachineUsageReading"/> database records.
    /// </summary>
    public partial class MachineUsageReadingDao 
    {
        /// <summary>
        /// Finds the machine usage readings by machine identifier.
        /// </summary>
        /// <param name="machineId">The machine identifier.</param>
        /// <returns></returns>
        public List<MachineUsageReading> FindByMachineId(int machineId)
        {
            List<MachineUsageReading> machineUsageReadings = null;

            using (LorraniaDataContext db = new LorraniaDataContext())
            {
                // tell the object context not to track this, since we don't intend to update this
                db.ObjectTrackingEnabled = false;

                // use the custom load options for this method, not the default
                db.LoadOptions = LoadOptions;

                var query =
                    from machineUsageReading in db.MachineUsageReadings
                    where machineUsageReading.MachineFK == machineId
                    select machineUsageReading;

                machineUsageReadings = query.ToList();
            }

            return machineUsageReadings;
        }
    }
}
