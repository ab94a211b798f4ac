/*
 * Edits one invoice payment in a maintenance dialog: the constructor takes the payment as
 * EditData, and the overrides give the inherited dialog its manager, a default new payment,
 * bindings for received date, amount and reference number, focus and reset-button state. GetData
 * supplies the record to edit, either an in-memory copy of an unsaved payment or a fresh load of a
 * saved one by Id. The InvoicePayment property is a typed view over the inherited WorkingData.
 */
namespace Lorrania.Invoices
{

    #region Reference Namespaces
    using System;
    using System.Windows.Controls;
    using Lorrania.BusinessObjects;
    using Lorrania.Client.Controls;
    using Lorrania.Controls;
    using Lorrania.Services;
    using Lorrania.Services.Invoices.Service;
    #endregion

    /// <summary>
    /// Interaction logic for InvoicePaymentMaintenance.xaml
    /// </summary>
    public partial class InvoicePaymentMaintenance : LorraniaMaintenanceDialogUserControl
    {

        #region variable declarations
        private IInvoicePaymentManager _invoicePaymentManager;
        #endregion
        #region Constructors
        /// <summary>
        /// Constructor to create object-literal new for this type.
        /// </summary>
        /// <param name="payment"></param>
        public InvoicePaymentMaintenance(InvoicePayment payment)
        {
            this.EditData = payment;
            this.InitializeComponent();
        }
        #endregion

        #region Initialization
        public override void Initialize()
        {
            // The manager is set before base.Initialize runs; GetData returns null for a saved
            // payment whenever this field is still null.
            this._invoicePaymentManager = ManagerFactory.GetInstance().GetManager<IInvoicePaymentManager>();

            base.Initialize();
        }

        protected override void CreateData()
        {
            this.InvoicePayment = new InvoicePayment();
            // Defaults for a new payment are amount 0, today's CreateDate and an empty reference
            // number. ReceivedDate, which the date picker edits, is not set here.
            this.InvoicePayment.Amount = 0;
            this.InvoicePayment.CreateDate = DateTime.Today;
            this.InvoicePayment.ReferenceNumber = string.Empty;
        }

        protected override void SetBinding()
        {
            // Paths are property names given as strings, so renaming a property on the payment
            // stops the binding without a compile error.
            receivedDatePicker.SetBinding(Lorrania.Controls.LorraniaDatePicker.ValueProperty, "ReceivedDate");
            amounTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "Amount");
            this.referenceNumbertBox.SetBinding(TextBox.TextProperty, "ReferenceNumber");
        }

        protected override void SetupControlsForCreateNew()
        {
            this.receivedDatePicker.Focus();
            base.SetupControlsForCreateNew();
        }

        protected override void SetMainButtonsStatus()
        {
            // Reset is enabled only when an existing payment is being edited.
            if (!this.IsEdit)
            {
                this.resetButton.IsEnabled = false;
            }
            else
            {
                this.resetButton.IsEnabled = true;
            }
        }
        #endregion
        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            BusinessEntityBase data = null;
            InvoicePayment existingData = existData as InvoicePayment;
            // A null argument or any entity that is not an InvoicePayment gives null.
            if (existingData != null)
            {
                if (existingData.IsNew)
                {
                    // An unsaved payment cannot be reloaded by Id, so it is copied with its
                    // children into a new object, and the dialog works on that copy.
                    InvoicePayment tempInvoicePayment = new InvoicePayment();
                    tempInvoicePayment.CopyIncludeChildrenFrom(existingData);
                    data = tempInvoicePayment;
                }
                else
                {
                    if (this._invoicePaymentManager != null)
                    {
                        data = this._invoicePaymentManager.FindById(existingData.Id);
                    }
                }
            }

            return data;
        }

        /// <summary>
        /// Get or set the current invoice payment object
        /// </summary>
        public InvoicePayment InvoicePayment
        {
            get
            {
                // Gives null if WorkingData holds some other entity type.
                return this.WorkingData as InvoicePayment;
            }
            set
            {
                this.WorkingData = value;
            }
        }

        protected override void SetupControlsForOpenExist()
        {
            this.receivedDatePicker.Focus();
            base.SetupControlsForOpenExist();
        }
    }
}
