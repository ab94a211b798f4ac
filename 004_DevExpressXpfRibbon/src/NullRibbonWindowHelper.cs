/*
 * Implements RibbonWindowHelper with no behavior: each override here does nothing or returns null,
 * false or an empty string, and the constructor passes null to the base.
 */
namespace DevExpress.Xpf.Ribbon {
    using System.Windows;
    using System.Windows.Input;

    internal class NullRibbonWindowHelper : RibbonWindowHelper {
        public NullRibbonWindowHelper() : base(null) { }
        public override void DragOrMaximizeWindow(MouseButtonEventArgs e) { }
        public override void DragOrMaximizeWindow(object sender, MouseButtonEventArgs e) { }
        /// <summary>
        /// All three element getters return null, so any caller must handle a missing container or
        /// content.
        /// </summary>
        public override FrameworkElement GetControlBoxContainer() { return null; }
        public override UIElement GetRibbonWindowContent() { return null; }
        public override FrameworkElement GetTitleContainer() { return null; }
        public override bool HasRibbonWindowAsParent { get { return false; } }
        public override void InitializeRibbonWindow() { }
        protected override void OnActivateWindowStatusChanged() { }
        public override void SubscribeRibbonWindowEvents() { }
        public override void UnsubscribeRibbonWindowEvents() { }
        public override void UpdateRibbonVisibility() { }
        public override void ShowSystemMenu(MouseButtonEventArgs e) { }
        /// <summary>
        /// Returns an empty string rather than null, so a caller can use the title without a null
        /// check.
        /// </summary>
        public override string GetTitle() { return string.Empty; }
        public override void Close() { }
        public override void ShowSystemMenu(UIElement relativeObject, Point relativeOffset) { }
    }
}
