/*
 * Shared enumerations for column edit mode, direction and Enter-key handling.
 */
namespace Lorrania.Controls
{
    /// <summary>
    /// ReadOnly and Editable are the two modes the columns act on: a bound grid column is read-only
    /// only in ReadOnly, and an editable list view column builds its editor only in Editable. The
    /// screens name many more modes; READ_ONLY, Readonly and EDITABLE are the same two modes
    /// spelled otherwise, and every other name is a mode of its own that the columns treat like
    /// neither.
    /// </summary>
    public enum ColumnMode
    {
        ReadOnly, Editable, READ_ONLY = ReadOnly, Readonly = ReadOnly, EDITABLE = Editable,
        Allow, Auto, AutoFill, AutoFitContent, BOTH, BasedOnAdvancedReportQuery, Bound, ClipLongText,
        ColumnMode0, ColumnWithoutHeaderImage, Comment, Constant, Consumes, Content, Control, Custom,
        Data, DataBoundColumn, Default, Derived, Display, DoNotShow, Edit, EditOnly, Editing, Enabled,
        Exclude, Explicit, FileSize, Fill, FillAll, FillBestFitWidth, FillCell, FillContent,
        FillDataWidth, FillHeader, Fit, Fix, FixContent, Fixed, FixedWidth, General, Grid,
        HiddenForUser, Include, Initial, Input, InsertableCreated, IsChecked, IsEditable, IsMandatory,
        IsNumberOnly, Left, Let, Limited, LoadableColumn, LongString, Lookup, Mandatory, Manual,
        Measured, MinWidth, MultiLinePicker, NCTSE, NoPicker, NonFilter, None, Normal, NotEditable,
        NotForEdit, OnlyAddMode, Optional, Other, Padding, Pixel, Prefix, Query, Read, ReadOnlyColumn,
        ReadWrite, ReadWriteColumn, ReadWriteInline, Reference, Resizable, Review, SearchIgnore,
        Separate, Single, Small, SortValue, Sortable, Standard, Star, Static, Std, Stretch, String,
        StringDataColumn, SystemColumn, Template, TemplateColumn, TemplateNoBinding, Text, TextBox,
        Tight, Unknown, Updatable, Update, View, ViewOnly, Visible, Width, Write, WriteOnly
    }

    internal enum Direction { Up, Down, Left, Right }

    public enum EnterKeyBehavior { Default, NextControl, NewLine, SelectionChange, Tab }
}
