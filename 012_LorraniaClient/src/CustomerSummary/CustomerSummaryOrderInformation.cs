/*
 * Holds one order row for a customer summary: type, number, creation and due dates stored as text,
 * account number, and a decimal amount.
 */
using System;

namespace Lorrania.Client.CustomerSummary
{
    public class CustomerSummaryOrderInformation
    {
        public string Type { get; set; }
        public string Number { get; set; }
        public string CreateDate { get; set; }
        public string DueDate { get; set; }
        public string AccountNumber { get; set; }
        public decimal Amount { get; set; }
    }
}
