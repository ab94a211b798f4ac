/*
 * Sort direction with labels read through EnumTypeConverter. None is set to zero explicitly, so an
 * unset value means no sort direction.
 */
using System.ComponentModel;

namespace VisualQueryBuilder.Enums
{
    [TypeConverter(typeof(EnumTypeConverter))]
    public enum OrderByEnumeration
    {
        [EnumDisplayName("")]
        None = 0,
        [EnumDisplayName("Ascending")]
        ASC,
        [EnumDisplayName("Descending")]
        DESC
    }
}
