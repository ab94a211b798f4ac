/*
 * Load options for RouterStatus; adds no switches to those inherited from BaseDataLoadOptions.
 */
using CysaVio;

namespace Lorrania.BusinessObjects.LoadOptions
{
    public class RouterStatusDataLoadOptions : BaseDataLoadOptions<RouterStatus>
    {
    }
}
