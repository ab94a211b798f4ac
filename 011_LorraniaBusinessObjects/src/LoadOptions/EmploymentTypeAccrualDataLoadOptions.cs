/*
 * Load options for EmploymentTypeAccrual; two switches, false unless set, name its EmploymentType
 * and TimeClockAccrual.
 */
using CysaVio;

namespace Lorrania.BusinessObjects.LoadOptions
{
    public class EmploymentTypeAccrualDataLoadOptions : BaseDataLoadOptions<EmploymentTypeAccrual>
    {
        public bool EmploymentTypeLoadWithEmploymentTypeAccrual {get;set;}
        public bool TimeClockAccrualLoadWithEmploymentTypeAccrual { get; set; }
    }
}
