/*
 * Extends BaseDataLoadOptions<BulletinMessage> with three independent bool flags, each false until
 * a caller sets it.
 */
namespace Lorrania.BusinessObjects.LoadOptions
{
    public class BulletinMessageDataLoadOptions : BaseDataLoadOptions<BulletinMessage>
    {
        public bool ShiftLoadWithBulletinMessage { get; set; }
        public bool PayrollCycleLoadWithBulletinMessage { get; set; }
        public bool DepartmentLoadWithBulletinMessage { get; set; }
    }
}
