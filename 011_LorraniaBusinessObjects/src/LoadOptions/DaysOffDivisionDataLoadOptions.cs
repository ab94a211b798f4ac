/*
 * Holds one boolean flag for loading a DaysOffDivision with its Division; false by default.
 */
using CysaVio;
using System.Linq.Expressions;

namespace Lorrania.BusinessObjects.LoadOptions
{
    public class DaysOffDivisionDataLoadOptions : BaseDataLoadOptions<DaysOffDivision>
    {
        public bool DivisionLoadWithDaysOffDivision { get; set; }
    }
}
