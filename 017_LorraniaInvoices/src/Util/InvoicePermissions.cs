/*
 * Groups sixteen security-group module permissions, one for each invoice action, such as changing
 * cost, price or terms, confirming, posting, crediting or unlocking an invoice. The type only
 * carries these values and has no logic of its own.
 */
using Lorrania.Client;
using Lorrania.Client.Controls;
using Lorrania.BusinessObjects;
using Lorrania.Client.UIManager;
using Lorrania.Resources;

namespace Lorrania.Invoices.Util
{
	public class InvoicePermissions
	{
		public SecurityGroupModulePermission InvoiceChangeCost { get; set; }
		public SecurityGroupModulePermission InvoiceChangeDueDate { get; set; }
		public SecurityGroupModulePermission InvoiceChangeGeneralLedgerAccount { get; set; }
		public SecurityGroupModulePermission InvoiceChangePrice { get; set; }
		public SecurityGroupModulePermission InvoiceChangeSalesPerson { get; set; }
		public SecurityGroupModulePermission InvoiceChangeTerm { get; set; }
		public SecurityGroupModulePermission InvoiceConfirm { get; set; }
		public SecurityGroupModulePermission InvoiceCredit { get; set; }
		public SecurityGroupModulePermission InvoiceDebit { get; set; }
		public SecurityGroupModulePermission InvoiceMaintenance { get; set; }
		public SecurityGroupModulePermission InvoicePost { get; set; }
		public SecurityGroupModulePermission InvoiceShowAmounts { get; set; }
		public SecurityGroupModulePermission InvoiceShowPrices { get; set; }
		public SecurityGroupModulePermission InvoiceUnconfirm { get; set; }
		public SecurityGroupModulePermission InvoiceUnpost { get; set; }
		public SecurityGroupModulePermission InvoiceUnlockInvoice { get; set; }

		#region Construction
		/// <summary>
		/// Leaves all sixteen permission properties null until a caller assigns them.
		/// </summary>
		public InvoicePermissions()
		{
		} // End Construction
		#endregion
	} // End class
} // End namespace
