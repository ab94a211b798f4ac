/*
 * Declares no members of its own; all behaviour comes from BaseDataLoadOptions<UserCodeCategory>.
 */
namespace Lorrania.BusinessObjects.LoadOptions
{
    public class UserCodeCategoryDataLoadOptions : BaseDataLoadOptions<UserCodeCategory>
    {
    }
}
