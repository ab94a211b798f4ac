/*
 * Holds one imported ledger account and checks it against stored accounts by account number.
 */
using System;

namespace Lorrania.BusinessObjects.ImportExport
{
    public class ImportAccountItem : ImportBaseItem
    {
        public ImportAccountItem()
        {
            AccountType = 1;//Default 1:Deposit/Asset
        }

        public String Description { get; set; }
        public String AccountNumber { get; set; }
        public Int32 AccountType { get; set; }
        public String AccountTypeDescription { get; set; }

        /// <summary>
        /// The cast throws unless given a GeneralLedgerAccount, and a null AccountNumber throws
        /// too. Only the imported number is trimmed, and the match is case-sensitive: " 1000 "
        /// matches a stored "1000", but "1000" does not match a stored "1000 ". A match marks the
        /// row duplicated, unchecks it and copies the stored Id.
        /// </summary>
        public override bool CheckDuplicate(object dbItem)
        {
            GeneralLedgerAccount item = (GeneralLedgerAccount)dbItem;
            if (AccountNumber.Trim().Equals(item.AccountNumber))
            {
                this.IsDuplicated = true;
                this.IsChecked = false;
                this.Id = item.Id;
                return true;
            }

            return false;
        }


        /// <summary>
        /// The Account Type column fills AccountTypeDescription, not the numeric AccountType.
        /// </summary>
        public static String[] Headers = new String[]
        {
            "Description","Description","200",
            "Account Number","AccountNumber","200",
            "Account Type","AccountTypeDescription","200" 
        };

    }
}
