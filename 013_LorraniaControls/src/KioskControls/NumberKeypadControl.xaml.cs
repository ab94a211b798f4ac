/*
 * Keypad logic: image buttons dim while pressed and brighten on release or leave. Releasing a
 * digit appends that image's Tag to the text box, the back image trims one character, and cancel
 * raises the cancel event. Submission, from the enter image or the Enter key, passes the text
 * box's current text to subscribers.
 */
using System;
using System.Windows.Controls;
using System.Windows.Input;

namespace Lorrania.Controls.KioskControls {
  /// <summary>
  /// Interaction logic for NumberKeypadControl.xaml
  /// </summary>
  public partial class NumberKeypadControl : UserControl {
    public delegate void NumberKeypadSubmitDelegate(string value);

    public event NumberKeypadSubmitDelegate SubmitEvent;

    public delegate void NumberKeypadCancelDelegate();

    public event NumberKeypadCancelDelegate NumberKeypadCancelEvent;

    public NumberKeypadControl() {
      InitializeComponent();
    }

    public void SetTextBoxFocus(){
      codeTextBox.Focus();
    }

    private void CancelClicked() {
      if (NumberKeypadCancelEvent != null) {
        NumberKeypadCancelEvent();
      }
    }

    private string GetValue() {
      return codeTextBox.Text;
    }

    private void SubmitValue() {
        if (SubmitEvent != null)
        {
            SubmitEvent(GetValue());
        }
    }

    /// <summary>
    /// Restores opacity when the pointer leaves, so a press dragged off a button doesn't leave it
    /// dimmed.
    /// </summary>
    private void Button_MouseLeave(object sender, MouseEventArgs e) {
      Image img = sender as Image;
      img.Opacity = 1;
    }

    private void Button_MouseDown(object sender, MouseButtonEventArgs e) {
      Image img = sender as Image;
      img.Opacity = 0.5;
    }

    private void Button_MouseUp(object sender, MouseButtonEventArgs e) {
      Image img = sender as Image;
      img.Opacity = 1;

      if (sender.Equals(ButtonBack)) {
        string val = codeTextBox.Text;

        // The length check keeps Substring from throwing on an empty box; "123" becomes "12".
        if (val.Length >= 1) {
          val = val.Substring(0, val.Length - 1);
          codeTextBox.Text = val;
        }
      } else if (sender.Equals(cancelButton)) {
        CancelClicked();
      } else {
        // Any other image appends its Tag, so pressing 1 on "12" gives "121".
        codeTextBox.Text += img.Tag;
      }
    }

    private void CodeTextBox_KeyDown(object sender, KeyEventArgs e) {
      if (e.Key == Key.Return || e.Key == Key.Return) {
        SubmitValue();
      }
    }

    private void enterButton_MouseUp(object sender, MouseButtonEventArgs e) {
      SubmitValue();
    }
  }
}
