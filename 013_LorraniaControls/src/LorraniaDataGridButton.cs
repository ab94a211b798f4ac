/*
 * A grid button that carries an arbitrary ObjectData value, such as a row's data item bound in a
 * cell template. When a mouse button goes down on it, the button raises OnDataGridButton_Clicked
 * with itself as sender and that value wrapped in DataGridButtonClickEventArgs. Handlers read the
 * value from ArgsData.
 */
using System;
using System.Windows;
using System.Windows.Input;

namespace Lorrania.Controls
{
    /// <summary>
    /// Represents a button control in the DataGrid.
    /// </summary>
    public class LorraniaDataGridButton : LorraniaButton
    {
        /// <summary>
        /// Represents the method that handles the OnDataGridButton_Clicked event.
        /// </summary>
        /// <param name="sender">Object that initiated the clicked event</param>
        /// <param name="e">Event arguments</param>
        public delegate void OnDataGridButtonClicked(object sender, DataGridButtonClickEventArgs e);

        /// <summary>
        /// A dependency property, so ObjectData can be bound per row inside a cell template.
        /// </summary>
        public static DependencyProperty objectDataProperty = DependencyProperty.Register("ObjectData", typeof(object), typeof(LorraniaDataGridButton));

        /// <summary>
        /// Represents the DataGridButton.ObjectData
        /// </summary>
        public object ObjectData
        {
            get { return GetValue(objectDataProperty); }
            set { SetValue(objectDataProperty, value); }
        }

         /// <summary>
         /// Occurs when the button is pressed.
         /// </summary>
         public event OnDataGridButtonClicked OnDataGridButton_Clicked;

        /// <summary>
        /// Called when the button is clicked.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseDown(MouseButtonEventArgs e)
        {
            // The event fires as soon as any mouse button goes down, without waiting for release;
            // the base OnMouseDown is not called.
            if (OnDataGridButton_Clicked != null)
            {
                // ObjectData is read at press time, so handlers see the currently bound value.
                OnDataGridButton_Clicked(this, new DataGridButtonClickEventArgs(this.ObjectData));
            }
        }

        /// <summary>
        /// Represents the arguments associated with the button click event
        /// </summary>
        public class DataGridButtonClickEventArgs : EventArgs
        {
            /// <summary>
            /// Gets/Sets the DataGridButtonClickEventArgs.ArgsData
            /// </summary>
            public object ArgsData { get; set; }

            /// <summary>
            /// Argument initializer 
            /// </summary>
            /// <param name="od">Argument to pass</param>
            public DataGridButtonClickEventArgs(object od)
            {
                ArgsData = od;
            }
        }
    }
}
