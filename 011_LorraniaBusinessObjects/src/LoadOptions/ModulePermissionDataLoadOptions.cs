/*
 * Load options for ModulePermission, adding nothing beyond its generic base class.
 */
using Lorrania.BusinessObjects.LoadOptions;

namespace Lorrania.BusinessObjects.LoadOptions
{
    public class ModulePermissionDataLoadOptions : BaseDataLoadOptions<ModulePermission>
    {

    }
}
