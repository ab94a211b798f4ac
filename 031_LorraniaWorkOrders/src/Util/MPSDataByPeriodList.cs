using System.Collections.Generic;

namespace Lorrania.WorkOrders.Util
{
    /// <summary>
    /// Represents a list of slices of MPS Data.
    /// </summary>
    public class MPSDataByPeriodList
    {
        public List<MPSDataByPeriod> MPSDataList
        {
            get;
            set;
        }

        public MPSDataByPeriodList()
        {

        }
    }
}
