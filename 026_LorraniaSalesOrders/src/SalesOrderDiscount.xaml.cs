/*
 * Edits a sales order's discount percentage and shows the discount's code, description and default
 * percentage in labels. The constructor keeps the caller's activity-log list and the order's
 * starting percentage. Overridden base hooks copy the order, bind the text box to
 * DiscountPercentage, fill the labels and focus the box. On save, a changed percentage must be
 * confirmed: if accepted it is logged with old and new values, and if declined it is restored.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Lorrania.Client.UIManager;
using Lorrania.Client.Log;
using Lorrania.Client.Controls;
using Lorrania.Controls;
using Lorrania.Resources;
using Lorrania.BusinessObjects;
using Lorrania.Services;

namespace Lorrania.SalesOrders
{
    /// <summary>
    /// Interaction logic for SalesOrderDiscount.xaml
    /// </summary>
    public partial class SalesOrderDiscount : LorraniaMaintenanceDialogUserControl
    {
        /// <summary>
        /// Percentage at construction, used in SaveData to detect a change, as the log's old value,
        /// and to restore on decline.
        /// </summary>
        private decimal _oldDiscount;
        private List<ActivityLog> _activityLogs;

        public SalesOrderDiscount(SalesOrder order, ref List<ActivityLog> logs)
        {
            SalesOrder = order;
            _activityLogs = logs;
            _oldDiscount = order.DiscountPercentage.Value;
            InitializeComponent();
        }

        SalesOrder SalesOrder
        {
            get
            {
                return this.WorkingData as SalesOrder;
            }
            set
            {
                this.WorkingData = value;
            }
        }

        public override void Initialize()
        {
            base.Initialize();
        }

        protected override Lorrania.BusinessObjects.BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            BusinessEntityBase result = null;
            // Anything other than a SalesOrder yields null; a SalesOrder is copied into a new
            // instance along with its children.
            if (existData as SalesOrder != null)
            {
                SalesOrder d = new SalesOrder();
                d.CopyIncludeChildrenFrom(existData);
                result = d;
            }
            return result;
        }

        protected override void SetBinding()
        {
            this.discountTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "DiscountPercentage");
        }


        protected override void LoadControlsData()
        {
            discountNameLabel1.Content = SalesOrder.Discount.Code;
            discountDescriptionLabel1.Content = SalesOrder.Discount.Description;
            tierOneDollarAmountLabel.Content = SalesOrder.Discount.DiscountPercentage.Value.ToString();
        }

        protected override void SetupControlsForOpenExist()
        {
            this.discountTextBox.Focus();
        }

        protected override bool SaveData()
        {
            if (SalesOrder.DiscountPercentage.Value != _oldDiscount)
            {
                if (UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("SalesOrderDiscounts", "ChangePercentageDialogMessage")))
                {
                    // Reparses the box text; Convert.ToDecimal throws on text that is not a
                    // number.
                    SalesOrder.DiscountPercentage = Convert.ToDecimal(discountTextBox.Text);
                    // Entry "009" records new then old value plus the comment, e.g. 5 changed to
                    // 7.5 logs "7.5" and "5".
                    _activityLogs.Add(LogActivity.CreatedBasicLog("009", SalesOrder.DiscountPercentage.Value.ToString(), _oldDiscount.ToString(), commentsTextBox.Text));
                }
                else
                    SalesOrder.DiscountPercentage = _oldDiscount;
            }

            // Closes and reports success whether or not the change was accepted.
            CloseWindow();

            return true;
        }
    }
}
