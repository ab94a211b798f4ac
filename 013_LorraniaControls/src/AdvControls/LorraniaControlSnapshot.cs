/*
 * Records the current values of the input controls inside a panel as strings, then later puts
 * those values back or clears the controls. TakeControlsSnapshot walks the panel's children
 * depth-first and descends into nested panels. It stores one string per recognised control in a
 * shared array. ResetControls walks the same tree in the same order and reads the slots back by
 * position. Because matching is by position, the layout must not change between the two calls, and
 * the type tests in both methods must stay in the same order.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using CysaVio;


namespace Lorrania.Controls.AdvControls
{
    public class LorraniaControlSnapshot
    {
        /// <summary>
        /// Saved values indexed by visit order; the array starts with 100 slots and doubles when
        /// full, so the 101st value grows it to 200.
        /// </summary>
        private String[] snapshotArr = new String[100];
        /// <summary>
        /// Index of the last slot used, where -1 means none; shared by both methods and their
        /// recursive calls, and restarted by every top-level call.
        /// </summary>
        private int snapshotCount = -1;

        private String oldDateTimeNow = "";
        private String oldDateTimeNowFull = "";

        public LorraniaControlSnapshot() { }

        /// <summary>
        /// isRecursive is empty only on the outer call; nested panels are visited with {true} so
        /// the slot counter carries on instead of restarting. parent must be a Panel, since its
        /// Children are read through an as-cast.
        /// </summary>
        public void TakeControlsSnapshot(DependencyObject parent, params Boolean[] isRecursive)
        {

            if (oldDateTimeNow.Length == 0)
            {
                oldDateTimeNow = DateTime.Now.ToString("MM/dd/yyyy HH:mm");
                oldDateTimeNowFull = DateTime.Now.ToString();
            }

            var controlList = (parent as Panel).Children.GetEnumerator();

            if (isRecursive.Length == 0)
            {
                snapshotCount = -1;
            }

            while (controlList.MoveNext()) 
            {
                if (controlList.Current is Panel)
                {
                    // A nested panel's values are stored in place, between those of the siblings
                    // before and after it.
                    TakeControlsSnapshot(controlList.Current as DependencyObject, new Boolean[] { true });
                    continue;
                }

                String value = "";
                if (controlList.Current is LorraniaAdvComboBox)
                {
                    var value1 = (controlList.Current as LorraniaAdvComboBox).ComboBox.SelectedIndex;
                    value = value1.ToString();
                }
                else if (controlList.Current is LorraniaAdvTextBox)
                {
                    value = (controlList.Current as LorraniaAdvTextBox).TextBox.Text;
                }
                else if (controlList.Current is LorraniaAdvDecimalTextBox)
                {
                    value = Convert.ToString((controlList.Current as LorraniaAdvDecimalTextBox).TextBox.Value);
                    // Convert.ToString gives an empty string for a null Value, so an unset decimal
                    // is recorded as "0".
                    if (value == "") { value = "0"; }
                }
                else if (controlList.Current is LorraniaDecimalTextBox)
                {
                    value = Convert.ToString((controlList.Current as LorraniaDecimalTextBox).Value);
                    if (value == "") { value = "0"; }
                }
                else if (controlList.Current is LorraniaDatePicker)
                {
                    value = (controlList.Current as LorraniaDatePicker).Value.ToString();
                }
                else if (controlList.Current is LorraniaDateTimePicker)
                {
                    // Date-time pickers still take a slot, holding an empty string, so positions
                    // stay aligned with ResetControls, which skips them.
                    value = "";
                }
                else if (controlList.Current is TextBox)
                {
                    value = (controlList.Current as TextBox).Text;
                }
                else if (controlList.Current is ComboBox)
                {
                    value = (controlList.Current as ComboBox).SelectedIndex.ToString();
                }
                else
                {
                    // Other controls take no slot; ResetControls undoes its own increment for them
                    // to match.
                    continue;
                }

                snapshotCount++;
                if (snapshotCount >= snapshotArr.Length)
                {
                    Array.Resize(ref snapshotArr, snapshotArr.Length * 2);
                }
                snapshotArr[snapshotCount] = value;
           }

        }


        /// <summary>
        /// With resetToSnapshot false every recognised control is cleared (index -1, empty text,
        /// decimal 0); with true each gets the string saved at its position by the last
        /// TakeControlsSnapshot. Validations are reset for this panel and again for each nested
        /// one.
        /// </summary>
        public void ResetControls(DependencyObject parent, Boolean resetToSnapshot, params Boolean[] isRecursive)
        {

            LorraniaAdvBaseControl.ResetValidations(parent);

            var controlList = (parent as Panel).Children.GetEnumerator();

            if (isRecursive.Length == 0)
            {
                snapshotCount = -1;
            }

            while (controlList.MoveNext()) 
            {

                if (controlList.Current is Panel)
                {
                    ResetControls(controlList.Current as DependencyObject, resetToSnapshot, new Boolean[] { true });
                    continue;
                }

                snapshotCount++;
                // Positions past the end of the array give null, which the decimal and plain combo
                // branches treat as no saved value.
                String value = (snapshotCount < snapshotArr.Length ? snapshotArr[snapshotCount] : null);

                // For decimal boxes the minimum is lowered to the saved value when that value is
                // negative, so the minimum never sits above the restored value: saved "-5" gives
                // MinValue -5 and Value -5, while saved "12" keeps MinValue 0.
                if (controlList.Current is LorraniaAdvComboBox)
                {
                    (controlList.Current as LorraniaAdvComboBox).ComboBox.SelectedIndex = (resetToSnapshot ? Int32.Parse(value) : -1);
                }
                else if (controlList.Current is LorraniaAdvTextBox)
                {
                    (controlList.Current as LorraniaAdvTextBox).TextBox.Text = (resetToSnapshot ? value : "");
                }
                else if (controlList.Current is LorraniaAdvDecimalTextBox)
                {
                    (controlList.Current as LorraniaAdvDecimalTextBox).TextBox.MinValue = (resetToSnapshot ? Math.Min(0m, Decimal.Parse(value)) : 0);
                    (controlList.Current as LorraniaAdvDecimalTextBox).TextBox.Value = (resetToSnapshot ? Decimal.Parse(value) : 0);
                    (controlList.Current as LorraniaAdvDecimalTextBox).TextBox.Text = (resetToSnapshot ? value : "0");
                }
                else if (controlList.Current is LorraniaDecimalTextBox)
                {
                    // A missing slot clears the box to 0 with empty text, whatever resetToSnapshot
                    // is.
                    if (value == null)
                    {
                        (controlList.Current as LorraniaDecimalTextBox).Value = 0;
                        (controlList.Current as LorraniaDecimalTextBox).Text = "";
                    }
                    else
                    {
                        (controlList.Current as LorraniaDecimalTextBox).MinValue = (resetToSnapshot ? Math.Min(0m, Decimal.Parse(value)) : 0);
                        (controlList.Current as LorraniaDecimalTextBox).Value = (resetToSnapshot ? Decimal.Parse(value) : 0);
                        (controlList.Current as LorraniaDecimalTextBox).Text = (resetToSnapshot ? value : "0");
                    }
                }
                else if (controlList.Current is LorraniaDatePicker)
                {
                    // Date pickers keep their current value, but the slot counted above still
                    // matches the one the snapshot stored.
                    continue;
                }
                else if (controlList.Current is LorraniaDateTimePicker)
                {
                    continue;
                }
                else if (controlList.Current is TextBox)
                {
                    (controlList.Current as TextBox).Text = (resetToSnapshot ? value : "");
                }
                else if (controlList.Current is ComboBox)
                {
                    // A blank or missing saved index clears the selection instead of being parsed.
                    if (value == null || value.Trim().Length == 0)
                    {
                        (controlList.Current as ComboBox).SelectedIndex = -1;
                    }
                    else
                    {
                        (controlList.Current as ComboBox).SelectedIndex = (resetToSnapshot ? Int32.Parse(value) : -1);
                    }
                }
                else
                {
                    // Undo the increment, since the snapshot gave this control no slot.
                    snapshotCount--;
                    continue;
                }
           }

        }
    }
}
