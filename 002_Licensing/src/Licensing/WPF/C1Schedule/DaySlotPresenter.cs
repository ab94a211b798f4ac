/*
 * Displays one calendar cell as a list box item and turns mouse input on it into calls on the
 * owning calendar. When its content is set to a day slot, it copies the slot's emptiness and date
 * into its own read-only dependency properties for the style to use. A left press records the date
 * and calls SelectSlot, entering a cell records its date and calls ExtendSelection, and releasing
 * a button calls OnFinishInteraction. A press, drag and release over cells therefore runs through
 * these three in that order. Empty cells still reach the owner but never set the interaction date.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Licensing.WPF.C1Schedule {
    /// <summary>
    /// Represents a control that displays the contents of an <see cref="DaySlot"/>.
    /// </summary>
    public class DaySlotPresenter : ListBoxItem {
        /// <summary>
        /// Defaults to true, so a presenter with no content, or with content that is not a day
        /// slot, reads as empty.
        /// </summary>
        private static readonly DependencyPropertyKey _emptyPropertyKey =
            DependencyProperty.RegisterReadOnly("Empty", typeof(bool), typeof(DaySlotPresenter),
                new FrameworkPropertyMetadata(true));

        /// <summary>
        /// Identifies the <see cref="Empty"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty EmptyProperty = _emptyPropertyKey.DependencyProperty;

        private static readonly DependencyPropertyKey _datePropertyKey =
            DependencyProperty.RegisterReadOnly("Date", typeof(DateTime?), typeof(DaySlotPresenter),
                new FrameworkPropertyMetadata(null));

        /// <summary>
        /// Identifies the <see cref="Date"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty DateProperty = _datePropertyKey.DependencyProperty;

        static DaySlotPresenter() {
            // Points the default style key at this type, so the theme style written for this class
            // applies instead of the ListBoxItem one.
            DefaultStyleKeyProperty.OverrideMetadata
                (typeof(DaySlotPresenter),
                new FrameworkPropertyMetadata(typeof(DaySlotPresenter)));
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DaySlotPresenter"/> class.
        /// </summary>
        public DaySlotPresenter() {
            // No focus rectangle is drawn around a cell when it gets keyboard focus.
            FocusVisualStyle = null;
        }

        /// <summary>
        /// Gets a value indicating whether the empty state is active.
        /// </summary>
        /// <value><pre>true</pre> if the <see cref="Empty"/> value is <pre>true</pre>; otherwise, <pre>false</pre>.</value>
        public bool Empty {
            get { return (bool)GetValue(EmptyProperty); }
        }

        /// <summary>
        /// Gets the <see cref="DaySlot"/>.
        /// </summary>
        /// <value>A <see cref="DaySlot"/> value.</value>
        public DaySlot DaySlot {
            get { return Content as DaySlot; }
        }

        /// <summary>
        /// Gets the Date.
        /// </summary>
        /// <value>A <see cref="Nullable{T}"/> value of <see cref="DateTime"/>.</value>
        public DateTime? Date {
            get { return (DateTime?)GetValue(DateProperty); }
        }

        /// <summary>
        /// Indicates that the value of the Content property has changed.
        /// </summary>
        /// <param name="oldContent">Old value of the Content property.</param>
        /// <param name="newContent">New value of the Content property.</param>
        protected override void OnContentChanged(object oldContent, object newContent) {
            base.OnContentChanged(oldContent, newContent);
            // The cast yields null for any content other than a day slot.
            var daySlot = newContent as DaySlot;
            // Copied once per content change; a slot's date is fixed at construction, so the slot
            // itself needs no watching.
            SetValue(_emptyPropertyKey, daySlot == null || daySlot.Empty);
            SetValue(_datePropertyKey, daySlot == null ? null as DateTime? : daySlot.Date);
        }

        /// <summary>
        /// Indicates that the value of the <see cref="Control.Template"/> property has changed. 
        /// </summary>
        /// <param name="oldTemplate">Old value of the Template property.</param>
        /// <param name="newTemplate">New value of the Template property.</param>
        protected override void OnTemplateChanged(ControlTemplate oldTemplate, ControlTemplate newTemplate) {
            base.OnTemplateChanged(oldTemplate, newTemplate);
        }

        /// <summary>
        /// Invoked whenever an unhandled Mouse.MouseDown attached event reaches 
        /// an element in its route that is derived from this class. Implement this method 
        /// to add class handling for this event.
        /// </summary>
        /// <param name="e">The MouseButtonEventArgs that contains the event data. 
        /// The event data reports that the left mouse button was pressed.</param>
        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e) {
            if (IsSelectable) {
                // Date.Value is read only after the IsSelectable check, because an empty cell has
                // a null Date and reading Value would throw.
                DaySlot.Owner.DateDuringInteraction = Date.Value;
            }
            // Empty cells are still passed on, so the owner decides what a press on them means;
            // the interaction date is set first.
            DaySlot.Owner.SelectSlot(DaySlot);
            base.OnMouseLeftButtonDown(e);
        }

        /// <summary>
        /// Invoked whenever an unhandled System.Windows.Input.Mouse.MouseEnter attached 
        /// event reaches an element in its route that is derived from this class. 
        /// Implement this method to add class handling for this event.
        /// </summary>
        /// <param name="e">A MouseEventArgs that contains the event data.</param>
        protected override void OnMouseEnter(System.Windows.Input.MouseEventArgs e) {
            if (IsSelectable) {
                DaySlot.Owner.DateDuringInteraction = Date.Value;
            }
            // Runs each time the pointer enters a cell, whether a button is down or not. The event
            // args go along, and for an empty cell the interaction date keeps its last value.
            DaySlot.Owner.ExtendSelection(DaySlot, e);
            base.OnMouseEnter(e);
        }

        /// <summary>
        /// Invoked whenever an unhandled Mouse.MouseUp routed event reaches 
        /// an element in its route that is derived from this class. Implement 
        /// this method to add class handling for this event.
        /// </summary>
        /// <param name="e">The MouseButtonEventArgs that contains the event data. 
        /// The event data reports that the left mouse button was pressed.</param>
        protected override void OnMouseUp(MouseButtonEventArgs e) {
            // Runs on release of any mouse button, not only the left one, and ends the interaction
            // begun by the press.
            DaySlot.Owner.OnFinishInteraction();
            base.OnMouseUp(e);
        }

        private bool IsSelectable {
            // Only cells that hold a date may record an interaction date.
            get { return !Empty; }
        }
    }
}
