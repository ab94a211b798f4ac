/*
 * Relation cardinalities whose display text comes from EnumDisplayName through EnumTypeConverter,
 * so each one shows as a short range such as 1...n.
 */
using System.ComponentModel;
using VisualQueryBuilder.Enums;

namespace VisualQueryBuilder.Entities
{
    [TypeConverter(typeof(EnumTypeConverter))]
    public enum RelationType
    {
        [EnumDisplayName("1...1")]
        OneToOne,
        [EnumDisplayName("1...n")]
        OneToMany,
        [EnumDisplayName("n...1")]
        ManyToOne,
        [EnumDisplayName("n...n")]
        ManyToMany,
        [EnumDisplayName("0...n")]
        ZeroToMany,
        [EnumDisplayName("n...0")]
        ManyToZero,
        /// <summary>
        /// Null is the last member, so an unset value is OneToOne, not Null.
        /// </summary>
        [EnumDisplayName("")]
        Null
    }
}
