/*
 * Stack panel that starts a copy drag of its DataContext when the mouse moves with the left button
 * held after a press on it. Any such move starts the drag, because the stored press point is only
 * checked for presence and not for distance. If the DataContext is not a TableEntity, the user
 * gets an informal message, but the drag still starts.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using VisualQueryBuilder.Enums;
using VisualQueryBuilder.Managers;

namespace VisualQueryBuilder.Controls
{
    public class DraggedStackPanel : StackPanel
    {
        static DraggedStackPanel()
        {
            // Tells WPF to look up the default style keyed on this type.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(DraggedStackPanel), new FrameworkPropertyMetadata(typeof(DraggedStackPanel)));
        }

        /// <summary>
        /// Null when no press is pending. It is set in the preview handler so the press is recorded
        /// even if a child handles it.
        /// </summary>
        private Point? dragStartPoint;

        protected override void OnPreviewMouseDown(MouseButtonEventArgs e)
        {
            base.OnPreviewMouseDown(e);
            dragStartPoint = e.GetPosition(this);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            // Clears a stale press so that moving without the button held never starts a drag.
            if (e.LeftButton != MouseButtonState.Pressed)
                dragStartPoint = null;
            if (dragStartPoint.HasValue)
            {
                try
                {
                    // A non-TableEntity throws InvalidCastException and leads to the message. A
                    // null DataContext passes this cast without throwing.
                    var data = (VisualQueryBuilder.Entities.TableEntity)this.DataContext;
                }
                catch (Exception)
                {
                    MessagesManager.Create(MessageType.Informal, "You must drag the table, not the fields");
                }
                // DoDragDrop blocks until the drop ends, and the drop target receives the
                // DataContext object itself.
                DragDrop.DoDragDrop(this, this.DataContext, DragDropEffects.Copy);
                e.Handled = true;
            }
        }
    }
}
