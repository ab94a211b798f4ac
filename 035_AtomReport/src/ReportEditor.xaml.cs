using System.Windows;
namespace Atom.Report
{
    // ==================================================================================
    public partial class ReportEditor : Window
    {
    }
}
