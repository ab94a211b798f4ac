/*
 * A WPF user control that keeps up to ten ChoiceControl rows in a stack panel and collects their
 * non-empty texts as a list of choices. A row can be added by the Add button or by a caller.
 * Adding a row raises ChangesMadeEvent, and so does any change that a row reports, so the host can
 * react.
 */
using System;
using System.Windows;
using System.Windows.Controls;
namespace Lorrania.TimeClock.Controls
{
    /// <summary>
    /// Interaction logic for MultipleChoiceControl
    /// </summary>
    public partial class MultipleChoiceControl : UserControl
    {
        public delegate void ChangesMadeDelegate();
        public event ChangesMadeDelegate ChangesMadeEvent;
        public MultipleChoiceControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Reads the rows in display order and drops null or empty texts, so rows "A", "", "B" give
        /// ["A", "B"]. Each child is cast to ChoiceControl, so the panel must hold nothing else.
        /// </summary>
        public System.Collections.Generic.List<string> GetMultiplyChoices()
        {
            System.Collections.Generic.List<string> textlist = new System.Collections.Generic.List<string>();
            string text;
            foreach (ChoiceControl c in stackpanelChoices.Children)
            {
                text = c.GetText();
                if (text != null && text.Length > 0)
                {
                    textlist.Add(text);
                }
            }
            return textlist;
        }

        private void btnAdd_Click(object sender, RoutedEventArgs e)
        {
            AddChoice("");
        }
        public void ClearChoices()
        {
            // Clearing raises no ChangesMadeEvent.
            stackpanelChoices.Children.Clear();
        }
        public void AddChoice(string txt)
        {
            // Caps the list at ten rows. An eleventh request is dropped without raising the event.
            if (stackpanelChoices.Children.Count < 10)
            {
                ChoiceControl control = new ChoiceControl();
                control.textbox.Text = txt;
                stackpanelChoices.Children.Add(control);
                control.Focus();
                // Subscribing each row is what routes its later edits to ChangesMadeEvent.
                control.ChoiceControlChangedEvent += new ChoiceControl.ChoiceControlChangedDelegate(control_ChoiceControlChangedEvent);
                if (ChangesMadeEvent != null)
                {
                    ChangesMadeEvent();
                }
            }
            
        }

        void control_ChoiceControlChangedEvent()
        {
            if (ChangesMadeEvent != null)
            {
                ChangesMadeEvent();
            }
        }
    }
}
