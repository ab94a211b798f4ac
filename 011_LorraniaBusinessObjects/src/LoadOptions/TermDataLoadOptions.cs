/*
 * Extends BaseDataLoadOptions<Term> with two separate bool flags, each false until set.
 */
namespace Lorrania.BusinessObjects.LoadOptions
{
    public class TermDataLoadOptions : BaseDataLoadOptions<Term>
    {
        public bool DiscountTypeLoadWithTerm { get; set; }
        public bool DueTypeLoadWithTerm { get; set; }
    }
}
