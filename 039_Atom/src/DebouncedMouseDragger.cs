/*
 * Base for drag interactions that should not start on a plain click. UIWidgetBase delays
 * OnBeginDrag until 250 ms pass or the mouse moves more than 3 units, and only then is the mouse
 * captured and DragAction called. DragAction then receives DragBegin, DragOn for each move, and
 * one final DragEnd or DragCancel from OnDetach.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Timers;

namespace Atom
{
    /// <summary>
    /// A UIWidgetMouseDragger provides assistance for widgets that employ mouse drags
    /// to perform their tasks. Delays action until threshold event has occurred allowing debounce
    /// for widgets with associated mouse click action.
    /// </summary>
    public abstract class DebouncedMouseDragger : UIWidgetBase
    {
        public DebouncedMouseDragger()
        {
            // This must be set before Attach, because UIWidgetBase.OnAttach reads it to start the
            // debounce timer.
            DebounceMouse = true;
        }
        protected enum DragState { DragOn, DragBegin, DragEnd, DragCancel }
        protected abstract void DragAction(DragState state, Point ptAt);
        /// <summary>
        /// Starts true, so any detach not caused by releasing the matching button reports
        /// DragCancel.
        /// </summary>
        bool DragCancelled = true;
        MouseButton MouseButtonInAction;
        /// <summary>
        /// Stays false until the debounce ends. Mouse events before that are ignored here, and only
        /// the base's debounce handling runs.
        /// </summary>
        bool DragInProgress = false;

        protected override void OnBeginDrag(Point DragStartPoint)
        {
            base.OnBeginDrag(DragStartPoint);
            // If capture fails the widget detaches. DragInProgress is still false at that point,
            // so no DragAction is sent.
            if (!Element.CaptureMouse()) Detach();
            else {
                this.DragAction(DragState.DragBegin, DragStartPoint);
                DragInProgress = true;
                // Later checks win, so with several buttons down Left beats Right, which beats
                // Middle.
                if (Mouse.MiddleButton == MouseButtonState.Pressed) MouseButtonInAction = MouseButton.Middle;
                if (Mouse.RightButton == MouseButtonState.Pressed) MouseButtonInAction = MouseButton.Right;
                if (Mouse.LeftButton == MouseButtonState.Pressed) MouseButtonInAction = MouseButton.Left;
            }
        }

        protected sealed override void OnMouseDown(object sender, MouseButtonEventArgs e)
        {
            base.OnMouseDown(sender, e);
            if (!DragInProgress) return;
            this.DragCancelled = true;
            this.Detach();
        }
        protected sealed override void OnMouseMove(object sender, MouseEventArgs e)
        {
            base.OnMouseMove(sender, e);
            if (!DragInProgress) return;
            Point pt = e.GetPosition(Element);
            this.DragAction(DragState.DragOn, pt);
        }
        protected sealed override void OnMouseUp(object sender, MouseButtonEventArgs e)
        {
            base.OnMouseUp(sender, e);
            if (!DragInProgress) return;
            // Releasing a different button from the one that started the drag ends it as
            // cancelled.
            DragCancelled = e.ChangedButton != MouseButtonInAction;
            this.Detach();
        }
        protected sealed override void OnLostMouseCapture(object sender, MouseEventArgs e)
        {
            base.OnLostMouseCapture(sender, e);
            this.DragCancelled = true;
            this.Detach();
        }
        protected sealed override void OnKeyDown(object sender, KeyEventArgs e)
        {
            base.OnKeyDown(sender, e);
            // Escape detaches even before the drag has begun, and no DragAction is sent in that
            // case.
            if (e.Key == Key.Escape)
            {
                this.DragCancelled = true;
                this.Detach();
            }
        }
        protected override void OnDetach(FrameworkElement element)
        {
            base.OnDetach(element);
            // base.OnDetach has already removed the LostMouseCapture handler, so releasing capture
            // here does not re-enter Detach.
            element.ReleaseMouseCapture();
            if (DragInProgress) this.DragAction(DragCancelled ? DragState.DragCancel : DragState.DragEnd, Mouse.GetPosition(element));
            DragInProgress = false;
        }
    }
}
