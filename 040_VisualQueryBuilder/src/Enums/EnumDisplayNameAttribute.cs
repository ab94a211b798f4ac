/*
 * The text an enum member shows in the user interface, read by EnumTypeConverter.
 */
using System;

namespace VisualQueryBuilder.Enums
{
    [AttributeUsage(AttributeTargets.Field)]
    public class EnumDisplayNameAttribute : Attribute
    {
        public EnumDisplayNameAttribute(string displayName)
        {
            DisplayName = displayName;
        }

        public string DisplayName { get; private set; }
    }
}
