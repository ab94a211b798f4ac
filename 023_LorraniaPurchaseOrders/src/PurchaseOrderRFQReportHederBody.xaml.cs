/*
 * Asks for the subject and the body of the e-mails that send the request-for-quote report to the
 * suppliers of a purchase order (PurchaseOrderMain's send e-mails); the caller reads Subject and Body.
 */
using Lorrania.Client.Controls;

namespace Lorrania.PurchaseOrders
{
    public partial class PurchaseOrderRFQReportHederBody : LorraniaMaintenanceDialogUserControl
    {
        public PurchaseOrderRFQReportHederBody()
        {
            InitializeComponent();
        }

        public string Subject { get; private set; }

        public string Body { get; private set; }

        protected override void SetMainButtonsStatus()
        {
            saveButton.IsEnabled = IsEdit;
        }

        protected override bool SaveData()
        {
            Subject = subjectTextBox.Text.Trim();
            Body = bodyTextBox.Text;
            return true;
        }
    }
}
