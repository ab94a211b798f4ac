/*
 * Declares no members of its own; all behaviour comes from BaseDataLoadOptions<Site>.
 */
namespace Lorrania.BusinessObjects.LoadOptions
{
    public class SiteDataLoadOptions : BaseDataLoadOptions<Site>
    {
    }
}
