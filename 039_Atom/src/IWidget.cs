using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Linq;
using System.Timers;

namespace Atom
{
    /// <summary>
    /// An approach to nested ad-hoc user interactions.
    /// </summary>
    public abstract class IWidget
    {
        /// <summary>
        /// Returns true if this widget is currently attached to an element on the
        /// UI and is awaiting and intercepting user interaction. Note that the 
        /// not all widgets must intercept user interaction. Widgets that instead 
        /// respond to change events and update the UI to reflect the change are 
        /// unlikely to ever attach themselves to the UI.
        /// </summary>
        public bool IsAttached { get { return this.Element != null; } }
        /// <summary>
        /// Attaches this widget to the given UI element and optionally installs
        /// a transform that converts between element and model coordinates.
        /// </summary>
        public void Attach(FrameworkElement element, MatrixTransform transform)
        {
            Debug.Assert(!IsAttached);
            Transform = transform;
            _InverseOf = null;
            if (Transform != null) Transform.Changed += TransformChangedHandler;
            OnAttach(Element = element);
        }
        /// <summary>
        /// Attaches this widget to the given UI element with no transform.
        /// </summary>
        public void Attach(FrameworkElement element)
        {
            this.Attach(element,null);
        }
        private void TransformChangedHandler(object sender, EventArgs e)
        {
            _InverseOf = null;
            this.OnTransformChange();
        }
        public void AttachActionWidget(IWidget widget)
        {
            Debug.Assert(this.IsAttached, "Action widget can only be attached by attached mode-widgets");
            widget.Attach(this.Element, this.Transform);
        }
        /// <summary>
        /// Detaches this widget from its attached element. Note that this
        /// does not release the focus.
        /// </summary>
        public void Detach()
        {
            Debug.Assert(IsAttached);
            OnDetach(Element);
            Element = null;
            if (this.Transform != null) this.Transform.Changed -= TransformChangedHandler;
        }
        /// <summary>
        /// Subclasses may override to perform additional tasks on attach.
        /// </summary>
        protected virtual void OnAttach(FrameworkElement element)
        {
        }
        /// <summary>
        /// Subclasses may override to perform additional tasks on detach. Note
        /// that this does not detach action widgets created by this widget.
        /// </summary>
        protected virtual void OnDetach(FrameworkElement element)
        {
        }
        /// <summary>
        /// Subclasses may override to react to changes in the element to model transform.
        /// </summary>
        protected virtual void OnTransformChange()
        {
        }
        /// <summary>
        /// The element to which this widget is currently attached. Unless
        /// a transform is being used, the element coordinate system is also
        /// the UI coordinate system.
        /// </summary>
        protected FrameworkElement Element { get; private set; }

        /// <param name="ptScreen">Point on screen</param>
        /// <returns>Point in model coordinates</returns>
        public Point ToModel(Point ptScreen) { return Inverse.Transform(ptScreen); }
        /// <param name="ptModel">Point in model coordinates</param>
        /// <returns>Screen coordinates</returns>
        public Point ToScreen(Point ptModel) { if (Transform == null) return ptModel; return Transform.Transform(ptModel); }

        public double ToModel(double length)
        {
            Point origin = this.ToModel(new Point(0.0,0.0));
            Point full = this.ToModel(new Point(length, 0.0));
            return (full-origin).Length;
        }
        /// <param name="length">Length in model coordinates</param>
        /// <returns>Screen coordinates</returns>
        public double ToScreen(double length)
        {
            Point origin = this.ToScreen(new Point(0.0, 0.0));
            Point full = this.ToScreen(new Point(length, 0.0));
            return (full - origin).Length;
        }

        private Matrix _Inverse;
        private MatrixTransform _InverseOf;
        /// <summary>
        /// Returns inverse of transform; removes a bit of redundancy
        /// </summary>
        private Matrix Inverse
        {
            get
            {
                if (this.Transform == null) return Matrix.Identity;
                if (_InverseOf != Transform)
                {
                    _Inverse = Transform.Matrix;
                    _Inverse.Invert();
                    _InverseOf = Transform;
                }
                return _Inverse;
            }
        }
        protected MatrixTransform Transform { get; private set; }
    }
}
