/*
 * Lets an enum member carry a text value through StringValueAttribute and reads it back with the
 * GetStringValue extension method.
 */
using System;
using System.Reflection;

namespace Lorrania.BusinessObjects.Utilities
{
    public class StringValueAttribute : Attribute
    {
        public string StringValue { get; protected set; }
        public StringValueAttribute(string value)
        {
            StringValue = value;
        }
    }

    public static class EnumExtension
    {
        public static string GetStringValue(this Enum value)
        {
            
            Type type = value.GetType();
            // Looks up the enum's field by the member's name, because the attribute sits on that
            // field and not on the value.
            FieldInfo fieldInfo = type.GetField(value.ToString());

            
            StringValueAttribute[] attribs = fieldInfo.GetCustomAttributes(typeof(StringValueAttribute), false) as StringValueAttribute[];
            // Returns the first attribute's text, or null when the member carries no
            // StringValueAttribute.
            if (attribs.Length > 0)
                return attribs[0].StringValue;
            return null;
        }
    }

}
