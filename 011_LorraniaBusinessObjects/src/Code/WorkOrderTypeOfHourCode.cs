/*
 * Fixed codes and matching primary keys for the work-hour types, kept in the same order so each
 * code's number equals its key; for example, Run is "004" and RunPK is 4.
 */
namespace Lorrania.BusinessObjects.Code
{
    public class WorkOrderTypeOfHourCode
    {
        // By Code
        public const string Inspect = "001";
        public const string Maintenance = "002";
        public const string Miscellaneous = "003";
        public const string Run = "004";
        public const string Setup = "005";
        public const string Staging = "006";
        public const string TearDown = "007";
        public const string Transit = "008";

        // By Primary Key
        public const int InspectPK = 1;
        public const int MaintenanceK = 2;
        public const int MiscellaneousPK = 3;
        public const int RunPK = 4;
        public const int SetupPK = 5;
        public const int StagingPK = 6;
        public const int TearDownPK = 7;
        public const int TransitPK = 8;
    }
}
