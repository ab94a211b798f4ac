/*
 * Represents one query column, built either from a plain name with an optional SQL expression or
 * from a Field, and renders it as SQL text through ToSql. SetJoinCondition and SetFilter take
 * comma-separated conditions, record every table prefix they contain in Tables, and store the
 * conditions. A join also moves TableName to the last table it names, which then changes the
 * prefix ToSql puts on the column.
 */
using Atom;
using DMSLib;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NorleFen.Hook
{
	/// <summary>
	/// References NorleFen.Extensions for CSType Property
	/// </summary>
	class Column
	{
		private JoinType joinType;
		private string name;
		private string sqlName;
		private string semantics;
		private string tablename;
		private string[] joins;
		private string description;
		private string csType;
		private Field field;
		private string filter;
		private bool isSubQuery;

		public HashSet<string> Tables = new HashSet<string>();

		public Column(string name, string sqlname, string semantics, string tablename)
		{
			SQLName = Name = name;
			if (!string.IsNullOrEmpty(sqlname))
			{
				// A space after the first character marks an expression, not a bare column:
				// "SELECT x FROM t" becomes "(SELECT x FROM t)" with IsSubQuery set, so ToSql
				// later leaves it unprefixed. A leading space alone does not count.
				if (sqlname.IndexOf(' ') > 0)
				{
					SQLName = "(" + sqlname + ")";
					IsSubQuery = true;
				}
				else
					SQLName = sqlname;
			}

			Semantics = semantics;
			TableName = tablename;
		}

		/// <summary>
		/// Copies names from the Field and takes the owner's SQL name as the table, so ToSql yields
		/// owner-qualified text.
		/// </summary>
		public Column(Field f)
		{
			this.IsSubQuery = false;
			Name = f.Name;
			SQLName = f.SQLName;
			Semantics = f.Semantics;
			TableName = f.Owner.SQLName;
			CSType = MEntExtensions.CSType(f).Name;
			this.Field = f;
		}

		/// <summary>
		/// Initializes the Join columns.
		/// </summary>
		/// <param name="strJoin"></param>
		public void SetJoinCondition(string strJoin, JoinType join)
		{
			if (string.IsNullOrEmpty(strJoin))
				return;
			// For "a.x=b.y,b.z=c.w", each comma part is split on '=', then each side on '.'; the
			// first segment is a table, so Tables gains a, b and c. Sides without a dot, such as
			// literals, add nothing.
			string[] joins = strJoin.Split(',');
			string table = null;
			foreach (var one in joins)
			{
				foreach (var two in one.Split('='))
				{
					var segs = two.Split('.');
					if (segs.Length > 1)
					{
						table = segs.First();
						Tables.Add(table);
					}
				}
			}
			Joins = joins;
			// TableName becomes the last table found, c in that example, and stays unchanged when
			// no side has a dot.
			if (!string.IsNullOrEmpty(table))
				TableName = table;
			this.JoinType = join;
		}

		/// <summary>
		/// Carve the tables in the Filter and add them to Tables.
		/// Filter condition stays, its parts joined with AND.
		/// </summary>
		/// <param name="strFilter"></param>
		public void SetFilter(string strFilter)
		{
			// An empty filter leaves any earlier Filter in place; a non-empty one replaces it, and
			// unlike a join it never changes TableName.
			if (string.IsNullOrEmpty(strFilter))
				return;
			string[] joins = strFilter.Split(',');
			string table = null;
			foreach (var one in joins)
			{
				foreach (var two in one.Split('='))
				{
					var segs = two.Split('.');
					if (segs.Length > 1)
					{
						table = segs.First();
						Tables.Add(table);
					}
				}
			}
			Filter = joins.ToCSV(" AND ");
		}

		public override string ToString()
		{
			// Columns built from a Field show the Field's full name; the others show Name.
			return this.Field != null ? this.Field.FullName : this.Name;
		}

		public JoinType JoinType { get => joinType; private set => joinType = value; }
		public string Name { get => name; set => name = value; }
		public string SQLName { get => sqlName; set => sqlName = value; }
		public string Semantics { get => semantics; set => semantics = value; }
		public string TableName { get => tablename; set => tablename = value; }
		public string[] Joins { get => joins; private set => joins = value; }
		public string Description { get => description; set => description = value; }
		public string CSType { get => csType; set => csType = value; }
		public Field Field { get => field; private set => field = value; }
		public string Filter { get => filter; private set => filter = value; }
		public bool IsSubQuery { get => isSubQuery; private set => isSubQuery = value; }

		/// <summary>
		/// Qualifies the column with its table, so SQLName "id" with TableName "orders" gives
		/// "orders.id". Subquery text is returned as it stands.
		/// </summary>
		public string ToSql()
		{
			string strname = this.SQLName;
			if (IsSubQuery)
				return strname;
			if (!String.IsNullOrEmpty(this.TableName))
				strname = this.TableName + "." + strname;
			return strname;
		}
	}
}
