/*
 * Extends BaseDataLoadOptions<UserStartupWidget> with two separate bool flags, each false until
 * set.
 */
namespace Lorrania.BusinessObjects.LoadOptions
{
    public class UserStartupWidgetDataLoadOptions : BaseDataLoadOptions<UserStartupWidget>
    {
        public bool UserLoadUserStartupWidget { get; set; }
        public bool StartupWidgetLoadUserStartupWidget { get; set; }
    }
}
