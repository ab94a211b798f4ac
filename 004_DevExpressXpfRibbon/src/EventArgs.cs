/*
 * Declares the delegate signatures and argument classes for ribbon events: caption button clicks,
 * popup menu showing and closing, gallery drop-downs, page and page group insertion and removal,
 * property changes and toolbar customization menus. Each argument class takes all its data in the
 * constructor and exposes it through properties with private setters, so handlers only read it.
 * The showing/closed and inserted/removed pairs add nothing to a shared base class, so one handler
 * method that takes the base type can serve both delegates of a pair.
 */
namespace DevExpress.Xpf.Ribbon {
    using System;
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Each delegate pairs the usual sender argument with its own argument class, so handlers get
    /// typed properties without casting.
    /// </summary>
    public delegate void DropDownGalleryEventHandler(object sender, DropDownGalleryEventArgs e);
    public delegate void RibbonCaptionButtonClickEventHandler(object sender, RibbonCaptionButtonClickEventArgs e);
    public delegate void RibbonPageGroupInsertedEventHandler(object sender, RibbonPageGroupInsertedEventArgs e);
    public delegate void RibbonPageGroupRemovedEventHandler(object sender, RibbonPageGroupRemovedEventArgs e);
    public delegate void RibbonPageInsertedEventHandler(object sender, RibbonPageInsertedEventArgs e);
    public delegate void RibbonPageRemovedEventHandler(object sender, RibbonPageRemovedEventArgs e);
    public delegate void RibbonPopupMenuClosedEventHandler(object sender, RibbonPopupMenuClosedEventArgs e);
    public delegate void RibbonPopupMenuShowingEventHandler(object sender, RibbonPopupMenuShowingEventArgs e);
    public delegate void RibbonPropertyChangedEventHandler(object sender, RibbonPropertyChangedEventArgs e);
    public delegate void ToolbarCustomizationMenuClosedEventHandler(object sender, ToolbarCustomizationMenuClosedEventArgs e);
    public delegate void ToolbarCustomizationMenuShowingEventHandler(object sender, ToolbarCustomizationMenuShowingEventArgs e);

    /// <summary>
    /// Holds the name of the caption element that raised the event; the string is stored exactly as
    /// given, null included.
    /// </summary>
    public class RibbonCaptionButtonEventArgsBase : EventArgs {
        public RibbonCaptionButtonEventArgsBase(string elementName) {
            ElementName = elementName;
        }
        public string ElementName { get; private set; }
    }

    public class RibbonCaptionButtonClickEventArgs : RibbonCaptionButtonEventArgsBase {
        public RibbonCaptionButtonClickEventArgs(string elementName, bool canMaximize)
            : base(elementName) {
            CanMaximize = canMaximize;
        }
        /// <summary>
        /// Set from the constructor's canMaximize flag and not changed afterwards.
        /// </summary>
        public bool CanMaximize { get; private set; }
    }

    /// <summary>
    /// Popup menu events carry the menu and the largest size it may take; Size is a struct, so the
    /// stored value is a copy.
    /// </summary>
    public class RibbonPopupMenuEventArgsBase : EventArgs {
        public RibbonPopupMenuEventArgsBase(IRibbonPopupMenu popupMenu, Size maxSize) { 
            PopupMenu = popupMenu;
            MaximumSize = maxSize;
        }
        public IRibbonPopupMenu PopupMenu { get; private set; }
        public Size MaximumSize { get; private set; }
    }
    public class RibbonPopupMenuShowingEventArgs : RibbonPopupMenuEventArgsBase {
        public RibbonPopupMenuShowingEventArgs(IRibbonPopupMenu popupMenu, Size maxSize) : base(popupMenu, maxSize) { }
    }
    public class RibbonPopupMenuClosedEventArgs : RibbonPopupMenuEventArgsBase {
        public RibbonPopupMenuClosedEventArgs(IRibbonPopupMenu popupMenu, Size maxSize) : base(popupMenu, maxSize) { }
    }

