using System.Windows;
using System.Windows.Controls;
using LorraniaControls = Lorrania.Controls;
using LorraniaClientControls = Lorrania.Client.Controls;
using Lorrania.BusinessObjects;
using Lorrania.Client.Controls;
using LorraniaGUILanguage = Lorrania.Resources.LorraniaGUILanguage;
using System.Windows.Forms;

namespace Lorrania.Quoting
{
	/// <summary>
	/// This class is used to update master quote options.
	/// </summary>
	public partial class QuoteUpdateMasterQuoteOption : LorraniaMaintenanceDialogUserControl
	{

		// Properties -----------------------------------------------------------
		public int SubLevels
		{
		  get;
		  set;
		}

		// Variables		-----------------------------------------------------------
		private Lorrania.BusinessObjects.Quote _quote;

        // Constructors	-----------------------------------------------------------
		public QuoteUpdateMasterQuoteOption(Lorrania.BusinessObjects.Quote quote)
		{
			this._quote = quote;
			InitializeComponent();
		}

        /// <summary>
        /// The SetupControls function is used to initialize all of the 
        /// controls on the User Control.
        /// </summary>
		protected override void SetupControls()
		{
            this.quoteNumberTextBox.Text = this._quote.QuoteNumber;
			this.subLevelsTextBox.Value = 0;

			base.SetupControls();
		}


        /// <summary>
		/// SaveData() - This function is used to handle the saving of data on the screen.
		/// </summary>
		protected override bool SaveData()
		{
			SubLevels = (int)this.subLevelsTextBox.Value;
			DialogResult = System.Windows.Forms.DialogResult.OK;

			return true;
		}
	}
}
