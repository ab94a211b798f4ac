using DMSLib;

namespace NorleFen
{
    /// <summary>
    /// Kinds of the misc queue entries the filters ask for on import (DMSFileFilterData.MiscQKinds).
    /// PinMap is DMS's hash kind: ImportDocument stores the "~HashCode~" prop, or the file's hash, as
    /// the document's hash. ErrorLog and Turret follow NorleFen's MiscQKinds for the MEnt handler.
    /// </summary>
    static class MQ
    {
        public const short PinMap = MiscQ.Kinds.ComputeHashstring;
        public const short ErrorLog = 1004;
        public const short Turret = 1005;
    }

    /// <summary>Property ids of the CAM files' DocumentSummaryInformation read by the filters.</summary>
    static class PID
    {
        public const int PDGExportVersion = 100;
    }
}
