/*
 * Shows the given string in an editable text box and, on save, copies the edited text into ret.
 * Validation always passes, so any text is accepted, including an empty one.
 */
using System.Windows;
using Lorrania.Client.Controls;
using Lorrania.Controls;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;
using Lorrania.Client.UIManager;
using Lorrania.Services;

namespace Lorrania.Client.CommonDialogs
{
    public partial class TextEditorPopup : LorraniaMaintenanceDialogUserControl
    {
        #region members

        /// <summary>
        /// Stays null until SaveData runs; the constructor input is never copied here, only the
        /// box's text at save time.
        /// </summary>
        public string ret { get; set; }

        #endregion

        #region Constructor

        public TextEditorPopup(string strInput)
        {
            InitializeComponent();
            editTextBox.Text = strInput;
        }

        #endregion

        #region Override

        protected override void SetupControlsForCreateNew()
        {
        }

        protected override bool ValidateSaveData()
        {
            return true;
        }

        protected override bool SaveData()
        {
            ret = editTextBox.Text;
            return true;
        }
        
        #endregion
    }
}
