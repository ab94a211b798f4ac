/*
 * Declares the int-backed kinds of document operation, with View as 0 and CanCheckout as 5, and a
 * handler delegate for them.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Microsoft.Win32;
using DMSLib;

namespace NorleFen
{
    public enum MEntOp : int
    {
        View,
        Checkout,
        Upload,
        Checkin,
        CancelCheckout,
        CanCheckout
    }

    /// <summary>
    /// A handler gets the Document and an untyped argument object, and returns a bool.
    /// </summary>
    public delegate bool MEntOpHandlerType(Document doc, object args);
}
