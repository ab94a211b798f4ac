/*
 * Stand-in for the printing system, bricks and the WinForms preview control of the DevExpress
 * printing library (not served by any registry). The vendor engine renders pages; this plain
 * stand-in renders nothing: the preview control stays blank and commands change nothing visible.
 */
using System.Windows.Forms;

namespace DevExpress.XtraPrinting
{
    public enum PrintingSystemCommand { ZoomToPageWidth }

    public class PrintingSystemBase
    {
        public bool ShowMarginsWarning { get; set; }

        public void ExecCommand(PrintingSystemCommand command)
        {
        }
    }

    public class Brick
    {
        public object Value { get; set; }
    }
}

namespace DevExpress.XtraPrinting.Control
{
    public class PrintControl : System.Windows.Forms.Control
    {
        public DevExpress.XtraPrinting.PrintingSystemBase PrintingSystem { get; set; }
    }
}
