/*
 * Static tests sort calculation types by the code of their item type, and general ledger accounts
 * by the code of their account type, each returning true on an exact string match. Every static
 * test takes one object and returns bool, so it fits wherever a one-argument predicate delegate is
 * expected. BelongsToDivision is the only instance test: it compares a location's division key
 * with the Id of this control's Division, so its result follows whichever division is current when
 * it runs.
 */
using System.Windows;
using System.Windows.Controls;
using Lorrania.BusinessObjects;
using System.Data.Linq;
using CysaVio;
using Lorrania.Persistence;
using Lorrania.Client;
using Lorrania.Client.Controls;

namespace Lorrania.Maintenance
{
	/// <summary>
	/// Interaction logic for DivisionMaintenance.xaml
	/// </summary>
    public partial class DivisionMaintenance : LorraniaMaintenanceWindowUserControl
    {
        /// <summary>
        /// The comparison is ordinal and case-sensitive with no trimming, so a code of "003" gives
        /// true while "3" or "003 " gives false; a null ItemType throws NullReferenceException
        /// instead of returning false.
        /// </summary>
        private static bool IsItemType003(CalculationType c)
        {
            return c.ItemType.Code == "003";
        }

        private static bool IsItemType006(CalculationType c)
        {
            return c.ItemType.Code == "006";
        }

        private static bool IsItemType002(CalculationType c)
        {
            return c.ItemType.Code == "002";
        }

        private static bool IsItemType004(CalculationType c)
        {
            return c.ItemType.Code == "004";
        }

        private static bool IsItemType005(CalculationType c)
        {
            return c.ItemType.Code == "005";
        }

        private static bool IsItemType001(CalculationType c)
        {
            return c.ItemType.Code == "001";
        }

        /// <summary>
        /// As with the item type tests, the account's GeneralLedgerAccountType must be non-null, or
        /// reading Code throws.
        /// </summary>
        private static bool IsAccountType002(GeneralLedgerAccount account)
        {
            return account.GeneralLedgerAccountType.Code == "002";
        }

        private static bool IsAccountType006(GeneralLedgerAccount account)
        {
            return account.GeneralLedgerAccountType.Code == "006";
        }

        private static bool IsAccountType010(GeneralLedgerAccount account)
        {
            return account.GeneralLedgerAccountType.Code == "010";
        }

        private static bool IsAccountType001(GeneralLedgerAccount account)
        {
            return account.GeneralLedgerAccountType.Code == "001";
        }

        private static bool IsAccountType012(GeneralLedgerAccount account)
        {
            return account.GeneralLedgerAccountType.Code == "012";
        }

        private static bool IsAccountType011(GeneralLedgerAccount account)
        {
            return account.GeneralLedgerAccountType.Code == "011";
        }

        private static bool IsAccountType008(GeneralLedgerAccount account)
        {
            return account.GeneralLedgerAccountType.Code == "008";
        }

        private static bool IsAccountType013(GeneralLedgerAccount account)
        {
            return account.GeneralLedgerAccountType.Code == "013";
        }

        /// <summary>
        /// Runs the same code test as IsAccountType001; each copy is its own method, so editing one
        /// leaves the others' results unchanged.
        /// </summary>
        private static bool IsAccountType001Second(GeneralLedgerAccount account)
        {
            return account.GeneralLedgerAccountType.Code == "001";
        }

        private static bool IsAccountType001Third(GeneralLedgerAccount account)
        {
            return account.GeneralLedgerAccountType.Code == "001";
        }

        /// <summary>
        /// Same test as IsAccountType008; as with the other numbered copies, a change here affects
        /// only callers that name this method.
        /// </summary>
        private static bool IsAccountType008Second(GeneralLedgerAccount account)
        {
            return account.GeneralLedgerAccountType.Code == "008";
        }

        private static bool IsAccountType008Third(GeneralLedgerAccount account)
        {
            return account.GeneralLedgerAccountType.Code == "008";
        }

        private static bool IsAccountType008Fourth(GeneralLedgerAccount account)
        {
            return account.GeneralLedgerAccountType.Code == "008";
        }

        private static bool IsAccountType008Fifth(GeneralLedgerAccount account)
        {
            return account.GeneralLedgerAccountType.Code == "008";
        }

        /// <summary>
        /// The || short-circuits: an account with code "012" returns true after one comparison, one
        /// with "003" needs both comparisons, and any other code such as "004" returns false.
        /// </summary>
        private static bool IsAccountType012Or003(GeneralLedgerAccount account)
        {
            return account.GeneralLedgerAccountType.Code == "012" || account.GeneralLedgerAccountType.Code == "003";
        }

        /// <summary>
        /// Same two-code test as IsAccountType012Or003, kept as a separate method like the other
        /// copies.
        /// </summary>
        private static bool IsAccountType012Or003Second(GeneralLedgerAccount account)
        {
            return account.GeneralLedgerAccountType.Code == "012" || account.GeneralLedgerAccountType.Code == "003";
        }

        private static bool IsAccountType012Or003Third(GeneralLedgerAccount account)
        {
            return account.GeneralLedgerAccountType.Code == "012" || account.GeneralLedgerAccountType.Code == "003";
        }

        private static bool IsAccountType012Or003Fourth(GeneralLedgerAccount account)
        {
            return account.GeneralLedgerAccountType.Code == "012" || account.GeneralLedgerAccountType.Code == "003";
        }

        /// <summary>
        /// Same single-code test as IsAccountType012.
        /// </summary>
        private static bool IsAccountType012Second(GeneralLedgerAccount account)
        {
            return account.GeneralLedgerAccountType.Code == "012";
        }

        /// <summary>
        /// Reads Division at call time, so Division must be set before this runs; a null Division
        /// throws rather than returning false. For example, a location whose DivisionFK equals
        /// Division.Id gives true.
        /// </summary>
        private bool BelongsToDivision(Location location)
        {
            return location.DivisionFK == Division.Id;
        }
	}
}
