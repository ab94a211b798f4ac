/*
 * Clause and aggregate kinds that a column can be given. Each has a display label that is read
 * through EnumTypeConverter.
 */
using System.ComponentModel;

namespace VisualQueryBuilder.Enums
{
    [TypeConverter(typeof(EnumTypeConverter))]
    public enum ClauseType
    {
        /// <summary>
        /// Being first gives Where the value zero, so a new or unset value is Where.
        /// </summary>
        [EnumDisplayName("Where (default)")]
        Where, 
        /// <summary>
        /// A plain field with no aggregate, the same value as Where.
        /// </summary>
        None = Where,
        [EnumDisplayName("Avg")]
        Avg,
        [EnumDisplayName("Count")]
        Count,
        /// <summary>
        /// Distinct variants are separate members rather than a flag combined with the base
        /// aggregate.
        /// </summary>
        [EnumDisplayName("Distinct Avg")]
        DistinctAvg,
        [EnumDisplayName("Distinct Count")]
        DistinctCount,
        [EnumDisplayName("Distinct Max")]
        DistinctMax,
        [EnumDisplayName("Distinct Min")]
        DistinctMin,
        [EnumDisplayName("Distinct Sum")]
        DistinctSum,
        [EnumDisplayName("Having")]
        Having, 
        [EnumDisplayName("Max")]
        Max,
        [EnumDisplayName("Min")]
        Min,
        [EnumDisplayName("Median")]
        Median,
        [EnumDisplayName("Rank")]
        Rank, 
        [EnumDisplayName("Sum")]
        Sum
    }
}
