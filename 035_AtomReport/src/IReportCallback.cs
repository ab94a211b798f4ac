using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using System.Collections;

namespace Atom.Report
{
    /// <summary>
    /// Host-supplied data source. Setting Datum moves field lookups to the next record.
    /// </summary>
    public interface IReportCallback
    {
        // New report data are being seen now
        object Datum { set; }

        // Report name; must be unique
        string InternalName { get; }

        // Friendly name of the report; indicate which type of object is being dealt with
        string FriendlyName { get; }

        // Names of various external objects being used ...
        IEnumerable<string> FieldNames { get; }

        // of images
        IEnumerable<string> ImageNames { get; }

        // of tables
        IEnumerable<string> TableNames { get; }

        // and subreports
        IEnumerable<string> SubreportNames { get; }

        // Obtain an external subreport based on name
        IReportCallback GetSubreport(string name);
        
        // Retrieve one value per field name given, using the latest (one at a time) data passed in, assuming Datum was used
        object GetFieldValue(string name);

        // Retrieve one image at the target size, if any
        ImageSource GetImage(string name, double width = 0, double height = 0);

        // Given an internal name, return a friendly one; used for frontend display only
        string GetFriendlyName(string fieldName, FieldTypeNames fieldType);

        /// Name of all the columns in a table with a given name
        IEnumerable<string> GetColumnNames(string table);

        /// Number of rows in a given table
        int GetRowCount(string table);

        /// Retrieve value from a given column name, at a given record
        object GetColumnValue(string table, string colname, int row);

        /// A couple of indexers in case the value is dependent on the current state of the object
        int ItemCount { get; }
        int ItemIndex { set; }
    }
}
