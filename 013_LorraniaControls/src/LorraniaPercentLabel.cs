/*
 * Label that re-renders its numeric content as a percentage string.
 */
namespace Lorrania.Controls
{
	using System;

    using System.Windows;
    using System.Windows.Controls;

    public class LorraniaPercentLabel : Label
    {
        /// <summary>
        /// Set while this label rewrites its own Content.
        /// </summary>
        private bool _isProcessing;

        public LorraniaPercentLabel()
        {
            HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
        }

        /// <summary>
        /// Setting Content below re-enters this override, so _isProcessing makes that nested call
        /// return at once.
        /// </summary>
        protected override void OnContentChanged(object oldContent, object newContent)
        {
            if (_isProcessing) return;

            _isProcessing = true;
            try
            {
                string valueContent = newContent == null ? string.Empty : newContent.ToString();
                if (valueContent != string.Empty)
                {
                    decimal val = Convert.ToDecimal(valueContent);
                    // Values above 1.0009 are taken as whole percents: 25 becomes 0.25 and formats
                    // as 25 percent, while 0.5 stays a fraction and formats as 50 percent.
                    if (val > 1.0009m) val = val / 100;
                    Content = val.ToString("P");
                }
                else
                {
                    // Null or empty content is shown as empty text.
                    Content = string.Empty;
                }
            }
            finally
            {
                _isProcessing = false;
            }
        }
    }
}
