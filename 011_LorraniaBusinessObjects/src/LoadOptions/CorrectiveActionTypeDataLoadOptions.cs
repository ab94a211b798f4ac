/*
 * Load options for CorrectiveActionType; adds no switches to those inherited from
 * BaseDataLoadOptions.
 */
using CysaVio;

namespace Lorrania.BusinessObjects.LoadOptions
{
    public class CorrectiveActionTypeDataLoadOptions : BaseDataLoadOptions<CorrectiveActionType>
    {
    }
}
