/*
 * Fills a tooltip with one emergency contact's details: SetData binds the details grid to the
 * business object and copies its address, name, phone and relationship code into text boxes.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Lorrania.Controls;
using Lorrania.BusinessObjects;
using CysaVio;

namespace Lorrania.TimeClock.HumanResource
{
    public partial class EmergencyToolTip : LorraniaToolTip
    {
        #region Constructor

        public EmergencyToolTip()
            : base()
        {
            // Builds the controls declared in XAML; SetData writes into them.
            InitializeComponent();
        }

        #endregion

        #region Methods
        public override void SetData()
        {
            base.SetData();

            detailsInformationGrid.DataContext = this.BusinessObject;

            // The as cast yields null for any other type, so the lines below assume an
            // HREmergencyInfo.
            HREmergencyInfo item = this.BusinessObject as HREmergencyInfo;

            txtAddress.TextBox.Text = item.Address;
            txtCity.TextBox.Text = item.City;
            txtName.TextBox.Text = item.Name;
            txtPhone.TextBox.Text = item.Phone;
            txtState.TextBox.Text = item.State;
            txtZipCode.TextBox.Text = item.ZipCode;
            // Shows the UserCodeItem's code, or an empty box when none is set.
            txtRelationship.TextBox.Text = item.UserCodeItem != null ? item.UserCodeItem.Code : string.Empty;
        }

        #endregion
    }
}
