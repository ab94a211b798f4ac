/*
 * Declares no members of its own; all behaviour comes from BaseDataLoadOptions<QualityLevel>.
 */
namespace Lorrania.BusinessObjects.LoadOptions
{
    public class QualityLevelDataLoadOptions : BaseDataLoadOptions<QualityLevel>
    {
    }
}
