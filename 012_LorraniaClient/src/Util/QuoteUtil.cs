/*
 * Recalculates the weight and quantities of every quote and saves each one, using the current
 * division's markup and setup-minimum settings. It stops at the first save that throws and returns
 * that exception; it returns null when every quote was saved.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Controls.Primitives;

using Lorrania.Client.UIManager;
using Lorrania.Resources;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.BusinessObjects;

namespace Lorrania.Client.Util
{
    /// <summary>
    /// Class QuoteUtil.
    /// </summary>
    public class QuoteUtil
    {
        /// <summary>
        /// Resolved once, when the class is first used.
        /// </summary>
        private static IQuoteManager quoteManager = ManagerFactory.GetInstance().GetManager<IQuoteManager>();

        public static Exception RecalculateAll(LorraniaUserContext currentUser)
        {
            List<Quote> quotes = quoteManager.FindAll();

            // The quote count is read once into i, and j walks the list from 0.
            for (int i = quotes.Count, j = 0; j < i; j++)
            {
                Quote quote = quotes[j];

                if (quote != null)
                {
                    bool useMarkupFlag = false;
                    bool SetupMinimumFlag = false;

                    // When the division has no parameter record, both flags stay false.
                    if (currentUser.CurrentDivision.DivisionParameter != null)
                    {
                        useMarkupFlag = true ==
                            currentUser.CurrentDivision.DivisionParameter.UseMarkup;

                        // True only when the setting is present and set to true.
                        SetupMinimumFlag = currentUser.CurrentDivision.DivisionParameter.SetupChargeInclusiveOfMinimum != null &&
                            currentUser.CurrentDivision.DivisionParameter.SetupChargeInclusiveOfMinimum == true;
                    }

                    quote.RecalculateQuoteWeight();
                    quote.RecalculateQuantities(CachedData.LookupTableValueList, useMarkupFlag, SetupMinimumFlag);

                    try
                    {
                        quoteManager.Save(quote);
                    }
                    catch (Exception ex)
                    {
                        // Quotes saved before the failing one stay saved, and later quotes are
                        // neither recalculated nor saved; errors from FindAll or the recalculation
                        // calls are not caught here.
                        return ex;
                    }
                }
            }

            return null;
        }
    }
}
