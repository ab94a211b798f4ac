/*
 * Holds one contact row staged for import, with its role flags, billing and shipping fields, and
 * checks it against an existing Party to flag duplicates. The check uses the trimmed email when
 * one is given, and falls back to the trimmed name only when the email is null or blank.
 */
using System;

namespace Lorrania.BusinessObjects.ImportExport
{
    public class ImportPartyItem : ImportBaseItem
    {
        public ImportPartyItem()
        {
            // A new row starts with no role set.
            this.IsCustomer = false;
            this.IsSupplier = false;
            this.IsSalesPerson = false;
        }
        public bool IsCustomer { get; set; }
        public bool IsSupplier { get; set; }
        public bool IsSalesPerson { get; set; }
        public string Name { get; set; }
        public string Phone { get; set; }
        public string Fax { get; set; }
        public string Email { get; set; }
        public string CellPhone { get; set; }
        public string Website { get; set; }
        public string Notes { get; set; }
        public string BillingName { get; set; }
        public string BillingAddress1 { get; set; }
        public string BillingAddress2 { get; set; }
        public string BillingCity { get; set; }
        public string BillingState { get; set; }
        public string BillingZipCode { get; set; }
        public string ShippingName { get; set; }
        public string ShippingAddress1 { get; set; }
        public string ShippingAddress2 { get; set; }
        public string ShippingCity { get; set; }
        public string ShippingState { get; set; }
        public string ShippingZipCode { get; set; }
        public string Terms { get; set; }

        public Division PDivision { get; set; }
        public Organization POrganization { get; set; }

        /// <summary>
        /// Triples of caption, property name and width; the captions State, City and Zip Code
        /// appear for both billing and shipping, so only the middle entry of each triple tells them
        /// apart.
        /// </summary>
        public static string[] Headers = {  "Full Name","Name","100",
                                            "Phone#","Phone","100",
                                            "Fax#","Fax","100",
                                            "Email","Email","100",
                                            "Terms","Terms","100",
                                            "Billing Name","BillingName","100",
                                            "Billing1","BillingAddress1","100",
                                            "Billing2","BillingAddress2","100",
                                            "State","BillingState","100",
                                            "City","BillingCity","100",
                                            "Zip Code","BillingZipCode","100",
                                            "Shipping Name","ShippingName","100",
                                            "Shipping1","ShippingAddress1","100",
                                            "Shipping2","ShippingAddress2","100",
                                            "State","ShippingState","100",
                                            "City","ShippingCity","100",
                                            "Zip Code","ShippingZipCode","100"};

        public override bool CheckDuplicate(Object dbItem)
        {
            // Throws InvalidCastException if dbItem is not a Party; the stored Email and Name are
            // compared as they are, untrimmed and case-sensitive.
            Party dbo = (Party)dbItem;
            if (this.Email != null && this.Email.Trim().Length > 0)
            {
                if (this.Email.Trim().Equals(dbo.Email))
                {
                    // On a match the row is flagged and also unchecked.
                    this.IsDuplicated = true;
                    this.IsChecked = false;
                    return true;
                }
            }

            // Name is checked only when no email was given, so a row whose email differs is never
            // matched by name, and a null Name here throws on Trim. Example: a blank Email and the
            // Name " Acme " match an existing Party named "Acme".
            if (this.Email == null || this.Email.Trim().Length == 0)
            {
                if (this.Name.Trim().Equals(dbo.Name))
                {
                    this.IsDuplicated = true;
                    this.IsChecked = false;
                    return true;
                }
            }
            return false;
        }
    }
}
