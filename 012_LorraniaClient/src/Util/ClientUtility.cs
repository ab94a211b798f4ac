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
    }
}
