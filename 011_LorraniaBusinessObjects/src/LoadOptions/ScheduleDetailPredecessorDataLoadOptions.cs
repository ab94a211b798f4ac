/*
 * Two flags for loading a schedule detail's predecessor and successor; unlike its siblings, this
 * class has no base class.
 */
using System.Data.Linq;

using CysaVio;

namespace Lorrania.BusinessObjects.LoadOptions
{
    public class ScheduleDetailPredecessorDataLoadOptions
    {
        public bool ScheduleDetailPredecessor_Predecessor { get; set; }
        public bool ScheduleDetailPredecessor_Successor { get; set; }

    }
}
