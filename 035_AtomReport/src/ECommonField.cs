namespace Atom.Report
{
/// <summary>
    /// Enumeration that denotes common fields in the document or page
    /// </summary>
    enum ECommonField
    {
        /// <summary>
        /// Page number
        /// </summary>
        PageNo,

        /// <summary>
        /// Printed date
        /// </summary>
        PrintedDate
    }
}
