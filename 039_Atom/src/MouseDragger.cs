/*
 * Base for drag interactions that start as soon as the widget is attached. OnAttach reports
 * DragBegin at the current mouse position and captures the mouse, each move reports DragOn, and
 * OnDetach reports one DragEnd or DragCancel. Positions can be held inside ClipRect. Incremental
 * carries the movement since the last reported point, and the subclass reads it inside DragAction.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Timers;

namespace Atom
{
    /// <summary>
    /// A UIWidgetMouseDragger provides assistance for widgets that employ mouse drags
    /// to perform their tasks.
    /// </summary>
    public abstract class MouseDragger : UIWidgetBase
    {
        protected MouseDragger()
        {
        }
        protected enum DragState { DragOn, DragBegin, DragEnd, DragCancel, DragStart = DragBegin, Dragging = DragOn }
        MouseButton MouseButtonInAction;
        /// <summary>
        /// StartPoint is fixed at attach. PreviousPoint is the last point passed to DragAction.
        /// </summary>
        public Point StartPoint, PreviousPoint;
        public Vector Incremental;
        /// <summary>
        /// An X of NaN turns clipping off. Any real rect limits reported positions to that rect.
        /// </summary>
        public Rect ClipRect = new Rect(Double.NaN, 0, 0, 0);
        protected abstract void DragAction(DragState state, Point ptAt);

        Point GetPosition(FrameworkElement elem)
        {
            Point ret = Mouse.GetPosition(elem);
            // double.Equals treats NaN as equal to NaN, unlike ==, which is why this test can
            // detect the off marker.
            if (!ClipRect.X.Equals(Double.NaN))
            {
                double x = ret.X, y = ret.Y;
                Util.Clamp(ref x, ClipRect.Left, ClipRect.Right);
                Util.Clamp(ref y, ClipRect.Top, ClipRect.Bottom);
                ret.X = x; ret.Y = y;
            }
            return ret;
        }
        protected override void OnAttach(FrameworkElement element)
        {
            base.OnAttach(element);

            // DragBegin is sent before capture is tried. If capture fails, the subclass still sees
            // DragBegin, followed by DragCancel from Detach.
            this.DragAction(DragState.DragBegin, StartPoint = (PreviousPoint = GetPosition(element)));
            if (!Element.CaptureMouse())
            {
                Detach();
            } else {
                // Later checks win: Left over Right over Middle.
                if (Mouse.MiddleButton == MouseButtonState.Pressed) this.MouseButtonInAction = System.Windows.Input.MouseButton.Middle;
                if (Mouse.RightButton == MouseButtonState.Pressed) this.MouseButtonInAction = System.Windows.Input.MouseButton.Right;
                if (Mouse.LeftButton == MouseButtonState.Pressed) this.MouseButtonInAction = System.Windows.Input.MouseButton.Left;
            }

        }

        protected sealed override void OnMouseDown(object sender, MouseButtonEventArgs e)
        {
            base.OnMouseDown(sender, e);
            // Any button press during the drag cancels it.
            this.DragCancelled = true;
            this.Detach();
        }
        protected sealed override void OnMouseMove(object sender, MouseEventArgs e)
        {
            base.OnMouseMove(sender, e);
            Point pt = GetPosition(Element);
            // Incremental is set before DragAction and PreviousPoint after it, so inside
            // DragAction PreviousPoint is still the old point. For example, moving from (10,10) to
            // (13,8) gives an Incremental of (3,-2).
            this.Incremental = pt - PreviousPoint;
            this.DragAction(DragState.DragOn, pt);
            this.PreviousPoint = pt;
        }
        protected sealed override void OnMouseUp(object sender, MouseButtonEventArgs e)
        {
            base.OnMouseUp(sender, e);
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
            if (e.Key == Key.Escape)
            {
                this.DragCancelled = true;
                this.Detach();
            }
        }
        /// <summary>
        /// Only a release of the starting button sets this false. Every other path leaves it true.
        /// </summary>
        bool DragCancelled = true;
        protected override void OnDetach(FrameworkElement element)
        {
            base.OnDetach(element);
            // base.OnDetach has already unhooked LostMouseCapture, so this release does not call
            // Detach again.
            element.ReleaseMouseCapture();
            Point pt = GetPosition(element);
            this.Incremental = pt - PreviousPoint;
            // There is no in-progress flag here, so every detach ends with exactly one DragEnd or
            // DragCancel.
            this.DragAction(DragCancelled ? DragState.DragCancel : DragState.DragEnd, pt);
            this.PreviousPoint = pt;
        }
    }
}
