/*
 * WPF binding converter that picks a column's icon resource path from its key flags.
 */
using System;
using System.Windows.Data;

namespace VisualQueryBuilder.Converters
{
    public class ColumnImageConverter : IValueConverter
    {
        public Object Convert(Object value, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
        {
            var columnEntity = (Entities.ColumnEntity)value;
            // The primary key is checked first, so a column that is both a primary and a foreign
            // key shows the primary-key icon; a null or non-column value fails at the cast above.
            if (columnEntity.IsPrimaryKey)
            {
                return "/VisualQueryBuilder;component/Resources/Images/pr_key.png";
            }
            else if (columnEntity.IsForeignKey)
            {
                return "/VisualQueryBuilder;component/Resources/Images/for_key.png";
            }

            return "/VisualQueryBuilder;component/Resources/Images/column.png";
            
        }

        public Object ConvertBack(Object value, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
        {
            return value;
        }
    }
}
