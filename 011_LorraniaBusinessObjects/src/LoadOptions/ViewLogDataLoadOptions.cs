/*
 * Extends BaseDataLoadOptions<ViewLog> with two bool flags, false on a new instance.
 */
namespace Lorrania.BusinessObjects.LoadOptions
{
    public class ViewLogDataLoadOptions : BaseDataLoadOptions<ViewLog>
    {
        public bool UserLoadViewLog { get; set; }
        public bool ModuleLoadViewLog { get; set; }
    }
}
