using System.Globalization;
using System.Windows;
using System.Windows.Markup;
using Lorrania.Client.Util;

namespace Lorrania.Client.UIManager
{
    /// <summary>
    /// Called first by each program's App start-up: Initialize for what all programs' screens
    /// share, then the variant of the program, which marks the user context the screens read
    /// (before and after logon) with its project code.
    /// </summary>
    public static class LorraniaUI
    {
        /// <summary>
        /// Makes WPF show numbers and dates in the format of the user's culture, as the currency
        /// format the programs build from CultureInfo.CurrentCulture does.
        /// </summary>
        public static void Initialize()
        {
            FrameworkElement.LanguageProperty.OverrideMetadata(typeof(FrameworkElement),
                new FrameworkPropertyMetadata(XmlLanguage.GetLanguage(CultureInfo.CurrentCulture.IetfLanguageTag)));
        }

        public static void InitializeTrak()
        {
            UIManager.CurrentUserContext.Project = ProjectType.Tracking;
        }

        public static void InitializeQuoteIt()
        {
            UIManager.CurrentUserContext.Project = ProjectType.Quoting;
        }

        public static void InitializePreventiveMaintenance()
        {
            UIManager.CurrentUserContext.Project = ProjectType.PreventiveMaintenance;
        }
    }

    /// <summary>
    /// The project code Trak passes to Util.SetTrailConnectionSetup when its connection set-up is
    /// missing.
    /// </summary>
    public static class State_ConnectionSetup
    {
        public const int IncompleteGeneration = ProjectType.Tracking;
    }
}
