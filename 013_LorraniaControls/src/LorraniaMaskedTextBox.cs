/*
 * A text box whose text follows a mask, kept in a MaskedTextProvider (mask characters as in
 * System.ComponentModel.MaskedTextProvider: 0 a digit, # a digit or space, literals as given, and
 * '_' shown for every position not yet filled). Setting Mask starts an empty provider. A typed
 * character goes into the provider at the caret, replacing what is there; Backspace and Delete take
 * the character before or at the caret out. UpdateText shows the provider's text in the box.
 */
using System.ComponentModel;
using System.Windows.Controls;
using System.Windows.Input;

namespace Lorrania.Controls
{
    public class LorraniaMaskedTextBox : TextBox
    {
        private string _mask;

        public string Mask
        {
            get { return _mask; }
            set
            {
                _mask = value;
                MaskedTextProvider = new MaskedTextProvider(value);
                UpdateText();
            }
        }

        public MaskedTextProvider MaskedTextProvider { get; private set; }

        public void UpdateText()
        {
            Text = MaskedTextProvider.ToDisplayString();
        }

        protected override void OnPreviewTextInput(TextCompositionEventArgs e)
        {
            if (MaskedTextProvider != null)
            {
                int position;
                MaskedTextResultHint hint;
                int caret = CaretIndex;
                if (MaskedTextProvider.Replace(e.Text, caret, out position, out hint))
                {
                    UpdateText();
                    CaretIndex = position + 1;
                }
                e.Handled = true;
                return;
            }
            base.OnPreviewTextInput(e);
        }

        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            if (MaskedTextProvider != null && (e.Key == Key.Back || e.Key == Key.Delete))
            {
                int caret = CaretIndex;
                int position = e.Key == Key.Back ? caret - 1 : caret;
                if (position >= 0 && position < MaskedTextProvider.Length)
                {
                    MaskedTextProvider.RemoveAt(position);
                    UpdateText();
                    CaretIndex = position;
                }
                e.Handled = true;
                return;
            }
            base.OnPreviewKeyDown(e);
        }
    }
}
