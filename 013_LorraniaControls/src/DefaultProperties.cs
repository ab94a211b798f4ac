/*
 * Settings the controls share. The main window sets StandardCurrencyFormat from the division's
 * currency (symbol, group separator, number of decimals) after the logon; until then it is the
 * current culture's currency symbol with two decimals.
 */
using System.Globalization;

namespace Lorrania.Controls
{
    public static class DefaultProperties
    {
        public static string StandardCurrencyFormat = CultureInfo.CurrentCulture.NumberFormat.CurrencySymbol + "#,##0.00";
    }
}
