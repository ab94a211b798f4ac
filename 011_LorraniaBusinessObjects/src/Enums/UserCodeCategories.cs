namespace Lorrania.BusinessObjects.Enums
{
    /// <summary>
    /// User code categories whose items the cache loads by the category's code (CategoryCode).
    /// The codes follow the order of the categories: achievements (awards) 001, benefits 002,
    /// certifications 003.
    /// </summary>
    public enum UserCodeCategories
    {
        [CategoryCode("001")] HRAwardsType,
        [CategoryCode("002")] HRBenefitsType,
        [CategoryCode("003")] HRCertificatesType
    }
}
