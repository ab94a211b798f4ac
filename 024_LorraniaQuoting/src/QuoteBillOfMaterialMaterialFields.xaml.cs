using System.Windows.Controls;

namespace Lorrania.Quoting
{
    /// <summary>
    /// The material fields that QuoteBillOfMaterialMaterialDetail adds above the bill-of-material
    /// line form; bound to the line it edits.
    /// </summary>
    public partial class QuoteBillOfMaterialMaterialFields : UserControl
    {
        public QuoteBillOfMaterialMaterialFields()
        {
            InitializeComponent();
        }
    }
}
