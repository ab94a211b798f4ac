/*
 * Type converter of the enums whose members carry EnumDisplayName: a value turns into the display
 * name of the first member declared with that value (so ClauseType.None shows as Where), and a
 * member without the attribute into its own name.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace VisualQueryBuilder.Enums
{
    public class EnumTypeConverter : EnumConverter
    {
        public EnumTypeConverter(Type type)
            : base(type)
        {
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value != null && value.GetType() == EnumType)
            {
                var field = EnumType.GetFields(BindingFlags.Public | BindingFlags.Static).FirstOrDefault(f => f.GetValue(null).Equals(value));
                var attribute = field == null ? null : (EnumDisplayNameAttribute)Attribute.GetCustomAttribute(field, typeof(EnumDisplayNameAttribute));
                if (attribute != null)
                {
                    return attribute.DisplayName;
                }
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
