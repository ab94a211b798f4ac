/*
 * Lets the user pick one connection setup from a combo box and hands the choice back through
 * ReturnConnectionSetupEnum. Initialize binds the list and preselects TreeList. SaveData stores
 * the selected key and marks DialogResult OK. CanClose clears the result whenever the dialog
 * closes without OK, so callers read null for a cancelled choice.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using Lorrania.BusinessObjects;
using static Lorrania.BusinessObjects.Enums.MiscellaneousDictionary;
using Lorrania.Client.Controls;
using Lorrania.Client.Dictionary;

namespace Lorrania.Client.CommonDialogs
{
    /// <summary>
    /// Interaction logic for ChooseConnectionSetup.xaml
    /// </summary>
    public partial class ChooseConnectionSetup : LorraniaMaintenanceDialogUserControl
    {
        #region Public Property

        /// <summary>
        /// Null until SaveData runs, and reset to null by CanClose unless DialogResult is OK.
        /// </summary>
        public ConnectionSetupEnum? ReturnConnectionSetupEnum { get; set; }

        #endregion
        
        public ChooseConnectionSetup()
        {
            InitializeComponent();
        }

        #region Override

        /// <summary>
        /// Order matters: the preselection can only match an item after LoadControlsData has bound
        /// the list and set SelectedValuePath.
        /// </summary>
        public override void Initialize()
        {
           base.SetParentEventHandler();
           LoadControlsData();
           SetupControlsForCreateNew(); //always select TreeList by default
        }

        #region Setup Data & Event

        protected override void LoadControlsData()
        {
            ConnectionComboBox();
        }

        protected override void SetupControlsForCreateNew()
        {
            this.connectionComboBox.SelectedValue = ConnectionSetupEnum.TreeList;
        }

        protected override bool SaveData()
        {
            ReturnConnectionSetupEnum = (ConnectionSetupEnum)this.connectionComboBox.SelectedValue;

            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            return true;
        }

        protected override bool CanClose()
        {
            if (this.DialogResult != System.Windows.Forms.DialogResult.OK)
                ReturnConnectionSetupEnum = null;

            return base.CanClose();
        }

        #endregion

        #endregion

        #region Set Combo Box ItemsSource

        void ConnectionComboBox()
        {
            this.connectionComboBox.ItemsSource = ConnectionSetupDictionary.ConnectionSetup;

            this.connectionComboBox.DisplayMemberPath = "Value";
            // SelectedValue therefore yields an item's Key, the enum that SaveData casts, while
            // its Value is the text the user sees.
            this.connectionComboBox.SelectedValuePath = "Key";
        }

        #endregion
    }
}
