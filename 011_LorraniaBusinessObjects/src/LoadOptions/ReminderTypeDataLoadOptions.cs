/*
 * Load options for ReminderType; adds no switches to those inherited from BaseDataLoadOptions.
 */
using CysaVio;

namespace Lorrania.BusinessObjects.LoadOptions
{
    public class ReminderTypeDataLoadOptions : BaseDataLoadOptions<ReminderType>
    {
    }
}
