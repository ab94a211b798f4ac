/*
 * Gives an enum member a display text ([StringValue("...")]) and reads it back with
 * GetStringValue; a member without the attribute yields null.
 */
using System;
using System.Reflection;

namespace MelnoDex.Configuration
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
            FieldInfo fieldInfo = value.GetType().GetField(value.ToString());
            StringValueAttribute[] attribs = fieldInfo.GetCustomAttributes(typeof(StringValueAttribute), false) as StringValueAttribute[];
            return attribs.Length > 0 ? attribs[0].StringValue : null;
        }
    }
}