    /// <summary>
    /// Passes the drop-down window to the base as its popup menu, so PopupMenu and
    /// DropDownGalleryDropDownWindow refer to the same object.
    /// </summary>
    public class DropDownGalleryEventArgs : RibbonPopupMenuEventArgsBase {
        public DropDownGalleryEventArgs(GalleryDropDownControl dropDownWindow, object item, Size maxSize)
            : base(dropDownWindow, maxSize) {
            Item = item;
        }
        /// <summary>
        /// Casts PopupMenu back with as; for the window given to the constructor this returns that
        /// same object, or null if null was passed.
        /// </summary>
        public GalleryDropDownControl DropDownGalleryDropDownWindow {
            get { return PopupMenu as GalleryDropDownControl; }
        }
        /// <summary>
        /// The gallery item linked with the event, typed as object, so handlers must cast it
        /// themselves.
        /// </summary>
        public object Item { get; private set; }  
    }

   /// <summary>
   /// Carries a page group and an integer index, shared by the insertion and removal events.
   /// </summary>
   public class RibbonPageGroupCollectionEventArgsBase : EventArgs {
        public RibbonPageGroupCollectionEventArgsBase(RibbonPageGroup pageGroup, int index) {
            PageGroup = pageGroup;
            Index = index;
        }
        public RibbonPageGroup PageGroup { get; private set; }
        public int Index { get; private set; }
    }
    public class RibbonPageGroupInsertedEventArgs : RibbonPageGroupCollectionEventArgsBase {
        public RibbonPageGroupInsertedEventArgs(RibbonPageGroup pageGroup, int index) : base(pageGroup, index) { }
    }
    public class RibbonPageGroupRemovedEventArgs : RibbonPageGroupCollectionEventArgsBase {
        public RibbonPageGroupRemovedEventArgs(RibbonPageGroup pageGroup, int index) : base(pageGroup, index) { }
    }

    /// <summary>
    /// Same shape as the page group arguments, but for whole pages and their index.
    /// </summary>
    public class RibbonPageCollectionEventArgsBase : EventArgs {
        public RibbonPageCollectionEventArgsBase(RibbonPage page, int index) {
            Page = page;
            Index = index;
        }
        public RibbonPage Page { get; private set; }
        public int Index { get; private set; }
    }
    public class RibbonPageInsertedEventArgs : RibbonPageCollectionEventArgsBase {
        public RibbonPageInsertedEventArgs(RibbonPage page, int index) : base(page, index) { }
    }
    public class RibbonPageRemovedEventArgs : RibbonPageCollectionEventArgsBase {
        public RibbonPageRemovedEventArgs(RibbonPage page, int index) : base(page, index) { }
    }

    /// <summary>
    /// Wraps the dependency property change data together with the object whose property changed;
    /// Args keeps its own copy of that struct.
    /// </summary>
    public class RibbonPropertyChangedEventArgs : EventArgs {
        public RibbonPropertyChangedEventArgs(DependencyPropertyChangedEventArgs args, DependencyObject source) {
            Args = args;
            Source = source;
        }
        public DependencyPropertyChangedEventArgs Args { get; private set; }
        public DependencyObject Source { get; private set; }
    }

    /// <summary>
    /// Stores the menu under the RibbonCustomizationMenu property, even though the constructor
    /// parameter is named toolbarCustomizationMenu.
    /// </summary>
    public class ToolbarCustomizationMenuEventArgs : EventArgs {
        public ToolbarCustomizationMenuEventArgs(RibbonCustomizationMenu toolbarCustomizationMenu) {
            RibbonCustomizationMenu = toolbarCustomizationMenu;
        }
        public RibbonCustomizationMenu RibbonCustomizationMenu { get; private set; }
    }
    public class ToolbarCustomizationMenuShowingEventArgs : ToolbarCustomizationMenuEventArgs {
        public ToolbarCustomizationMenuShowingEventArgs(RibbonCustomizationMenu toolbarCustomizationMenu) : base(toolbarCustomizationMenu) { }
    }
    public class ToolbarCustomizationMenuClosedEventArgs : ToolbarCustomizationMenuEventArgs {
        public ToolbarCustomizationMenuClosedEventArgs(RibbonCustomizationMenu toolbarCustomizationMenu)
            : base(toolbarCustomizationMenu) { }
    }
}
