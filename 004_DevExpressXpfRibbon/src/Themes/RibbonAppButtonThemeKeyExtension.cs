/*
 * Defines the theme key names for the application button and a set of markup extension classes,
 * each of which binds ThemeKeyExtensionBase to one key enum. None of these classes adds members,
 * so every lookup behavior comes from the generic base, and the key type argument alone tells them
 * apart.
 */
namespace DevExpress.Xpf.Ribbon.Themes {
    using DevExpress.Xpf.Utils.Themes;

    /// <summary>
    /// Each member names one themed resource of the application button: templates and border
    /// templates split by the 2007 or 2010 look and by whether the button sits in a popup, two text
    /// styles, and popup offsets.
    /// </summary>
    public enum ApplicationButtonThemeKeys {
        Template,
        Style2010,
        Style2007,
        Style2010InPopup,
        Style2007InPopup,
        NormalTextStyle,
        SelectedTextStyle,
        BorderTemplate2010,
        BorderTemplate2007,
        BorderTemplate2010InPopup,
        BorderTemplate2007InPopup,
        /// <summary>
        /// Offset keys come in horizontal and vertical pairs, one general pair and one for the 2010
        /// look; the enum only names the resources, and the offset amounts are not set here.
        /// </summary>
        PopupHorizontalOffset,
        PopupVerticalOffset,
        Popup2010HorizontalOffset,
        Popup2010VerticalOffset
    }

    /// <summary>
    /// The body is empty, and the class differs from its siblings only by the key enum it passes to
    /// the base.
    /// </summary>
    public class ApplicationButtonThemeKeyExtension : ThemeKeyExtensionBase<ApplicationButtonThemeKeys> {}

    public class BackstageButtonItemThemeKeyExtension : ThemeKeyExtensionBase<BackstageButtonItemThemeKeys> {}

    public class BackstageSeparatorItemThemeKeyExtension : ThemeKeyExtensionBase<BackstageSeparatorItemThemeKeys> {}

    public class BackstageTabItemThemeKeyExtension : ThemeKeyExtensionBase<BackstageTabItemThemeKeys> { }

    public class BackstageThemeKeyExtension : ThemeKeyExtensionBase<BackstageThemeKeys> { }

    public class BarButtonGroupThemeKeyExtension : ThemeKeyExtensionBase<BarButtonGroupThemeKeys> { }

    public class GalleryDropDownControlThemeKeyExtension : ThemeKeyExtensionBase<GalleryDropDownControlThemeKeys> { }

    public class InRibbonGalleryThemeKeyExtension : ThemeKeyExtensionBase<InRibbonGalleryThemeKeys> { }

    public class QuickAccessToolbarThemeKeyExtension : ThemeKeyExtensionBase<QuickAccessToolbarThemeKeys> { }

    public class RibbonHeaderThemeKeyExtension : ThemeKeyExtensionBase<RibbonHeaderThemeKeys> { }

    public class RibbonPageCategoryThemeKeyExtension : ThemeKeyExtensionBase<RibbonPageCategoryThemeKeys> { }

    public class RibbonPageGroupThemeKeyExtension : ThemeKeyExtensionBase<RibbonPageGroupThemeKeys> { }

    public class RibbonPageHeaderLinksControlThemeKeyExtension : ThemeKeyExtensionBase<RibbonPageHeaderLinksControlThemeKeys> { }

    public class RibbonPageThemeKeyExtension : ThemeKeyExtensionBase<RibbonPageThemeKeys> { }

    public class RibbonStatusBarThemeKeyExtension : ThemeKeyExtensionBase<RibbonStatusBarThemeKeys> { }

    public class RibbonThemeKeyExtension : ThemeKeyExtensionBase<RibbonThemeKeys> { }

    public class KeyTipControlThemeKeyExtension : ThemeKeyExtensionBase<KeyTipControlThemeKeys> { }
}
