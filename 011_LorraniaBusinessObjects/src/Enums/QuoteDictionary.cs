/*
 * Options of the quote and RFQ searches and the RFQ report. The first names are those of the
 * Lorrania.Client text dictionary; the quoting screens' and the DAOs' names for the same option
 * follow as synonyms.
 */
namespace Lorrania.BusinessObjects.Enums
{
    public class QuoteDictionary
    {
        public enum QuoteSearchByEnum
        {
            QUOTE_NUMBER, PART_NUMBER, ByLastPartNumber,
            QuoteNumber = QUOTE_NUMBER, PartNumber = PART_NUMBER, ByPartNumber = PART_NUMBER,
            ByItemPartNumber = PART_NUMBER, BySpecifiedPartNumber = PART_NUMBER
        }

        public enum RequestForQuoteReportSortByOptionsEnum
        {
            NONE, CUSTOMER, CREATE_DATE, DUE_DATE, INQUIRY_DATE, CLOSE_DATE, FOLLOW_UP_DATE,
            CustomerRequestForQuoteNumber,
            None = NONE, UnSelected = NONE, CustomerName = CUSTOMER, CreateDate = CREATE_DATE,
            RequestForQuoteDate = CREATE_DATE, DueDate = DUE_DATE, InquiryDate = INQUIRY_DATE,
            CloseDate = CLOSE_DATE, FollowUpDate = FOLLOW_UP_DATE
        }

        public enum RequestForQuoteSearchByEnum
        {
            REQUEST_FOR_QUOTE_NUMBER, CUSTOMER_RFQ_NUMBER, CUSTOMER, SALES_PERSON, BUYER,
            ASSIGNED_ESTIMATOR, FOLLOW_UP_DATE, CLOSE_DATE, APPROVAL_DATE,
            RequestForQuoteNumber = REQUEST_FOR_QUOTE_NUMBER, RFQNumber = REQUEST_FOR_QUOTE_NUMBER,
            CustomerRequestForQuoteNumber = CUSTOMER_RFQ_NUMBER, CustomerRFQNumber = CUSTOMER_RFQ_NUMBER,
            Customer = CUSTOMER, Salesperson = SALES_PERSON, Buyer = BUYER,
            AssignedUser = ASSIGNED_ESTIMATOR, User = ASSIGNED_ESTIMATOR,
            FollowUpDate = FOLLOW_UP_DATE, CloseDate = CLOSE_DATE, ApproveDate = APPROVAL_DATE
        }
    }
}
