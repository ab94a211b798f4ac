/*
 * Wraps a profile, or a bare name, as a queryable object with a case-insensitive set of columns
 * and a primary column name. The profile constructor collects columns from the profile's fields,
 * then adds extra columns read once from a profile-extension XML. It resolves the primary column
 * from a cached scan of all profiles. Create dispatches on Name: materials and sheets are built
 * from an XML element's attributes, CAD files are imported as documents, and any other name is
 * built by reflecting over the registered type's public constructors. ByName is the factory,
 * reusing instances stored in a ContextData when one is passed, and the three static caches are
 * filled lazily and shared by every instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DMSLib;
using System.IO;
using System.Xml.Linq;
using System.Diagnostics;

namespace NorleFen.Hook
{
    internal class MEntObject
    {
        public const string NS_METAOBJECT = "http://schemas.lanmetec.org/metacam/enterprise/metaobject";

        /// <summary>
        /// Null until GetExtraColumns first runs; keyed by the class name attribute of the
        /// extension XML, with the default case-sensitive comparer.
        /// </summary>
        private static Dictionary<string, List<Column>> ExtraColumns = null;

        /// <summary>
        /// Maps a profile name to the SQL name of its first field flagged identity or primarykey;
        /// filled together with IDFieldByTableName by LoadIDFields.
        /// </summary>
        private static Dictionary<string,string> IDFieldByName = null;
        /// <summary>
        /// Holds both profile names and profile SQL names as keys, so a lookup by either form of
        /// the name finds the same ID column.
        /// </summary>
        private static Dictionary<string, string> IDFieldByTableName = null;
        

        /// <summary>
        /// Writes a heading with the description only when it adds something beyond the name, then
        /// one table row per column in key order, leaving the Commands cell empty.
        /// </summary>
        public void GenerateDocumentation(TextWriter writer)
        {
            if (!string.IsNullOrEmpty(Description) && Name != Description)
                writer.WriteLine("<h3>{0}: {1}</h3>", Name, Description);
            else
                writer.WriteLine("<h3>{0}</h3>", Name, Description);

            writer.WriteLine("<table width=\"100%\" style=\"border-collapse:collapse\">", Name);
            writer.WriteLine("<tr><th width=\"20%\">Name</th><th width=\"20%\">Type</th></th><th width=\"20%\">Commands</th><th width=\"40%\">Remarks</th>", Name);
            foreach (var item in Columns.OrderBy(x => x.Key))
            {
                // Hides columns whose field is owned by the profile with ID P.Document unless this
                // object is that profile itself; the ID column and extra columns, whose Field is
                // null, are always listed.
                if (item.Key != "ID" && item.Value.Field != null && mProfile.ID != P.Document && item.Value.Field.Owner.ID == P.Document)
                    continue;
                writer.WriteLine("<tr><td>{0}</td><td>{1}</td><td></td><td>{2}</td>", item.Key, item.Value.CSType, item.Value.Description);
            }
            writer.WriteLine("</table>", Name);
        }

        public static XNamespace XNamespace = NS_METAOBJECT;

        /// <summary>
        /// Chosen once by CreateWithDefaultConstructors and reused by later calls on the same
        /// instance.
        /// </summary>
        private System.Reflection.ConstructorInfo Constructor = null;
        /// <summary>
        /// Case-insensitive, so element attribute names and FindColumn lookups match regardless of
        /// case; a later entry with the same name replaces an earlier one.
        /// </summary>
        public Dictionary<string, Column> Columns = new Dictionary<string, Column>(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// Null for instances built with the name-only constructor, in which case IsDocumentObject
        /// returns false.
        /// </summary>
        Profile mProfile;

        string _Name;
        string _TableName;
        string _PrimaryColumnName;
        string _Description;

        /// <summary>
        /// Sets only the name: there are no columns, table name or primary column.
        /// </summary>
        public MEntObject(string name)
        {
            Name = name;
        }

        /// <summary>
        /// Field columns are added first and extra columns afterwards, profile by profile in
        /// Hierarchy order, so an extra column overrides a field column of the same name and later
        /// hierarchy entries override earlier ones.
        /// </summary>
        public MEntObject(Profile p)
        {
            Name = p.Name;
            TableName = p.SQLName;

            mProfile = p;

            foreach (Field f in mProfile.AllFields)
            {
                Columns[f.Name] = new Column(f);
                Description = p.Description;
            }


            foreach (Profile f in p.Hierarchy)
            {
                var cols = GetExtraColumns(f.Name);
                if (cols != null && cols.Count > 0)
                    cols.ForEach(x => Columns[x.Name] = x);                
            }
            
            // Resolved by profile name; falls back to "ID" when no field of the profile is flagged
            // identity or primarykey.
            PrimaryColumnName = GetIDFieldByName(Name);
        }

        public string Name
        {
            get { return _Name; }
            private set { _Name = value; }
        }

        public virtual string Namespace {
            get { return ""; }
        }

        public string TableName
        {
            get { return _TableName; }
            private set { _TableName = value; }
        }

        public string PrimaryColumnName
        {
            get { return _PrimaryColumnName; }
            private set { _PrimaryColumnName = value; }
        }

        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }

        public bool IsDocumentObject
        {
            get
            {
                return mProfile != null && mProfile.IsDocumentProfile();
            }
        }

        /// <summary>
        /// The base class handles no requests, matching ProcessRequest, which always returns false
        /// here.
        /// </summary>
        public virtual bool CanProcessRequest
        {
            get
            {
                return false;
            }
        }

        public virtual bool ProcessRequest(XElement elem, Request req)
        {
            return false;
        }

        /// <summary>
        /// Returns true only when an object was created or updated; a missing or unparsable
        /// required attribute yields false.
        /// </summary>
        public virtual bool Create(XElement elem, ContextData ctx)
        {
            // Keyed by local name, case-insensitively, so "thickness" matches "Thickness"; two
            // attributes whose local names differ only in case or namespace make ToDictionary
            // throw.
            var attribs = elem.Attributes().ToDictionary(x => x.Name.LocalName, x => x, StringComparer.OrdinalIgnoreCase);

            switch (Name)
            {
                case "Material":                    
                    short metaltype = 0;
                    float thickness = 0f;
                    XAttribute metaldb;
                    
                    // A numeric MaterialType takes precedence and MaterialName is then discarded;
                    // otherwise MaterialName is resolved by name. For example, MaterialType="3"
                    // with MaterialName set gives 3 and consumes both, while MaterialType="x" has
                    // already been popped, so MaterialName is tried.
                    if (!(Pop(attribs, "MaterialType", out metaldb) && short.TryParse(metaldb.Value, out metaltype)))
                    {
                        if (Pop(attribs, "MaterialName", out metaldb))
                        { 
                            MaterialType y = MaterialType.ByName(metaldb.Value);
                            if (y != null)
                                metaltype = y.MCAMID;
                        }
                    }
                    else
                        Pop(attribs, "MaterialName");
                        
                    // Zero means no material type could be resolved; negative values are rejected
                    // as well.
                    if (metaltype <= 0)
                        return false;
                    
                    XAttribute thickness_att;
                    // Thickness is required and must parse as a float under the current culture.
                    if (!Pop(attribs, "Thickness", out thickness_att) || !float.TryParse(thickness_att.Value, out thickness))
                        return false;

                    MaterialEntry metal = new MaterialEntry() 
                    {
                        MetalID = metaltype,
                        Thickness = thickness
                    };

                    XAttribute newname = null;
                    // Popped so it is not written as a field; passed to CreateOrUpdate as the
                    // name, or null when absent.
                    Pop(attribs, "Name", out newname);

                    // Attributes not consumed above are written to profile fields of the same
                    // name; names with no matching field are skipped.
                    foreach (var item in attribs)
                    {
                        var col = mProfile.AllFields[item.Key];
                        if (col == null)
                            continue;

                        metal.SetValue(col, item.Value.Value);
                    }

                    Material mat = metal.CreateOrUpdate(newname != null ? newname.Value : null);
                    if (mat != null)
                    {
                        // Each child element is created as its own object after a MaterialID
                        // attribute for the new material is added to it. The children's results
                        // are ignored, and the method returns true once the material exists.
                        foreach (var subelem in elem.Elements())
                        {                            
                            subelem.Add(new XAttribute("MaterialID", mat.ID));

                            var obj = ByName(subelem.Name.LocalName, ctx);
                            if (obj != null)
                                obj.Create(subelem, ctx);
                        }
                        return true;
                    }
                    else return false;

                case "Sheet":                    
                    short mid = 0;
                    thickness = 0f;
                    Material mat2 = null;
                    XAttribute matid;
                    // A numeric MaterialID wins, and MaterialName and Thickness are then
                    // discarded. Otherwise MaterialName and a parsable Thickness are both needed
                    // to look the material up, with the false argument passed to
                    // ByNameAndThickness.
                    if (!(Pop(attribs, "MaterialID", out matid) && short.TryParse(matid.Value, out mid)))
                    {
                        if (Pop(attribs, "MaterialName", out matid)
                            && Pop(attribs, "Thickness", out thickness_att) 
                            && float.TryParse(thickness_att.Value, out thickness))
                        {
                            mat2 = Material.ByNameAndThickness(matid.Value, thickness, false);
                            if (mat2 != null)
                                mid = mat2.ID;
                        }
                    }
                    else
                    {
                        Pop(attribs, "MaterialName");
                        Pop(attribs, "Thickness");
                    }

                    if (mid <= 0)
                        return false;

                    // When the material came from MaterialID, it is fetched from MEnt.Materials by
                    // that ID.
                    if (mat2 == null) 
                        mat2 = MEnt.Materials[mid];

                    SheetEntry entry = new SheetEntry();
                    dynamic dynEntry = entry;
                    
                    // The sheet's material entry is rebuilt from the material's type and thickness
                    // rather than from its ID.
                    entry.Material = new MaterialEntry()
                    {
                        MetalID = mat2.MaterialType,
                        Thickness = mat2.Thickness
                    };
                    
                    // Width, Height and Qty are all required. The chain stops at the first missing
                    // one, so the later attributes stay unpopped. Values are assigned as strings
                    // through dynamic, so binding happens at run time.
                    bool ok = true;
                    XAttribute width;
                    if (ok && (ok &= Pop(attribs, "Width", out width)))
                        dynEntry.Width = width.Value;
                    if (ok && (ok &= Pop(attribs, "Height", out width)))
                        dynEntry.Height = width.Value;
                    if (ok && (ok &= Pop(attribs, "Qty", out width)))
                        dynEntry.Qty = width.Value;
                        
                    if (!ok)
                        return false;

                    foreach (var item in attribs)
                    {
                        var col = mProfile.AllFields[item.Key];
                        if (col == null)
                            continue;

                        entry.SetValue(col, item.Value.Value);
                    }

                    var res = entry.CreateOrUpdate();
                    // Success means CreateOrUpdate returned a Sheet; any other result, including
                    // null, gives false.
                    return res is Sheet;

                case "CADFile":
                    // Unlike the other branches, attributes are read straight from the element
                    // with case-sensitive names, and nothing is popped.
                    XAttribute path = elem.Attribute(XName.Get("Path"));
                    XAttribute name = elem.Attribute(XName.Get("Name"));
                    XAttribute matname = elem.Attribute(XName.Get("MaterialName"));
                    XAttribute ismetric = elem.Attribute(XName.Get("IsMetric"));
                    XAttribute tag = elem.Attribute(XName.Get("Tag"));

                    if (path == null)
                        return false;
                   
                    var path_val = path.Value;
                    var name_val = name == null ? null : name.Value;
                    // An empty Name attribute is treated the same as no name.
                    if (string.IsNullOrEmpty(name_val))
                        name_val = null;

                    Dictionary<string, object> props = new Dictionary<string, object>();
                    // Units default to metric when IsMetric is absent; a value the converter
                    // cannot map gives null, which GetValueOrDefault turns into false.
                    bool metric = true;
                    if (ismetric != null)
                    {
                        metric = YesNoConverter.It.ConvertBack(ismetric.Value).GetValueOrDefault();                        
                        props["IsMetric"] = metric;
                    }
                    if (matname != null && !string.IsNullOrEmpty(matname.Value))
                    {
                        var xx = matname.Value.Split(',');
                        var mval = matname.Value;
                        double thick = 0;
                        // Only a non-metric value of the form "name,thickness" with a parsable
                        // number is rewritten, replacing the thickness with UnitSystem.ToLength of
                        // it. For example, "Steel,0.25" with IsMetric false becomes "Steel,"
                        // followed by ToLength(0.25).
                        if (metric || xx == null || !(xx.Length == 2) || !double.TryParse(xx[1], out thick))
                        {
                        }
                        else
                        {
                            mval = string.Join(",", xx[0], UnitSystem.ToLength(thick));
                        }

                        // When a material is found, its ID replaces the text; otherwise the
                        // possibly rewritten text is passed on unchanged as MaterialName.
                        var mt = Material.Get(mval, metric ? UnitSystem.Unit.Metric : UnitSystem.Unit.English);
                        if (mt != null)
                            mval = mt.ID.ToString();                            

                            props["MaterialName"] = mval;
                    }
                    
                    // Imports into the root folder; a positive id means the import succeeded and
                    // is the method's result.
                    var id = DMS.ImportDocument(DMS.RootFolderID, path_val, P.CADFile, -1, props, name_val);
                    if (id > 0)
                    {
                        if (tag != null && !string.IsNullOrEmpty(tag.Value))
                        {                            
                            // Creates a tag for the new document from the Tag attribute; the
                            // instance is not used after construction.
                            var t = new DocumentTag(id, tag.Value);
                        }
                    }
                    return id > 0;

                default:
                    // Names without a dedicated branch go through reflection over the profile's
                    // registered type.
                    return CreateWithDefaultConstructors(elem, attribs);
            }

            
        }

        /// <summary>
        /// Builds an instance of the registered type by filling the chosen constructor's parameters
        /// from attributes of the same name, converted with Atom.Converter. A missing required
        /// parameter, a failed conversion or a throwing constructor gives false. The created object
        /// is not kept; only success is reported.
        /// </summary>
        protected bool CreateWithDefaultConstructors(XElement elem, Dictionary<string, XAttribute> attribs)
        {

            Type table = DMSLib.DMS.GetRegisteredType(mProfile.ID);
            List<Object> args = new List<object>();
            
            if (Constructor == null)
            { 
                // Constructors are examined once, and the selection is cached in Constructor.
                System.Reflection.ConstructorInfo[] constructors = table.GetConstructors().Where(x => x.IsPublic).ToArray();

                if (constructors.Length == 0)
                    return false;

                Constructor = constructors[0];
                int minParams = Constructor.GetParameters().Where(x => !x.IsOptional).Count();

                // Picks the constructor with the fewest non-optional parameters, and the strict
                // comparison keeps the earlier one on ties. With required counts 3, 1, 1, the
                // second constructor is chosen.
                for (int i = 1; i < constructors.Length; i++)
                {
                    var cnt = constructors[i].GetParameters().Where(x => !x.IsOptional).Count();
                    if (cnt < minParams)
                    {
                        minParams = cnt;
                        Constructor = constructors[i];
                    }
                }
            }

            if (Constructor == null)
                return false;
            
            foreach (var param in Constructor.GetParameters())
            {
                XAttribute att = null;
                // The attribute dictionary is case-insensitive, so a parameter named width matches
                // a Width attribute.
                attribs.TryGetValue(param.Name, out att);
                if (att == null)
                {
                    if (param.IsOptional)
                    {
                        // An optional parameter with no attribute receives its declared default
                        // through RawDefaultValue.
                        args.Add(param.RawDefaultValue);
                        continue;
                    }
                    else return false;
                }

                try
                {
                    Object value = Atom.Converter.Convert(att.Value, param.ParameterType);
                    args.Add(value);
                }
                catch
                {
                    return false;
                }
            }

            try 
            {
                Object obj = Constructor.Invoke(args.ToArray());            
                return true;
            }
            catch {
                return false;
            }
        }

        /// <summary>
        /// Removing the key marks the attribute as consumed, so the loops in Create only see
        /// leftover attributes. Returns whether the key was present, and att is null when it was
        /// not.
        /// </summary>
        protected bool Pop(Dictionary<string, XAttribute> attribs, string key, out XAttribute att)
        {
            if (attribs.TryGetValue(key, out att))
            {
                attribs.Remove(key);
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Discards an attribute that has been superseded by another one.
        /// </summary>
        protected bool Pop(Dictionary<string, XAttribute> attribs, string key)
        {
            return attribs.Remove(key);            
        }



        /// <summary>
        /// Caching factory of all object queryable in the system
        /// </summary>
        /// <param name="name"></param>
        /// <param name="ctx"></param>
        /// <returns></returns>
        public static MEntObject ByName(string name, ContextData ctx)
        {
            // Looks up without a namespace.
            return ByName(name, null, ctx);
        }

        /// <summary>
        /// Caching factory of all object queryable in the system
        /// </summary>
        /// <param name="name"></param>
        /// <param name="ctx"></param>
        /// <returns></returns>
        public static MEntObject ByName(string name, string ns, ContextData ctx)
        {                    
            // The context cache is checked first. On a miss, a profile of that name is wrapped,
            // and the instance returned by SetMEntObject is used so that callers share the one the
            // context keeps. The namespace affects only the context lookup, and the result is null
            // when no profile has the name.
            MEntObject obj = ctx != null ? ctx.GetMEntObject(name, ns) : null;
            if (obj == null)
            {                
                Profile dp = Profile.ByName(name);
                obj = dp != null ? new MEntObject(dp) : null;
                if (dp != null && ctx != null)
                {
                    obj = ctx.SetMEntObject(obj);
                }
            }

            return obj;
        }

        /// <summary>
        /// Returns null when no column has the name; the match is case-insensitive.
        /// </summary>
        public Column FindColumn(string name)
        {
            Column col = null;
            Columns.TryGetValue(name, out col);
            return col;
        }

        /// <summary>
        /// On first call, parses the whole extension XML and builds the columns of every listed
        /// class. Each call then returns the list for strObj, or null if that class is not listed.
        /// </summary>
        private static List<Column> GetExtraColumns(string strObj)
        {

            if (ExtraColumns == null)
            {
                 ExtraColumns = new Dictionary<string, List<Column>>();

                using (Stream str = MEntUtil.GetProfileExtensionXml())
                {
                    var doc = XDocument.Load(str);
                    foreach (var objNode in doc.Descendants("class"))
                    {
                        string strName = objNode.Attribute("name").Value;
                        string strType = "string";

                        List<Column> cols = new List<Column>();
                        // The list is registered before it is filled, and columns are appended to
                        // it as each field element is read.
                        ExtraColumns[strName] = cols;

                        Debug.Assert(strName != null);

                        var profile = DMS.Profiles[strName];
                        Debug.Assert(profile != null);

                        JoinType joinType = JoinType.None;
                        string defaultfilter = "";
                        bool calc = false;

                        foreach (var fieldNode in objNode.Elements("field"))
                        {
                            // Type and filter are reset for each field, so a value from a previous
                            // field does not carry over.
                            strType = "string";
                            defaultfilter = "";
                            string strField = null;
                            string strColumn = null;
                            string semantics = null;
                            string joins = null;
                            foreach (var att in fieldNode.Attributes())
                            {
                                switch (att.Name.LocalName)
                                { 
                                    case "name":
                                        strField = att.Value;
                                        break;

                                    case "column":
                                        strColumn = att.Value.Trim();
                                        // After trimming, a column text containing a space is
                                        // treated as an expression, and its {x.y} placeholders are
                                        // replaced with evaluated static values.
                                        calc = strColumn.IndexOf(' ') > 0;
                                        if (calc)
                                            EvaluateStaticExpressions(ref strColumn);
                                        break;

                                    case "semantics":
                                        semantics = att.Value;
                                        break;

                                    case "joins":
                                        joins = att.Value;
                                        joinType = JoinType.None;
                                        break;

                                    case "leftjoins":
                                        joins = att.Value;
                                        joinType = JoinType.Left;
                                        break;

                                    case "rightjoins":
                                        joins = att.Value;
                                        joinType = JoinType.Right;
                                        break;

                                    case "type":
                                        strType = att.Value;
                                        break;

                                    case "filter":
                                        defaultfilter = att.Value;
                                        if (!string.IsNullOrEmpty(defaultfilter))                                        
                                            EvaluateStaticExpressions(ref defaultfilter);
                                        break;
                                        
                                    default:
                                        break;
                                }
                            }

                            Debug.Assert(strField != null);

                            // Database type names are mapped to C# type names when DbToCSType
                            // knows them; otherwise the given text is kept, with "string" as the
                            // default.
                            Type tmp = MEntExtensions.DbToCSType(strType);
                            if (tmp != null)
                                strType = tmp.Name;


                            // Each extra column is bound to the SQL table name of the profile
                            // named by the class.
                            Column col = new Column(strField, strColumn, semantics, profile.SQLName)
                            {
                                CSType = strType
                            };


                            cols.Add(col);

                            // The join type recorded alongside the last joins, leftjoins or
                            // rightjoins attribute is applied with its join text.
                            if (!string.IsNullOrEmpty(joins))                            
                            {
                                col.SetJoinCondition(joins, joinType);
                            }

                            if (!string.IsNullOrEmpty(defaultfilter))
                            {
                                col.SetFilter(defaultfilter);
                            }
                        
                        }
                        
                    }
                }
            }
            List<Column> res = null;
            ExtraColumns.TryGetValue(strObj, out res);
            return res;
           
        }

        
        /// <summary>
        /// Copies the string, replacing each {expr} that EvalStatic resolves with the value in
        /// single quotes and leaving unresolved placeholders as written. Returns the number of
        /// replacements. For example, if the placeholder in "State = {...}" evaluates to 7, the
        /// text becomes "State = '7'" and 1 is returned.
        /// </summary>
        private static int EvaluateStaticExpressions(ref string str)
        {

            if (string.IsNullOrEmpty(str))
                return 0;

            int start = -1;
            int end = -1;
            int pos = 0;

            int cnt = 0;

            StringBuilder sb = new StringBuilder();

            string strTemp = str;

            while (pos < strTemp.Length)
            {
                start = strTemp.IndexOf('{', pos);

                if (start < 0)
                {
                    sb.Append(strTemp.Substring(pos, strTemp.Length - pos));
                    break;
                }

                end = str.IndexOf('}', start);

                // A '{' with no closing '}' ends scanning, and the rest of the text is copied
                // verbatim.
                if (end < 0)
                {
                    sb.Append(strTemp.Substring(pos, strTemp.Length - pos));
                    break;
                }
            
                sb.Append(strTemp.Substring(pos, start - pos));

                var expr = strTemp.Substring(start + 1, end - (start + 1));

                object val;
                if (EvalStatic(expr, out val))
                {
                    sb.AppendFormat("'{0}'", val);
                    cnt++;
                }
                else
                {
                    sb.Append("{").Append(expr).Append("}");
                }

                // Scanning resumes after the closing brace, so text between placeholders is copied
                // once.
                pos = end + 1;
            }
            // The caller's string is replaced only when output was produced; empty input returns 0
            // earlier.
            if (sb.Length > 0 )
                str = sb.ToString();

             return cnt;
        }

        /// <summary>
        /// Evaluates a public static property of one of the classes NorleFen.T, NorleFen.S, NorleFen.P or NorleFen.E.
        /// The string must have the form x.y where x is the one letter class name and y the property name.
        /// </summary>
        /// <param name="strExpression"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool EvalStatic(string strExpression, out object value)
        {
            value = null;

            // Only the prefixes "T.", "S.", "P." and "E." are accepted; an expression shorter than
            // two characters makes Substring throw rather than return false.
            var cls = "T.,S.,P.,E.".Split(',').FirstOrDefault(x => x.Equals(strExpression.Substring(0,2)));            
            if (cls == null)
                return false;

            // The class is looked up by full name in the assembly that defines T.
            var type = typeof(T).Assembly.GetType("NorleFen." + cls.Substring(0, 1));
            if (type == null)
                return false;

            var prop = type.GetProperty(strExpression.Substring(2), System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public);
            if (prop == null)
                return false;

            // The property is static, so it is read with a null target; an exception from its
            // getter propagates to the caller.
            value = prop.GetValue(null, null);
            return true;
        }

        /// <summary>
        /// Gets the default identity via default 'primarykey' and 'identity' attribute profile field.
        /// If none exists, then default ID is returned.
        /// </summary>
        /// <param name="strObj"></param>
        /// <returns></returns>
        public static string GetIDFieldByName(string strObj)
        {
            LoadIDFields();

            string name = null;

            if (IDFieldByName.TryGetValue(strObj, out name))
                return name;
            else
                return "ID";
        }

        #region Caching built in IDs per table/profile name so they only need to be identified once per assembly

        /// <summary>
        /// Gets the default identity via default 'primarykey' and 'identity' attribute profile field.
        /// If none exists, then default ID is returned.
        /// </summary>
        /// <param name="strObj"></param>
        /// <returns></returns>
        public static string GetIDFieldByTableName(string strObj)
        {
            LoadIDFields();

            string name = null;

            if (IDFieldByTableName.TryGetValue(strObj, out name))
                return name;
            else
                return "ID";
        }
        #endregion 


        /// <summary>
        /// Loads both ID maps at most once; the null check on IDFieldByTableName guards both,
        /// because they are assigned together. Every profile is scanned, and the break keeps only
        /// the first flagged field of each profile. If one profile's SQL name equals another
        /// profile's name, the later write wins in IDFieldByTableName.
        /// </summary>
        private static void LoadIDFields()
        {
            if (IDFieldByTableName == null)
            {
                IDFieldByTableName = new Dictionary<string, string>();
                IDFieldByName = new Dictionary<string, string>();

                foreach (Profile p in Profile.All)
                {
                    foreach (Field f in p.AllFields)
                    {
                        if (f.HasAnyFlags("identity", "primarykey"))
                        {
                            IDFieldByName[p.Name] = f.SQLName;
                            IDFieldByTableName[p.Name] = f.SQLName;
                            IDFieldByTableName[p.SQLName] = f.SQLName;
                            break;
                        }
                    }
                }
            }


        }
    }
}
