/*
 * Parses an XML request document whose root element must be named "request", reads its version,
 * command and optional row limit, then on Run either builds and runs a SQL query for each child
 * element or creates objects from them. For a query, GetObjects pushes the element onto
 * ElementStack, GetQuery turns the top element's fields, filters and orderby attributes into a
 * CompiledQuery using MEntObject column metadata, DMS.Query runs it, and AddResponse copies the
 * selected rows into the Response as XML attributes. Problems are not thrown but collected as
 * warnings and errors in Response.Notifications. Results keeps one QueryResult per request
 * element, shared by GetQuery and GetObjects.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using Atom;
using DMSLib;
using System.Xml.Linq;

//--------------------------------------------------------------------------
namespace NorleFen.Hook
{
    //--------------------------------------------------------------------------
    internal class Request : ContextData
    {
        /// <summary>
        /// Command parsed from the root's "cmd" attribute; Run switches on it.
        /// </summary>
        private RequestType RType;
        /// <summary>
        /// Set at the end of GetQuery to the object whose query was built last.
        /// </summary>
        private MEntObject QueryObject;

        public XDocument Document;
        private int[] ao;
        private RequestType ap;
        private int aq;
        private int ar;

        /// <summary>
        /// Elements currently being queried; GetQuery reads the last one as its target, and
        /// GetParent looks up the entry before a given element.
        /// </summary>
        public List<XElement> ElementStack = new List<XElement>();
        /// <summary>
        /// Keyed by the XElement instance itself, so two identical-looking request elements still
        /// get separate results.
        /// </summary>
        private Dictionary<XElement, QueryResult> Results = new Dictionary<XElement, QueryResult>();
        public Response Response = null;
        private bool miOK = true;
        private bool miApplySemantics = false;

        //--------------------------------------------------------------------------
        public Request(XDocument doc)
        {
            Document = doc;
            // Created before any validation so that the Error and Warning calls below already have
            // a notification list to add to.
            Response = new Response(this);
            //-----validate attributes--------
            if (Root == null || !Root.Name.LocalName.Equals("request"))
            {
                OK = false;
                Error(new RequestMissingError());
            }
            else
            {
                // Defaults to 1.0, which stays in place when the attribute is missing or its major
                // part does not parse.
                MajorVersion = 1; MinorVersion = 0;
                XAttribute verAttr = Root.Attribute("version");
                if (verAttr != null)
                {
                    // Example: "2.3" gives 2 and 3; "2" gives 2 and 0; "x.5" leaves 1.0, because
                    // the minor part is read only after the major part parsed.
                    String[] ver = verAttr.Value.Split('.');
                    int no = 0;
                    if (ver.Length > 0 && int.TryParse(ver[0], out no))
                    {
                        MajorVersion = no;
                        if (ver.Length > 1 && int.TryParse(ver[1], out no))
                            MinorVersion = no;
                    }
                }
                else
                    Warning("Version missing");

                XAttribute cmd = Root.Attribute("cmd");
                // The value must parse as a RequestType member name such as "get" or "post";
                // otherwise no limit is read and Run has nothing valid to do.
                if (cmd == null || !Enum.TryParse<RequestType>(cmd.Value, out RType))
                    Error(new InvalidRequestError());
                else
                {
                    //-----------if limit, get the limit-------------
                    XAttribute limit = Root.Attribute("limit");
                    if (limit != null && !string.IsNullOrEmpty(limit.Value))
                    {
                        var limitStr = limit.Value;
                        // Format is start-count or just count. "1-100" gives start 1 and count
                        // 100; "50" gives start 0 and count 50; "5-x" gives start 5 and count 0,
                        // because a failed TryParse writes 0 into its out value.
                        var limitVal = limitStr.Split('-');
                        if (limitVal.Length > 0)
                        {
                            int start = 0;
                            int count;
                            if (int.TryParse(limitVal[0], out count))
                            {
                                if (limitVal.Length > 1)
                                {
                                    start = count;
                                    int.TryParse(limitVal[1], out count);
                                }
                                // The third slot starts at 0 and is a running total that
                                // AddResponse adds to.
                                Limit = new int[3] { start, count, 0 };
                            }
                            else
                                Error("Incorrect limit format. Limit should be in start-count format e.g. (1-100).", "InvalidResultLimitFormat");
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Layout: [0] first row index to emit, [1] number of rows to emit, [2] rows seen so far.
        /// Null when no limit attribute was given.
        /// </summary>
        public int[] Limit { get => ao; private set => ao = value; }
        //--------------------------------------------------------------------------
        public void Run()
        {
            try
            {
                // put and delete only add a NotSupportedError; any other command value does
                // nothing.
                switch (RType)
                {
                    case RequestType.get:
                        QueryObjects(Root);
                        break;
                    case RequestType.put:
                        Error(new NotSupportedError());
                        break;
                    case RequestType.post:
                        CreateObjects();
                        break;
                    case RequestType.delete:
                        Error(new NotSupportedError());
                        break;
                }
            }
            catch (Exception e)
            {
                // Any exception raised while processing becomes a QueryError notification instead
                // of leaving Run.
                Error(new QueryError(e));
            }
            finally { }
        }
        /// <summary>
        /// Returns the element just below elem on the stack, or null when elem is first or not on
        /// the stack (IndexOf gives -1).
        /// </summary>
        XElement GetParent(XElement elem)
        {
            int indx = ElementStack.IndexOf(elem);
            if (indx > 0)
                return ElementStack[indx - 1];
            return null;
        }
        //--------------------------------------------------------------------------
        public QueryResult EnsureResult(XElement elem)
        {
            QueryResult queryResult = null;
            if (!Results.TryGetValue(elem, out queryResult))
            {
                queryResult = new QueryResult();
                Results[elem] = queryResult;
            }
            return queryResult;
        }
        //--------------------------------------------------------------------------
        private void QueryObjects(XElement node)
        {
            // Each direct child of the root is queried on its own, and its rows are added to the
            // response in document order.
            foreach (XElement e in node.Elements())
            {
                AddResponse(e, GetObjects(e));
            }
        }

        public void AddResponse(XElement reqElem, QueryResult result)
        {
            if (result == null)
                return;
            DataTable table = result.Table;
            if (table == null)
                return;
            // Rows are counted before the IsFull check, so the total also includes tables whose
            // rows are not emitted.
            if (Limit != null)
                Limit[2] += table.Rows.Count;
            if (Response.IsFull)
                return;
            int start = 0;
            if (Limit != null)
                start = Limit[0];
            // count is an exclusive end index. Example: Limit {10, 20, 0} on a 25-row table gives
            // start 10 and end 30, clamped to 25, so rows 10 to 24 are emitted. The window applies
            // to each table separately.
            int count = Limit != null ? start + Limit[1] : table.Rows.Count;
            if (count > table.Rows.Count)
                count = table.Rows.Count;
            for (int rowIndx = start; rowIndx < count; rowIndx++)
            {
                DataRow dr = table.Rows[rowIndx];
                // One output element per row, named after the request element.
                XElement node = new XElement(reqElem.Name);

                for (int i = 0; i < result.Columns.Count; i++)
                {
                    // Values are paired by position: table column i with result.Columns[i], whose
                    // Semantics pick the convertor.
                    object val = dr[i];
                    if (val == System.DBNull.Value)
                        val = null;
                    if (ApplyValueSemantics)
                    {
                        var col = result.Columns[i];
                        var convertor = MEntUtil.GetConvertorFromSemantics(col.Semantics);
                        if (convertor != null)
                            val = convertor.Convert(val, null, null);
                    }
                    // A null or DBNull value becomes an empty attribute; the attribute name is the
                    // table's column name.
                    node.Add(new XAttribute(table.Columns[i].ColumnName, val == null ? "" : val));
                }
                Response.AddResult(node);
            }
        }

        //--------------------------------------------------------------------------
        private void CreateObjects()
        {
            if (!OK)
                return;
            XElement root = Root;
            MEntObject mEntObject;
            foreach (XElement e in root.Elements())
            {
                // The element name selects the object type. A failed Create only adds a warning,
                // and the loop goes on with the next element; the number reported is the count of
                // preceding sibling elements.
                mEntObject = MEntObject.ByName(e.Name.ToString(), this);
                if (!(mEntObject.Create(e, this)))
                    Warning(String.Format("Can't create object {0} at line no. {1}", mEntObject.Name, e.ElementsBeforeSelf().Count()));
            }
        }

        //--------------------------------------------------------------------------
        public void Warning(string msg, string name = null)
        {
            // Without a name the warning is filed as "General".
            Response.Notifications.Add(new Warning(msg, name == null ? "General" : name));
        }

        //--------------------------------------------------------------------------
        public void Warning(Warning w)
        {
            Response.Notifications.Add(w);
        }

        //--------------------------------------------------------------------------
        public void Error(string msg, string name)
        {
            Response.Notifications.Add(new Error(msg, name == null ? "General" : name));
        }

        //--------------------------------------------------------------------------
        public void Error(Error e)
        {
            Response.Notifications.Add(e);
        }
        //--------------------------------------------------------------------------
        public QueryResult GetObjects(XElement node)
        {
            // Pushed so that GetQuery, which takes no element argument, can read it as the stack
            // top; it is popped after the query runs.
            ElementStack.Add(node);

            // Null here means no SQL to run: the request is not OK, the element names no known
            // object, or the object handled the request itself.
            string query = GetQuery();
            if (query == null)
                return null;

            DataTable dataTable = DMS.Query(query);
            QueryResult result = EnsureResult(node);
            result.Table = dataTable;
            ElementStack.RemoveLast();
            return result;
        }
        //-------------------------------------------------
        public string GetQuery(bool iBuildOnly = false)
        {
            // A request rejected in the constructor produces no queries at all.
            if (!OK)
                return null;
            if (ElementStack.Count == 0)
                return null;

            var element = ElementStack.Last();
            var qObjName = element.Name.ToString();
            var qObj = MEntObject.ByName(qObjName, this);
            if (qObj == null)
            {
                Error("Invalid or empty query element", "InvalidOrEmptyQuery");
                return null;
            }
            // Objects that process requests themselves do their work here, and no SQL is produced
            // for them.
            if (qObj.CanProcessRequest)
            {
                qObj.ProcessRequest(element, this);
                return null;
            }

            // Comma-separated column names; a missing or empty attribute requests no columns, and
            // empty entries are skipped.
            var docAttr = element.Attribute("fields");
            var fields = (docAttr != null ? docAttr.Value.Trim() : "");
            var query = new CompiledQuery();
            var result = EnsureResult(element);
            result.Query = query;
            var reqCols = query.Columns;

            HashSet<string> wheres = query.Wheres;

            // These sets belong to the CompiledQuery, so adding to them fills in the query
            // directly.
            HashSet<string> tables = query.Tables, joins = query.Joins, orderby = query.OrderBy;
            var joinedTables = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            // The ID field is qualified with its table; for example, table Orders with ID field
            // OrderId becomes "Orders.OrderId". It stays empty when the table has no ID field, and
            // then related tables get no linking condition.
            String JoinTable = null, IDFieldOfTable = MEntObject.GetIDFieldByTableName(qObj.TableName);
            if (!string.IsNullOrEmpty(IDFieldOfTable))
                IDFieldOfTable = string.Format("{0}.{1}", qObj.TableName, IDFieldOfTable);
            foreach (var fieldName in fields.Split(','))
            {
                if (string.IsNullOrEmpty(fieldName))
                    continue;
                Column col = qObj.FindColumn(fieldName);
                if (col == null)
                {
                    Warning(String.Format("Unknown field '{0}' for object '{1}'", fieldName, qObj.Name), "UnknownField");
                    continue;
                }
                reqCols.Add(col);
                // A column reaches another table in one of three ways. Joins with JoinType None
                // adds the join conditions to WHERE and the tables to FROM. Left or Right adds an
                // explicit join clause. No Joins but a different table adds that table plus an ID
                // equality, and only the first time, because tables.Add returns false for a
                // duplicate.
                if (col.Joins != null)
                {
                    if (col.JoinType == JoinType.None)
                    {
                        col.Joins.ForEach(x => wheres.Add(x));
                        if (col.Tables.Count > 0)
                            foreach (string table in col.Tables)
                                tables.Add(table);
                    }
                    else
                    {
                        // The joined table is the first entry in col.Tables other than the
                        // column's own table. In debug builds the assert checks that every joined
                        // column names the same table.
                        var table = col.Tables.FirstOrDefault(x => x != col.TableName);
                        joinedTables.Add(table);
                        Debug.Assert((JoinTable == null || JoinTable.Equals(table)));
                        JoinTable = table;
                        joins.Add((col.JoinType == JoinType.Left ? "LEFT JOIN " : "RIGHT JOIN ") + col.TableName + " ON " + col.Joins.First());
                    }
                }
                else if (!string.IsNullOrEmpty(IDFieldOfTable) && !string.IsNullOrEmpty(col.TableName) && col.TableName != qObj.TableName)
                    if (tables.Add(col.TableName))
                    {
                        var idField = MEntObject.GetIDFieldByTableName(col.TableName);
                        if (!string.IsNullOrEmpty(idField))
                            wheres.Add(string.Format("{0}={1}.{2}", IDFieldOfTable, col.TableName, idField));
                    }

                // A column's own filter is added to WHERE whenever the column is requested.
                if (!string.IsNullOrEmpty(col.Filter))
                {
                    wheres.Add(col.Filter);
                }
            }
            if (!string.IsNullOrEmpty(qObj.TableName))
                tables.Add(qObj.TableName);
            var filters = element.Attribute("filters");
            // Document objects other than "Document" itself get a Profile=<name> filter unless one
            // is present. For example, "Status=Open" on Invoice becomes
            // "Status=Open,Profile=Invoice". Extending an existing attribute changes the request
            // document itself.
            if (qObj.IsDocumentObject && qObj.Name != "Document")
                if (filters == null)
                    filters = new XAttribute("filters", "Profile=" + qObj.Name);
                else if (filters.Value.IndexOf("Profile=") < 0)
                    filters.Value += (filters.Value.Length > 0 ? "," : "") + "Profile=" + qObj.Name;

            if (filters != null && !string.IsNullOrEmpty(filters.Value))
            {
                foreach (var filterString in filters.Value.Split(','))
                {
                    if (string.IsNullOrEmpty(filterString))
                        continue;
                    // Each filter is name=value; only the first two tokens are used, and the value
                    // has surrounding single quotes trimmed before escaping.
                    var tokens = filterString.Split('=');
                    if (tokens.Length < 2)
                    {
                        Error("Invalid filter expression " + filterString, "InvalidFilterExpression");
                        // A malformed or unknown filter stops query building with an error and
                        // returns an empty string instead of a query.
                        return "";
                    }
                    tokens[1] = EscapeSqlValue(tokens[1].Trim('\''));

                    var col = qObj.FindColumn(tokens[0]);
                    if (col == null)
                    {
                        Error(String.Format("Unknown field '{0}' for object '{1}'", tokens[0], qObj.Name), "UnknownField");
                        return "";
                    }
                    // Same table-reaching rules as for requested fields, so filtering on a column
                    // pulls in its tables too.
                    if (col.Joins != null)
                    {
                        if (col.JoinType == JoinType.None)
                        {
                            col.Joins.ForEach(x => wheres.Add(x));
                            if (col.Tables.Count > 0)
                                foreach (string table in col.Tables)
                                    tables.Add(table);
                        }
                        else
                        {
                            var table = col.Tables.FirstOrDefault(x => x != col.TableName);
                            joinedTables.Add(table);
                            Debug.Assert((JoinTable == null || JoinTable.Equals(table)));
                            JoinTable = table;

                            joins.Add((col.JoinType == JoinType.Left ? "LEFT JOIN " : "RIGHT JOIN ") + col.TableName + " ON " + col.Joins.First());
                        }
                    }
                    else if (!string.IsNullOrEmpty(IDFieldOfTable) && !string.IsNullOrEmpty(col.TableName) && col.TableName != qObj.TableName)
                        if (tables.Add(col.TableName))
                        {
                            var idField = MEntObject.GetIDFieldByTableName(col.TableName);
                            if (!string.IsNullOrEmpty(idField))
                                wheres.Add(string.Format("{0}={1}.{2}", IDFieldOfTable, col.TableName, idField));
                        }

                    // Value forms: "Name=Sm*" gives LIKE 'Sm%'; "Id=1;2;3" gives IN ('1','2','3');
                    // anything else gives equality. '*' is checked first, so a value containing
                    // both characters becomes a LIKE.
                    if (tokens[1].Contains('*'))
                        wheres.Add(string.Format("{0} LIKE '{1}'", col.ToSql(), tokens[1].Replace('*', '%')));
                    else if (tokens[1].Contains(';'))
                    {
                        var operands = tokens[1].Split(';');
                        wheres.Add(string.Format("{0} IN ({1})", col.ToSql(), string.Join(",", operands.Select(x => "'" + x + "'"))));
                    }
                    else
                        wheres.Add(string.Format("{0}='{1}'", col.ToSql(), tokens[1]));
                }
            }

            // Document objects are tied to the Documents table through its ID whenever that table
            // was pulled in.
            if (qObj.IsDocumentObject && tables.Contains("Documents"))
                wheres.Add(IDFieldOfTable + "=Documents.ID");

            var orderAttr = element.Attribute("orderby");
            if (orderAttr != null && !string.IsNullOrEmpty(orderAttr.Value))
            {
                var orderCols = orderAttr.Value;
                foreach (var orderColStr in orderCols.Split(','))
                {
                    var orderCol = orderColStr.Trim();
                    if (string.IsNullOrEmpty(orderCol))
                        continue;
                    // A leading '-' selects descending order; for example, "-Date" adds the
                    // column's SQL followed by " DESC".
                    var desc = orderCol[0] == '-';
                    orderCol = orderCol.TrimStart('-');

                    var col = qObj.FindColumn(orderCol);
                    if (col == null)
                    {
                        Warning(String.Format("Unknown orderby field '{0}' for object '{1}'", orderCol, qObj.Name), "UnknownField");
                        continue;
                    }
                    string colName = col.ToSql();
                    if (desc)
                        colName += " DESC";
                    orderby.Add(colName);
                }
            }

            // Tables reached through explicit joins are dropped from the FROM set so that they
            // appear only in their join clauses.
            joinedTables.ForEach(x => tables.Remove(x));
            query.JoinTable = JoinTable;
            QueryObject = qObj;
            // Build-only mode fills the query and its result but returns an empty string instead
            // of SQL text.
            if (iBuildOnly)
                return "";
            return query.ToString();
        }
        //--------------------------------------------------------------------------
        private static string EscapeSqlValue(string value)
        {
            // Backslashes are doubled first and then single quotes, so O'Brien becomes O''Brien.
            return value.Replace("\\", "\\\\").Replace("'", "''");
        }
        //--------------------------------------------------------------------------
        public bool ApplyValueSemantics { get => miApplySemantics; set => miApplySemantics = value; }
        /// <summary>
        /// Set to false only when the root element is missing or misnamed; CreateObjects and
        /// GetQuery check it before doing any work.
        /// </summary>
        public bool OK { get => miOK; private set => miOK = value; }
        public RequestType Type { get => ap; private set => ap = value; }
        public int MajorVersion { get => aq; private set => aq = value; }
        public int MinorVersion { get => ar; private set => ar = value; }
        /// <summary>
        /// The document's root element; null when the document has none.
        /// </summary>
        public XElement Root
        {
            get
            {
                return Document.Root;
            }
        }
        //--------------------------------------------------------------------------

    }//Request
}//namespace
