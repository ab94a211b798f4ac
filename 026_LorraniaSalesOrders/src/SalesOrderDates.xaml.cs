using System;
using Lorrania.BusinessObjects;
using Lorrania.Client.Controls;

namespace Lorrania.SalesOrders
{
    /// <summary>
    /// Asks, when the due date of a delivery lot changes, whether its promise date and its expected
    /// release date change too, and to which dates (the new due date at first).
    /// </summary>
    public partial class SalesOrderDates : LorraniaMaintenanceDialogUserControl
    {
        public SalesOrderDates(DateTime date, LorraniaUserContext user)
        {
            UserContext = user;
            InitializeComponent();

            dueDateTextBox.Value = date;
            promiseDateDatePicker.Value = date;
            expectedReleaseDateDatePicker.Value = date;
        }

        /// <summary>The dates chosen, once the dialog is closed with OK.</summary>
        public ChangeDates ChangeDates { get; private set; }

        protected override void CorrectSaveData()
        {
            ChangeDates = new ChangeDates
            {
                ChangePromiseDate = changePromiseDateCheckBox.IsChecked == true && promiseDateDatePicker.Value != null,
                PromiseDate = promiseDateDatePicker.Value,
                ChangeExpectedReleaseDate = changeExpectedReleaseDateCheckBox.IsChecked == true && expectedReleaseDateDatePicker.Value != null,
                ExpectedReleaseDate = expectedReleaseDateDatePicker.Value
            };
        }
    }

    /// <summary>Result of SalesOrderDates: which dates of the lot change, and to what.</summary>
    public class ChangeDates
    {
        public bool ChangePromiseDate { get; set; }
        public DateTime? PromiseDate { get; set; }
        public bool ChangeExpectedReleaseDate { get; set; }
        public DateTime? ExpectedReleaseDate { get; set; }
    }
}
