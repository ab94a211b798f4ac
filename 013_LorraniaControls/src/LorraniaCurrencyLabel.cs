/*
 * Label that rewrites any content it receives as a currency string in the current culture. Setting
 * Content inside OnContentChanged calls the method again, and the _isProcessing flag turns that
 * inner call into a no-op.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Lorrania.Controls
{
    public class LorraniaCurrencyLabel : LorraniaLabel
    {
        private bool _isProcessing = false;

        public LorraniaCurrencyLabel() : base() 
        {
            this.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
        }

        protected override void  OnContentChanged(object oldContent, object newContent)
        {
            if (_isProcessing) { return; }
            if (newContent == null || newContent.ToString() == string.Empty) { return; }

            _isProcessing = true;
            try
            {
                // Content must convert to decimal, or a FormatException is thrown. For example, under
                // en-US culture 1234.5 becomes "$1,234.50".
                decimal d = Convert.ToDecimal(newContent);
                this.Content = d.ToString("C");
            }
            finally
            {
                _isProcessing = false;
            }
        }
    }
}
