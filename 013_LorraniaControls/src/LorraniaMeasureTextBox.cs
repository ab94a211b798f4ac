namespace Lorrania.Controls
{
    using System.Windows;
    using System.Windows.Controls;
    /// <summary>
    /// Customised MeasureTextBox Control
    /// </summary>
    public class LorraniaMeasureTextBox : LorraniaDecimalTextBox
    {
        /// <summary>
        /// Initializes a new instance of the LorraniaMeasureTextBox class
        /// </summary>
        public LorraniaMeasureTextBox() 
        { 
            FormatString = "#,##0.00000";
        }
    }
}
