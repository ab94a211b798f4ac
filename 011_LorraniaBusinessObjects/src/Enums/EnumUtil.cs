using System;
using System.Linq;
using Lorrania.BusinessObjects.Utilities;

namespace Lorrania.BusinessObjects.Enums
{
    /// <summary>Code of a UserCodeCategory, put on the UserCodeCategories members.</summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class CategoryCodeAttribute : StringValueAttribute
    {
        public CategoryCodeAttribute(string code) : base(code)
        {
        }
    }

    public static class EnumUtil
    {
        /// <summary>
        /// Text of the attribute of the given type on the enum member, or null when the member has none.
        /// </summary>
        public static string GetEnumAttributeValue(Enum value, Type attributeType)
        {
            StringValueAttribute attribute = value.GetType().GetField(value.ToString())
                .GetCustomAttributes(attributeType, false).OfType<StringValueAttribute>().FirstOrDefault();
            return attribute == null ? null : attribute.StringValue;
        }
    }
}
