/*
 * A text block that switches to an edit box while IsInEditMode is true, with the control as its
 * own DataContext so its markup binds to Text and IsInEditMode. Turning edit mode on through the
 * IsInEditMode property saves the current Text; Return or losing focus leaves edit mode keeping
 * the typed text, while Escape leaves it and restores the saved text. Every change of IsInEditMode
 * raises EditStateChanged.
 */
using System;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;



namespace Atom
{
    /// <summary>
    /// Interaction logic for EditableTextBlock.xaml
    /// </summary>
    public partial class EditableTextBlockCtl
    {


        /// <summary>
        /// Text captured when edit mode starts, and put back by Escape.
        /// </summary>
        private string mOldTextStr;

        #region DEPENDENCY PROPERTIES

        public static readonly DependencyProperty TextProperty =
            DependencyProperty.Register("Text", typeof(string), typeof(EditableTextBlockCtl), new PropertyMetadata(""));


        public static readonly DependencyProperty IsEditableProperty =
            DependencyProperty.Register("IsEditable", typeof(bool), typeof(EditableTextBlockCtl), new PropertyMetadata(true));


        /// <summary>
        /// Two-way by default so a bound source follows edit mode; the change callback raises
        /// EditStateChanged.
        /// </summary>
        public static readonly DependencyProperty IsInEditModeProperty =
            DependencyProperty.Register("IsInEditMode", typeof(bool), typeof(EditableTextBlockCtl),
            new FrameworkPropertyMetadata(false, System.Windows.FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, EditStateChangedHandler));


        #endregion

        #region EVENTS

        public event EventHandler EditStateChanged;

        #endregion

        #region PROPERTIES

        public string Text
        {
            get { return (String)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }


        public bool IsEditable
        {
            get { return (bool)GetValue(IsEditableProperty); }
            set { SetValue(IsEditableProperty, value); }
        }

        public bool IsInEditMode
        {
            // When IsEditable is false, reads give false and writes are ignored; Text is saved
            // only when edit mode is turned on through this setter, not when the dependency
            // property is set directly.
            get { if (IsEditable) return (bool)GetValue(IsInEditModeProperty); return false; }
            set { if (IsEditable) { if (value) mOldTextStr = Text; SetValue(IsInEditModeProperty, value); } }
        }

        #endregion

        #region METHODS

        /// <summary>
        /// Constructor
        /// </summary>
        public EditableTextBlockCtl()
        {
            InitializeComponent();

            this.DataContext = this;
        }



        /// <summary>
        /// Set the focus on textbox
        /// </summary>
        private void TextBox_Loaded(object sender, RoutedEventArgs e)
        {
            TextBox tb = sender as TextBox;
            tb.Focus();
            // Selecting all lets typing replace the whole text.
            tb.SelectAll();
        }



        /// <summary>
        /// Save the changes when we left the texbox
        /// </summary>
        private void TextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            IsInEditMode = false;
        }



        private void TextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                IsInEditMode = false;
                e.Handled = true;
            }
            else if (e.Key == Key.Escape)
            {
                IsInEditMode = false;
                // Edit mode is left first, then the saved text is put back.
                Text = mOldTextStr;
                e.Handled = true;
            }
        }


        /// <summary>
        /// Static change callback that forwards to the instance event with the control as sender.
        /// </summary>
        private static void EditStateChangedHandler(DependencyObject d, DependencyPropertyChangedEventArgs args)
        {
            EditableTextBlockCtl ucl = d as EditableTextBlockCtl;
            if (ucl != null)
            {
                if (ucl.EditStateChanged != null)
                    ucl.EditStateChanged(ucl, new EventArgs());
            }
        }

        #endregion
    }
}
