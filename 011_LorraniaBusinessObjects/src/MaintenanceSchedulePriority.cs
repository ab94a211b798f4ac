/*
 * Priority entity whose Id always reads -1 and ignores assignment, leaving a settable Text as its
 * only value of its own.
 */
namespace Lorrania.BusinessObjects
{
    public class MaintenanceSchedulePriority : BusinessEntityBase
    {
        public MaintenanceSchedulePriority() : base() {}

        public override int Id
        {
            get
            {
                return -1;
            }
            set
            {

            }
        }

        public override string Text
        {
            get;
            set;
        }

    }

}
