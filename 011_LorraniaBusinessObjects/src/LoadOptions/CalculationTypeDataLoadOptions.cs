/*
 * Adds one bool flag, false by default, to BaseDataLoadOptions<CalculationType>.
 */
namespace Lorrania.BusinessObjects.LoadOptions
{
    public class CalculationTypeDataLoadOptions : BaseDataLoadOptions<CalculationType>
    {
        public bool ItemTypeLoadWithCalculationType { get; set; }
    }
}
