/*
 * Holds one field row of a query design: name, alias, output flags, clause kind and value, and
 * sort order. FieldExpression wraps the name in an aggregate SQL template chosen by ClauseType,
 * and TableName and ColumnName split a dotted name on its periods.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VisualQueryBuilder.Enums;

namespace VisualQueryBuilder.Entities
{
	[Serializable]
	public class BuilderFieldRecord
	{
		private string _fieldName;
		public bool Output { get; set; }
		public bool Output_GroupBy { get; set; }
		public string FieldExpression
		{
			get
			{
				// None and Having use the bare name; any other ClauseType must be a key of
				// _aggrFuncs or the lookup throws. DistinctCount with Orders.Id gives
				// COUNT(DISTINCT Orders.Id).
				if (ClauseType == ClauseType.None || ClauseType == ClauseType.Having)
					return _fieldName;
				return String.Format(_aggrFuncs[ClauseType], _fieldName);
			}
			// The setter writes the same backing field as FieldName, so setting either one changes
			// both.
			set { _fieldName = value; }
		}

		public string TableName
		{
			get
			{
				string[] fieldparts = FieldName.Split('.');
				if (fieldparts.Length > 1)
					return fieldparts.Reverse().Skip(1).First();
				return "";
			}
		}

		public string ColumnName
		{
			get
			{
				string[] fieldparts = FieldName.Split('.');
				// The last segment, or the whole name when it has no period.
				return fieldparts.Last();
			}
		}
		public string FieldName { get { return _fieldName; } set { _fieldName = value; } }
		public string Alias { get; set; }
		public ClauseType ClauseType { get; set; }
		public string ClauseValue { get; set; }
		public OrderByEnumeration OrderByEnumeration { get; set; }

		private static Dictionary<ClauseType, string> _aggrFuncs = new Dictionary<ClauseType, string>
		{
              { ClauseType.Avg, "AVG({0})" },
              { ClauseType.Count, "COUNT({0})" },
              { ClauseType.Max, "MAX({0})" },
              { ClauseType.Min, "MIN({0})" },
              { ClauseType.Sum, "SUM({0})" },
              { ClauseType.DistinctAvg, "AVG(DISTINCT {0})" },
              { ClauseType.DistinctCount, "COUNT(DISTINCT {0})" },
              { ClauseType.DistinctMax, "MAX(DISTINCT {0})" },
              { ClauseType.DistinctMin, "MIN(DISTINCT {0})" },
              { ClauseType.DistinctSum, "SUM(DISTINCT {0})" },
              { ClauseType.Median, "MEDIAN({0})" },
              { ClauseType.Rank, "RANK({0})" }
        };
	}
}
