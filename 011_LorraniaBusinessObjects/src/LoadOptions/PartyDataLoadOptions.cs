/*
 * Extends BaseDataLoadOptions<Party> with ten separate bool auto-properties. Each starts false on
 * a new instance and stays false until a caller sets it. The class reads none of them and ties
 * none to another, so any mix of flags can be set.
 */
namespace Lorrania.BusinessObjects.LoadOptions
{
    public class PartyDataLoadOptions : BaseDataLoadOptions<Party>
    {
        public bool CurrencyCodeLoadWithParty { get; set; }
        public bool DiscountLoadWithParty { get; set; }
        public bool HardwareCertificationLoadWithParty { get; set; }
        public bool MaterialCertificationLoadWithParty { get; set; }
        public bool OutsideProcessingCertificationLoadWithParty { get; set; }
        public bool PaymentMethodLoadWithParty { get; set; }
        public bool QualityLevelMethodLoadWithParty { get; set; }
        public bool ShipViaLoadWithParty { get; set; }
        public bool TermLoadWithParty { get; set; }
        public bool EstimatorLoadWithParty { get; set; }
    }
}
