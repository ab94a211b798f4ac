/*
 * Runs a modal calculator dialog seeded from a prompt string; the final display text is read back
 * through Result after Enter closes it. mfOldValue is a running total and mchOperator is the
 * pending operator. Each operator press first applies the pending operator to the displayed
 * number, then stores the new one. The flags decide how the next press behaves: miNewNumber makes
 * the next digit start a fresh number, miDisplayMinus makes "-" begin a negative number instead of
 * subtracting, and miEdited records whether the display has been typed into.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Linq;

namespace Atom
{
    public partial class Calculator : Window
    {
        private bool miNewNumber;
        private bool miDisplayMinus;
        private bool miEdited;
        private double mfOldValue;
        private double mfValue;
        private char mchOperator;

        /// <summary>
        /// Text that fails to parse leaves mfValue at 0. The starting operator '=' makes the first
        /// apply simply load the shown number.
        /// </summary>
        public Calculator(string txtprompt, string title)
        {
            InitializeComponent();

            TitleTxt.Text = title;
            double.TryParse(txtprompt, out mfValue);
            mchOperator = '=';
            mTxtPrompt.Text = ""+mfValue;
            mTxtPrompt.Focus();
            mTxtPrompt.CaretIndex = mTxtPrompt.Text.Length;
            mfOldValue = mfValue;
            miDisplayMinus = true;
        }

        public string Result
        {
            get
            {
                return mTxtPrompt.Text;
            }
            set
            {
                mTxtPrompt.Text = value;
            }
        }
        /// <summary>
        /// Reads the display as the operand (0 if it does not parse, such as a lone "-"), folds it
        /// into mfOldValue and shows the total. Dividing by zero yields 0. Example: typing 5 then
        /// '+' loads 5 under '='; typing 3 then '=' adds it, giving 8.
        /// </summary>
        private bool ApplyOperator()
        {
            double operand;
            double.TryParse(mTxtPrompt.Text, out operand);
            switch (mchOperator)
            {
                case '=': mfOldValue = operand; break;
                case '+': mfOldValue += operand; break;
                case '-': mfOldValue -= operand; break;
                case '/':
                    if (operand != 0.0)
                        mfOldValue /= operand;
                    else
                        mfOldValue = 0.0;
                    break;
                case '*': mfOldValue *= operand; break;
                default: return false;
            }
            // '0' means no operator is pending. The default case then returns false, so another
            // apply leaves both the total and the display untouched.
            mchOperator = '0';
            mTxtPrompt.Text = "" + mfOldValue;
            return true;
        }
        /// <summary>
        /// Ignored right after an operator, so the result on show is not trimmed. Removing the last
        /// character leaves "0" instead of an empty display.
        /// </summary>
        private void BackSpaceButton_Clicked(object sender, RoutedEventArgs e)
        {
            if (miNewNumber)
                return ;
            if (mTxtPrompt.Text.Length > 1)
            {
                mTxtPrompt.Text = mTxtPrompt.Text.Remove(mTxtPrompt.Text.Length - 1);
                miDisplayMinus = false;
            }
            else if (mTxtPrompt.Text.Length == 1)
            {
                mTxtPrompt.Text = "0";
                miDisplayMinus = true;
            }
            miEdited = true;
        }
        /// <summary>
        /// The pending operator is applied first, so the display holds the final total before it is
        /// converted and the dialog closes.
        /// </summary>
        private void EnterButton_Clicked(object sender, RoutedEventArgs e)
        {
            ApplyOperator();
            mfValue = Convert.ToDouble(mTxtPrompt.Text);
            this.DialogResult = true;
            this.Close();
        }
        /// <summary>
        /// Clears the display on the first key after an operator, or before any edit such as the
        /// seeded value. A point is added only if none is present.
        /// </summary>
        private void DecimalButton_Clicked(object sender, RoutedEventArgs e)
        {
            if (miNewNumber)
                mTxtPrompt.Clear();
            if (!miEdited)
                mTxtPrompt.Clear();
            if (!mTxtPrompt.Text.Contains('.'))
                mTxtPrompt.Text += ".";
            miNewNumber = false;
            miDisplayMinus = false;
            miEdited = true;
        }
        /// <summary>
        /// A lone "0" is replaced rather than extended, so pressing 7 turns "0" into "7", not "07".
        /// </summary>
        private void NumericButton_Clicked(object sender, RoutedEventArgs e)
        {
            if (miNewNumber)
                mTxtPrompt.Clear();
            if (!miEdited)
                mTxtPrompt.Clear();
            string strButtonText = (sender as Button).Content.ToString();
            mTxtPrompt.Text = mTxtPrompt.Text == "0" ? strButtonText : mTxtPrompt.Text + strButtonText;
            miNewNumber = false;
            miDisplayMinus = false;
            miEdited = true;
        }
        /// <summary>
        /// When miDisplayMinus is set, "-" starts a negative number by showing "-". Otherwise the
        /// press acts as an operator, whose single-character button content becomes mchOperator.
        /// After '=', miDisplayMinus is false, so "-" subtracts from the result.
        /// </summary>
        private void OperatorButton_Clicked(object sender, RoutedEventArgs e)
        {
            if (miDisplayMinus &&
                (sender as Button).Content.ToString() == "-")
            {
                mTxtPrompt.Text = "-";
                miDisplayMinus = false;
                miNewNumber = false;
                miEdited = true;
            }
            else
            {
                ApplyOperator();
                mchOperator = Convert.ToChar((sender as Button).Content);
                miNewNumber = true;
                miDisplayMinus = mchOperator != '=';
                miEdited = true;
            }
        }
        /// <summary>
        /// Only the display is reset; the running total and the pending operator stay as they were.
        /// </summary>
        private void Reset_Clicked(object sender, RoutedEventArgs e)
        {
            mTxtPrompt.Text = "0";
            miDisplayMinus = miEdited = true;
        }
    }
}
