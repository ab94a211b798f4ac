/*
 * An XRSubreport subclass that adds no members of its own.
 */
using DevExpress.XtraReports.UI;
using DevExpress.XtraReports;

namespace Lorrania.Controls
{
    public class LorraniaSubreport : XRSubreport
    {
    }
}
