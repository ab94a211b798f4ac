/*
 * Modal window that shows a header message over a number keypad and closes on the keypad's submit
 * or cancel event, leaving the typed text in ResultValue.
 */
#pragma warning disable 1591

namespace Lorrania.Kiosk.Controls {
    
    
    /// <summary>
    /// NumberKeypadWindow
    /// </summary>
    public partial class NumberKeypadWindow : System.Windows.Window {

        public string ResultValue { get; set; }
        public NumberKeypadWindow(string headerMsg)
        {
            InitializeComponent();
            Keypad.SubmitEvent += new Lorrania.Controls.KioskControls.NumberKeypadControl.NumberKeypadSubmitDelegate(Keypad_SubmitEvent);
            Keypad.NumberKeypadCancelEvent += new Lorrania.Controls.KioskControls.NumberKeypadControl.NumberKeypadCancelDelegate(Keypad_NumberKeypadCancelEvent);
            HeaderLabel.Content = headerMsg;
            Keypad.SetTextBoxFocus();
        }

        private void Keypad_NumberKeypadCancelEvent()
        {
            this.DialogResult = false;
            ResultValue = "";
            Close();
        }

        private void Keypad_SubmitEvent(string value)
        {
            // An empty submission reports false like cancel, but a null submission leaves
            // ResultValue null where cancel leaves it empty.
            this.DialogResult = (value != null && value.Length > 0);
            ResultValue = value;
            Close();
        }
    }
}

#pragma warning restore 1591
