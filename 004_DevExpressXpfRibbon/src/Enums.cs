namespace DevExpress.Xpf.Ribbon {
    using System.Windows;

    public enum RibbonControlStringId {
        RibbonPopupMenuItemText_ShowQuickAccessToolbarBelowTheRibbon,
        RibbonPopupMenuItemText_ShowQuickAccessToolbarAboveTheRibbon,
        RibbonPopupMenuItemText_MinimizeRibbon,
        RibbonPopupMenuItemText_RemoveFromToolbar,
        RibbonPopupMenuItemText_AddToToolbar,
    }

    public enum RibbonHeaderVisibility { Visible, Collapsed }

    public enum RibbonKeyTipLevelType {
        Headers,
        Page,
        Popup,
    }

    /// <summary>
    /// Describes visbility of the RibbonControl's minimization button.
    /// </summary>
    public enum RibbonMinimizationButtonVisibility {
        /// <summary>
        /// The visibility depends on the HostInFormOrFrame property.
        /// </summary>
        Auto,
        /// <summary>
        /// The button is hidden.
        /// </summary>
        Collapsed,
        /// <summary>
        /// The button is always visible.
        /// </summary>
        Visible
    }
    
    public enum RibbonNavigationLevelType {
        Headers,
        Toolbar,
        Page,
        PageCaptions,
        PageGroup,
        PageGroupCaption,
        ToolbarInPopup,
        Menu,
        Popup,
        PageInPopup,
        PageCaptionsInPopup,
        Gallery,
        GalleryMenu,
        BackstageView
    }

    /// <summary>
    /// Lists the possible positions of a page category's caption
    /// </summary>
    public enum RibbonPageCategoryCaptionAlignment {
        /// <summary>
        /// Specifies the left alignment (the same as 'Left').
        /// </summary>
        Default,
        /// <summary>
        /// Specifies the left alignment.
        /// </summary>
        Left = 0,
        /// <summary>
        /// Specifies the right alignment.
        /// </summary>
        Right
    }

    public enum RibbonQuckAccessToolbarPlacement {
        Title, Header, Footer, Popup
    }

    /// <summary>
    /// Specifies the possible displaying modes for the <see cref="RibbonControl.QuickAccessToolbar">QuickAccessToolbar</see>.
    /// </summary>
    public enum RibbonQuickAccessToolbarShowMode {
        Default,
        /// <summary>
        /// The <see cref="RibbonControl.QuickAccessToolbar"> QuickAccessToolbar</see> is displayed above the Ribbon header region (default mode).
        /// </summary>
        ShowAbove = 0,
        /// <summary>
        /// The <see cref="RibbonControl.QuickAccessToolbar"> QuickAccessToolbar</see> is displayed at the bottom of the Ribbon header region.
        /// </summary>
        ShowBelow,
        /// <summary>
        /// The <see cref="RibbonControl.QuickAccessToolbar"> QuickAccessToolbar</see> is hidden.
        /// </summary>
        Hide
    }

    /// <summary>
    /// Specifies the possible appearance styles for RibbonControl.
    /// </summary>
    public enum RibbonStyle {
        /// <summary>
        ///  A Ribbon view with a standard RibbonControl appearance in Office 2007 style.
        /// </summary>
        Office2007,
        /// <summary>
        ///  A Ribbon view with a standard RibbonControl appearance in Office 2010 style.
        /// </summary>
        Office2010
    }

    public enum RibbonTitleBarVisibility {
        /// <summary>
        /// The visibility depends on the HostInFormOrFrame property.
        /// </summary>
        Auto,
        /// <summary>
        /// The title bar is hidden.
        /// </summary>
        Collapsed,
        /// <summary>
        /// The title bar is always visible.
        /// </summary>
        Visible
    }
}
