/*
 * Declares no flags of its own, so CompanyBenefit options carry only what the base class defines.
 */
namespace Lorrania.BusinessObjects.LoadOptions
{
    public class CompanyBenefitDataLoadOptions : BaseDataLoadOptions<CompanyBenefit>
    {
    }
}
