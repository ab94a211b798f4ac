namespace Lorrania.BusinessObjects.Enums
{
    /// <summary>
    /// User code categories whose items the cache loads by the category's code (CategoryCode).
    /// The codes number the categories in the order of CysaVio.Enums.UserCodeCategories (achievement
    /// types 001, benefits 002, certification 003, dependent type 004, ...); the pay rate and job
    /// position lists have no category there and carry no code.
    /// </summary>
    public enum UserCodeCategories
    {
        [CategoryCode("001")] HRAwardsType,
        [CategoryCode("002")] HRBenefitsType,
        [CategoryCode("003")] HRCertificatesType,
        [CategoryCode("004")] HRDependentsType,
        [CategoryCode("006")] HRDegreeType,
        [CategoryCode("008")] HRSchoolType,
        [CategoryCode("012")] HRGradeType,
        [CategoryCode("013")] HRJobStatus,
        [CategoryCode("017")] HRRelationshipsType,
        [CategoryCode("018")] HRTitle,
        [CategoryCode("019")] HRTrainingClassType,
        [CategoryCode("022")] HRWarningClassType,
        [CategoryCode("023")] HRWorkChangeReason,
        HRPayRate,
        HRJobPosition
    }
}
