/*
 * What QueryParser reads from a SELECT statement: the field records, whether it groups, and ALL or
 * DISTINCT.
 */
using System.Collections.ObjectModel;
using VisualQueryBuilder.Entities;
using VisualQueryBuilder.Enums;

namespace VisualQueryBuilder.SqlQueryParser
{
    public class ParserResult
    {
        public ObservableCollection<BuilderFieldRecord> Fields { get; set; }

        public bool GroupRecords { get; set; }

        public QueryRestrictionType RestrictionType { get; set; }
    }
}
