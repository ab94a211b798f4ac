using System;
using System.Windows;

namespace NorleFen
{
    /// <summary>Hooks that the MEnt host application sets at its start.</summary>
    public static class MEntCallbacks
    {
        public static GetAppTypeCallback GetAppType;
        public static GetProgressMeterCallback GetProgressMeter;
        public static GetUIObjectCallback GetUIObject;
        /// <summary>Thumbnail of a document (id, small, options).</summary>
        public static Func<int, bool, object, UIElement> GetThumbnailCallback;
        /// <summary>Registers the host's own report callbacks beside NorleFen's.</summary>
        public static Action RegisterReportCallbacks;
    }

    /// <summary>The host's charts and thumbnails, for NorleFen.Hook.</summary>
    public static class EnterpriseUI
    {
        /// <summary>The host's IEnterpriseUI, or null when the host set none.</summary>
        public static IEnterpriseUI Get()
        {
            return MEntCallbacks.GetUIObject == null ? null : MEntCallbacks.GetUIObject();
        }
    }
}
