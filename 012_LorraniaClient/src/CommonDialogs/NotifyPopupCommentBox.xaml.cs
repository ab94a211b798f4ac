/*
 * Maintenance dialog control that preloads the caller's text into an editable box and carries a
 * separate read-write result string.
 */
using System;
using System.Data.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Lorrania.Controls;
using Lorrania.Client.Controls;
using Lorrania.Services;

namespace Lorrania.Client.CommonDialogs
{
    public partial class NotifyPopupCommentBox : LorraniaMaintenanceDialogUserControl
    {
        private string _ret;
        public string ret { get { return _ret; } set { _ret = value; } }

        public NotifyPopupCommentBox(String strInput)
        {
            InitializeComponent();

            // Runs after InitializeComponent, which creates editTextBox from the XAML.
            editTextBox.Text = strInput;
        }
    }
}
