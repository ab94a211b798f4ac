/*
 * Adds one bool flag to BaseDataLoadOptions<PartyDivision>, false until a caller sets it.
 */
namespace Lorrania.BusinessObjects.LoadOptions
{
    public class PartyDivisionDataLoadOptions : BaseDataLoadOptions<PartyDivision>
    {
        public bool DivisionLoadWithPartyDivision { get; set; }
    }
}
