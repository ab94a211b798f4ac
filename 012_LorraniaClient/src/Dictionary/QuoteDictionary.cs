/*
 * Supplies localized option lists for quote searches, request-for-quote searches and
 * request-for-quote report sorting, keyed by enum values from the business-object layer. Each list
 * lives in a private static field that stays null until its property is first read. That first
 * read fills the list with labels from the GUI text lookup, and every later read returns the same
 * instance. Because the instance is shared, a change a caller makes to a returned dictionary is
 * seen by all later callers. The labels are fetched only once for the life of the process.
 */
using System;
using System.Collections.Generic;
using Lorrania.Resources;
using LorraniaEnums = Lorrania.BusinessObjects.Enums.QuoteDictionary;


namespace Lorrania.Client.Dictionary
{
    public class QuoteDictionary : Lorrania.BusinessObjects.Enums.QuoteDictionary
    {
        /// <summary>
        /// These are the caches behind the three properties below, and null means the list has not
        /// been built yet.
        /// </summary>
        private static Dictionary<LorraniaEnums.QuoteSearchByEnum, string> _quoteSearchByEnum = null;
        private static Dictionary<LorraniaEnums.RequestForQuoteSearchByEnum, String> _requestForQuoteSearchBy = null;
        private static Dictionary<LorraniaEnums.RequestForQuoteReportSortByOptionsEnum, string> _requestForQuoteReportSortByOptionsEnum = null;

        /// <summary>
        /// Built on first read with two entries, quote number and part number.
        /// </summary>
        public static Dictionary<LorraniaEnums.QuoteSearchByEnum, string> QuoteSearchBy
        {
            get
            {
                
                // A null field is the only sign that the list is unbuilt, and once set it is never
                // cleared, so the text is never looked up again.
                if (_quoteSearchByEnum == null)
                {
                    _quoteSearchByEnum = new Dictionary<LorraniaEnums.QuoteSearchByEnum, string>();
                    _quoteSearchByEnum.Add(LorraniaEnums.QuoteSearchByEnum.QUOTE_NUMBER, LorraniaGUILanguage.GetGUIText("Common", "QuoteNumber"));
                    _quoteSearchByEnum.Add(LorraniaEnums.QuoteSearchByEnum.PART_NUMBER, LorraniaGUILanguage.GetGUIText("Common", "PartNumber"));
                }
                return _quoteSearchByEnum;
            }
        }

        /// <summary>
        /// Filled with nine entries on first read. Dictionary.Add throws on a repeated key, so each
        /// enum value may appear only once in this block.
        /// </summary>
        public static Dictionary<LorraniaEnums.RequestForQuoteSearchByEnum, String> RequestForQuoteSearchBy
        {
            get
            {
                
                if (_requestForQuoteSearchBy == null)
                {
                     _requestForQuoteSearchBy = new Dictionary<LorraniaEnums.RequestForQuoteSearchByEnum, String>();
                     _requestForQuoteSearchBy.Add(LorraniaEnums.RequestForQuoteSearchByEnum.REQUEST_FOR_QUOTE_NUMBER, LorraniaGUILanguage.GetGUIText("Common", "RequestForQuoteNumber"));
                     _requestForQuoteSearchBy.Add(LorraniaEnums.RequestForQuoteSearchByEnum.CUSTOMER_RFQ_NUMBER, LorraniaGUILanguage.GetGUIText("Common", "CustomerRequestForQuoteNumber"));
                     _requestForQuoteSearchBy.Add(LorraniaEnums.RequestForQuoteSearchByEnum.CUSTOMER, LorraniaGUILanguage.GetGUIText("Common", "Customer"));
                     _requestForQuoteSearchBy.Add(LorraniaEnums.RequestForQuoteSearchByEnum.SALES_PERSON, LorraniaGUILanguage.GetGUIText("Common", "Salesperson"));
                     _requestForQuoteSearchBy.Add(LorraniaEnums.RequestForQuoteSearchByEnum.BUYER, LorraniaGUILanguage.GetGUIText("Common", "Buyer"));
                     _requestForQuoteSearchBy.Add(LorraniaEnums.RequestForQuoteSearchByEnum.ASSIGNED_ESTIMATOR, LorraniaGUILanguage.GetGUIText("Common", "AssignedEstimator"));
                     _requestForQuoteSearchBy.Add(LorraniaEnums.RequestForQuoteSearchByEnum.FOLLOW_UP_DATE, LorraniaGUILanguage.GetGUIText("Common", "FollowUpDate"));
                     _requestForQuoteSearchBy.Add(LorraniaEnums.RequestForQuoteSearchByEnum.CLOSE_DATE, LorraniaGUILanguage.GetGUIText("Common", "CloseDate"));
                     // The approval date text is read under the ApprovalDateLabel key, which
                     // carries a Label suffix that the other keys in this list lack.
                     _requestForQuoteSearchBy.Add(LorraniaEnums.RequestForQuoteSearchByEnum.APPROVAL_DATE, LorraniaGUILanguage.GetGUIText("Common", "ApprovalDateLabel"));

                }
                return _requestForQuoteSearchBy;
            }
        }


        /// <summary>
        /// Built once on first read with seven entries. NONE is an ordinary key here, so a list
        /// bound to these options offers "no sorting" as one of its choices.
        /// </summary>
        public static Dictionary<LorraniaEnums.RequestForQuoteReportSortByOptionsEnum, string> RequestForQuoteReportSortByOptions
        {
            get
            {
                if (_requestForQuoteReportSortByOptionsEnum == null)
                {
                    _requestForQuoteReportSortByOptionsEnum = new Dictionary<LorraniaEnums.RequestForQuoteReportSortByOptionsEnum, string>();
                    _requestForQuoteReportSortByOptionsEnum.Add(LorraniaEnums.RequestForQuoteReportSortByOptionsEnum.NONE, LorraniaGUILanguage.GetGUIText("Common", "None"));
                    _requestForQuoteReportSortByOptionsEnum.Add(LorraniaEnums.RequestForQuoteReportSortByOptionsEnum.CUSTOMER, LorraniaGUILanguage.GetGUIText("Common", "Customer"));
                    _requestForQuoteReportSortByOptionsEnum.Add(LorraniaEnums.RequestForQuoteReportSortByOptionsEnum.CREATE_DATE, LorraniaGUILanguage.GetGUIText("Common", "CreateDate"));
                    _requestForQuoteReportSortByOptionsEnum.Add(LorraniaEnums.RequestForQuoteReportSortByOptionsEnum.DUE_DATE, LorraniaGUILanguage.GetGUIText("Common", "DueDate"));
                    _requestForQuoteReportSortByOptionsEnum.Add(LorraniaEnums.RequestForQuoteReportSortByOptionsEnum.INQUIRY_DATE, LorraniaGUILanguage.GetGUIText("Common", "InquiryDate"));
                    _requestForQuoteReportSortByOptionsEnum.Add(LorraniaEnums.RequestForQuoteReportSortByOptionsEnum.CLOSE_DATE, LorraniaGUILanguage.GetGUIText("Common", "CloseDate"));
                    _requestForQuoteReportSortByOptionsEnum.Add(LorraniaEnums.RequestForQuoteReportSortByOptionsEnum.FOLLOW_UP_DATE, LorraniaGUILanguage.GetGUIText("Common", "FollowUpDate"));
                }
                // Later reads skip the block above and return this same cached dictionary.
                return _requestForQuoteReportSortByOptionsEnum;
            }
        }

    }
}
