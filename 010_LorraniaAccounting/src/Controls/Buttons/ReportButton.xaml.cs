namespace Lorrania.Accounting.Controls.Buttons {

    public partial class ReportButton : Lorrania.Controls.LorraniaUserControl {

        public ReportButton() {
            InitializeComponent();
        }
    }
}
