/*
 * Load options for HRBenefit; three switches, each false until set, name the user, user code item
 * and company benefit records.
 */
using CysaVio;

namespace Lorrania.BusinessObjects.LoadOptions
{
    public class HRBenefitDataLoadOptions : BaseDataLoadOptions<HRBenefit>
    {
        public bool HRBenefitLoadWithUser
        {get;set;}

        public bool HRBenefitLoadWithUserCodeItem
        {get;set;}

        public bool HRBenefitLoadWithCompanyBenefit
        {get;set;}

    }
}
