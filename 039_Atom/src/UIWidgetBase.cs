/*
 * Routes mouse and key events of the attached element to virtual handlers, unhooks them on detach,
 * and can debounce the start of a drag. With DebounceMouse set, attach records the mouse position
 * and starts a one-shot 250 ms timer. OnBeginDrag is then called with that start point when the
 * timer fires or when the left button moves more than 3 units, whichever comes first. It is not
 * called if the button is released, capture is lost or the widget detaches first.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Diagnostics;
using System.Timers;

namespace Atom
{
    /// <summary>
    /// A UIWidgetBase supplies boilerplate code for its subclasses.
    /// </summary>
    public abstract class UIWidgetBase : IWidget
    {
        /// <summary>
        /// When set, Escape detaches the widget and marks the key event handled.
        /// </summary>
        protected bool DetachOnEscape;
        protected bool DebounceMouse;
        Point DebounceStartPoint;

        protected Point MousePoint { get { return Mouse.GetPosition(Element); } }

        protected override void OnAttach(FrameworkElement element)
        {
            base.OnAttach(element);
            if (DebounceMouse)
            {
                this.DebounceStartPoint = Mouse.GetPosition(element);
                Timer timer = new Timer(250) { AutoReset = false };
                this.DebounceTimer = timer;
                // Elapsed runs off the UI thread, so the work is posted to the element's
                // Dispatcher. The identity check drops the callback once DebounceTimer has been
                // cleared or replaced by a mouse-up, lost capture, detach, early movement or a
                // later attach.
                this.DebounceTimer.Elapsed += (a, b) => { element.Dispatcher.BeginInvoke(new Action(() => { if (DebounceTimer == timer) { DebounceTimer = null; OnBeginDrag(DebounceStartPoint); } })); };
                this.DebounceTimer.Enabled = true;
            }
            element.MouseDown += OnMouseDown;
            element.MouseMove += OnMouseMove;
            element.MouseUp += OnMouseUp;
            element.KeyDown += OnKeyDown;
            element.LostMouseCapture += OnLostMouseCapture;
        }
        protected override void OnDetach(FrameworkElement element)
        {
            base.OnDetach(element);
            // Stopping the timer here keeps a pending debounce from starting a drag after detach.
            if (DebounceTimer != null) { DebounceTimer.Stop(); DebounceTimer = null; }
            element.MouseDown -= OnMouseDown;
            element.MouseMove -= OnMouseMove;
            element.MouseUp -= OnMouseUp;
            element.KeyDown -= OnKeyDown;
            element.LostMouseCapture -= OnLostMouseCapture;
        }

        protected virtual void OnMouseDown(object sender, MouseButtonEventArgs e)
        {
        }
        protected virtual void OnBeginDrag(Point StartPoint)
        {
            Debug.WriteLine("Drag begins...");
        }
        protected virtual void OnMouseMove(object sender, MouseEventArgs e)
        {
            if (DebounceMouse)
            {
                if (DebounceTimer!=null && e.LeftButton == MouseButtonState.Pressed)
                {
                    Point pt = e.GetPosition(Element);
                    // Movement of more than 3 units on either axis starts the drag early; for
                    // example, going from (100,100) to (102,104) qualifies on Y. The drag begins
                    // at the original press point, not the current one.
                    if (Math.Abs(pt.X - DebounceStartPoint.X) > 3 || Math.Abs(pt.Y - DebounceStartPoint.Y) > 3)
                    {
                        DebounceTimer.Stop();
                        DebounceTimer = null;
                        OnBeginDrag(DebounceStartPoint);
                    }
                }
            }
        }
        protected virtual void OnMouseUp(object sender, MouseButtonEventArgs e)
        {
            // Clearing the field without stopping the timer is enough, because the pending Elapsed
            // callback then fails its identity check and does nothing.
            if (DebounceMouse && DebounceTimer != null) DebounceTimer = null;
        }
        protected virtual void OnLostMouseCapture(object sender, MouseEventArgs e) {
            if (DebounceMouse && DebounceTimer != null) DebounceTimer = null;
        }
        protected virtual void OnKeyDown(object sender, KeyEventArgs e) {
            if (DetachOnEscape && e.Key == Key.Escape)
            {
                Detach();
                e.Handled = true;
            }
        }
        Timer DebounceTimer=null;
    }
}
