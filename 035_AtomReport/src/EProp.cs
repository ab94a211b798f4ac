/*
 * Short names for the properties of report items, used as keys such as EProp.ColumnSet in calls
 * like TableRItem.Set.
 */
namespace Atom.Report
{
    /// <summary>
    /// Shortname for all the properties
    /// </summary>
    enum EProp { FontName, FontSize, FontWeight, FontStyle, BackColor, ForeColor,
        Background, Foreground, StrokeThickness, FontFamily, FillColor, StrokeColor, Fill, Stroke, Text, FieldName, ColumnSet, ImageData, StretchMode, TileMode, TextAlignment, TableName, ImageName, SubreportName, ColumnCount, TLtoBR, CommonField,
        LeftMargin, RightMargin, TopMargin, BottomMargin, ImageBuffer
    }
}
