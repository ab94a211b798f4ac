namespace Lorrania.Client.Util
{
    public enum ConcurrentUserStatus
    {
        NoStatus,
        Active
    }
    public enum LicenseFuncResult
    {
        NoError = 0,
        UserSessionNotFound = 2,
        ConcurrentUsersExceeded = 1,
        MoreError = 3
    }
    public enum LicenseMaintenanceTypes
    {
        Free = 0,
        Purchased = 1,
    }
    public enum LicenseQuoteItTypes
    {
        Trial = 0,
        Professional = 1,
        Premier = 2,
        Enterprise = 3,
    }

    public enum LicenseTrakTypes
    {
        Trial = 0,
        Professional = 1,
        Premier = 2,
        Enterprise = 3,
    }

    public enum LicenseProduct
    {
        LORRANIAQuoteIt,
        LORRANIAMaintenance,
        DrameTec,
        LorraniaQuote = LORRANIAQuoteIt,
        MAINTENANCE = LORRANIAMaintenance,
        TRAK = DrameTec,
    }

    /// <summary>
    /// The programs by the code they pass as "project" (logon, company set-up, licence item limits,
    /// user contexts): Trak 1, Quoting 2, Preventive Maintenance 8.
    /// </summary>
    public static class ProjectType
    {
        public const int Tracking = 1;
        public const int Quoting = 2;
        public const int PreventiveMaintenance = 8;
        public const int MAINTENANCE = PreventiveMaintenance;
    }

    public static class LorraniaConstants
    {
        /// <summary>
        /// The version of the Trak database (ZalteVexData.DBVersion) that this client works with.
        /// </summary>
        public const double DATABASE_VERSION = 1;
    }
}
