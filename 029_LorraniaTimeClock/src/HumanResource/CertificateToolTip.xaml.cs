/*
 * Tooltip that shows a certificate's expiry date, type code and number by binding its fields to
 * the tooltip's BusinessObject once SetData is called.
 */
using System.Windows.Controls;
using Lorrania.Controls;
using Lorrania.Client;

namespace Lorrania.TimeClock.HumanResource
{
    /// <summary>
    /// Interaction logic for CertificateToolTip.xaml
    /// </summary>
    public partial class CertificateToolTip : LorraniaToolTip
    {
        public CertificateToolTip()
        {
            InitializeComponent();
        }

        public override void SetData()
        {
            base.SetData();

            // The bindings below give only a path, so they resolve against the inherited
            // DataContext set here on the grid.
            detailsInformationGrid.DataContext = BusinessObject;
            dataPickerExpire.DatePicker.SetBinding(LorraniaDatePicker.ValueProperty, "ExpireDate");
            // Nested path: if UserCodeItem is null, WPF leaves the box empty without throwing.
            txtCertificateType.SetBinding(TextBox.TextProperty, "UserCodeItem.Code");
            txtCertificationNumber.SetBinding(TextBox.TextProperty, "CertificationNumber");
        }
    }
}
