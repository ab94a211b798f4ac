namespace Atom.Report
{
    /// <summary>
    /// An object of this type indicates the type of the field being passed in GetFriendlyName() call
    /// </summary>
    public enum FieldTypeNames
    {
        /// <summary>
        /// Tells GetFriendlyName which name list a name comes from.
        /// </summary>
        FieldName, ImageName, TableName, SubreportName, None, Field = FieldName, Table = TableName, Subreport = SubreportName
    }
}
