#pragma warning disable 1591

namespace Lorrania.Kiosk.Controls {
    
    
    /// <summary>
    /// NumberKeypadWindow
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
    public class NumberKeypadWindow : System.Windows.Window, System.Windows.Markup.IComponentConnector {

        internal System.Windows.Controls.Label HeaderLabel;
        
        internal Lorrania.Controls.KioskControls.NumberKeypadControl Keypad;
        
        private bool _contentLoaded;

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
            this.DialogResult = (value != null && value.Length > 0);
            ResultValue = value;
            Close();
        }

        /// <summary>
        /// InitializeComponent
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            System.Uri resourceLocater = new System.Uri("/Lorrania.Kiosk;component/controls/numberkeypadwindow.xaml", System.UriKind.Relative);
            
            #line 1 "..\..\..\Controls\NumberKeypadWindow.xaml"
            System.Windows.Application.LoadComponent(this, resourceLocater);
            
            #line default
            #line hidden
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {
            switch (connectionId)
            {
            case 1:
            this.HeaderLabel = ((System.Windows.Controls.Label)(target));
            return;
            case 2:
            this.Keypad = ((Lorrania.Controls.KioskControls.NumberKeypadControl)(target));
            return;
            }
            this._contentLoaded = true;
        }
    }
}

#pragma warning restore 1591
