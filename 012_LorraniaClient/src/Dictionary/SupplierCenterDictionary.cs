/*
 * Holds three static maps from supplier center enum choices to display texts in the "Common"
 * section of LorraniaGUILanguage: one for what to show, one for filtering bills and one for
 * filtering bill payments. Each property fills its own backing field on its first read,
 * independently of the other two, and returns that cached dictionary afterwards. The texts are
 * therefore read once per map, and all callers share one mutable instance of each map.
 */
using System.Collections.Generic;

using Lorrania.Resources;
using static Lorrania.BusinessObjects.Enums.AccountingDictionary;

namespace Lorrania.Client.Dictionary
{
    public static class SupplierCenterDictionary
    {
        /// <summary>
        /// Each of these fields stays null until its property is first read, and is never reset
        /// after that.
        /// </summary>
        private static Dictionary<SupplierCenterShowTypeEnum, string> _supplierCenterShowType;
        private static Dictionary<SupplierCenterBillsFilterByEnum, string> _supplierCenterBillsFilterBy;
        private static Dictionary<SupplierCenterBillPaymentsFilterByEnum, string> _supplierCenterBillPaymentsFilterBy;

        /// <summary>
        /// Built with four entries: all transactions, bills, bill payments and checks.
        /// </summary>
        public static Dictionary<SupplierCenterShowTypeEnum, string> SupplierCenterShowType
        {
            get
            {
                if (_supplierCenterShowType == null)
                {
                    _supplierCenterShowType = new Dictionary<SupplierCenterShowTypeEnum, string>();
                    _supplierCenterShowType.Add(SupplierCenterShowTypeEnum.AllTransactions, LorraniaGUILanguage.GetGUIText("Common", "AllTransactions"));
                    _supplierCenterShowType.Add(SupplierCenterShowTypeEnum.Bills, LorraniaGUILanguage.GetGUIText("Common", "Bills"));
                    _supplierCenterShowType.Add(SupplierCenterShowTypeEnum.BillPayments, LorraniaGUILanguage.GetGUIText("Common", "BillPayments"));
                    _supplierCenterShowType.Add(SupplierCenterShowTypeEnum.Checks, LorraniaGUILanguage.GetGUIText("Common", "Checks"));
                }

                return _supplierCenterShowType;
            }
        }

        /// <summary>
        /// Built with three entries: all, open and overdue bills.
        /// </summary>
        public static Dictionary<SupplierCenterBillsFilterByEnum, string> SupplierCenterBillsFilterBy
        {
            get
            {
                if (_supplierCenterBillsFilterBy == null)
                {
                    _supplierCenterBillsFilterBy = new Dictionary<SupplierCenterBillsFilterByEnum, string>();
                    _supplierCenterBillsFilterBy.Add(SupplierCenterBillsFilterByEnum.AllBills, LorraniaGUILanguage.GetGUIText("Common", "AllBills"));
                    _supplierCenterBillsFilterBy.Add(SupplierCenterBillsFilterByEnum.OpenBills, LorraniaGUILanguage.GetGUIText("Common", "OpenBills"));
                    _supplierCenterBillsFilterBy.Add(SupplierCenterBillsFilterByEnum.OverdueBills, LorraniaGUILanguage.GetGUIText("Common", "OverdueBills"));
                }

                return _supplierCenterBillsFilterBy;
            }
        }

        /// <summary>
        /// Built with a single entry, for all bill payments.
        /// </summary>
        public static Dictionary<SupplierCenterBillPaymentsFilterByEnum, string> SupplierCenterBillPaymentsFilterBy
        {
            get
            {
                if (_supplierCenterBillPaymentsFilterBy == null)
                {
                    _supplierCenterBillPaymentsFilterBy = new Dictionary<SupplierCenterBillPaymentsFilterByEnum, string>();
                    _supplierCenterBillPaymentsFilterBy.Add(SupplierCenterBillPaymentsFilterByEnum.AllBillPayments, LorraniaGUILanguage.GetGUIText("Common", "AllBillPayments"));
                }

                return _supplierCenterBillPaymentsFilterBy;
            }
        }
    }
}
