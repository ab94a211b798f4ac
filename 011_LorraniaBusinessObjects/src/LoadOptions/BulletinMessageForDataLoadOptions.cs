/*
 * Adds no members; it only fixes BaseDataLoadOptions to BulletinMessageFor.
 */
namespace Lorrania.BusinessObjects.LoadOptions
{
    public class BulletinMessageForDataLoadOptions : BaseDataLoadOptions<BulletinMessageFor>
    {
    }
}
