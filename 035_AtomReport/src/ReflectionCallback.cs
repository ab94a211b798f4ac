/*
 * Exposes any .NET type to the report engine through reflection. The public constructor scans the
 * type's public properties and fields for IList<T> members whose element type is a class. It
 * builds a child callback for each such member as a table or subreport, then registers itself with
 * ReportCallbacks. Setting Datum stores the object and passes each child the value of its matching
 * member. Setting ItemIndex on a child selects one row of that child's list, which is why
 * GetColumnValue sets the index before reading a field. Names come from the type's shape, while
 * values come from the current datum and row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Media;
using System.Collections;

namespace Atom.Report
{
    public class ReflectionCallback : IReportCallback
    {
        private string mInternalName;
        private string mFriendlyName;
        private object mDatum;
        private int mnIndex = -1;
        /// <summary>
        /// Only the root constructor fills this list, so children never have subtables of their
        /// own.
        /// </summary>
        private List<ReflectionCallback> mSubs = new List<ReflectionCallback>(); //e.g. tables
        private string mSubreportName;
        private Type mType;

        //root
        public ReflectionCallback(Type type, string internalname, string friendlyname)
        {
            mType = type;

            mInternalName = internalname;
            mFriendlyName = friendlyname;

            Type listElement;
            foreach (PropertyInfo a in type.GetProperties())
                if (IsSubreportType(a.PropertyType, out listElement))
                    mSubs.Add(new ReflectionCallback(listElement,a.Name));
            foreach (FieldInfo a in type.GetFields())
                if (IsSubreportType(a.FieldType, out listElement))
                    mSubs.Add(new ReflectionCallback(listElement,a.Name));

            ReportCallbacks.Register(this);
        }

        //subreport type
        private ReflectionCallback(Type type, string subreportname)
        {
            mType = type;
            mSubreportName = subreportname;
        }

        public string InternalName
        {
            get
            {
                return mInternalName;
            }
        }
        public string FriendlyName
        {
            get
            {
                return mFriendlyName;
            }
        }

        /// <summary>
        /// For example, List&lt;Order&gt; where Order is a class yields Order and returns true.
        /// List&lt;int&gt; sets tout to int but returns false, because int is not a class.
        /// </summary>
        private bool IsSubreportType(Type t, out Type tout)
        {
            tout = null;

            // A declared IList<T> is checked directly because GetInterface looks only at
            // interfaces a type implements, and an interface type does not list itself.
            Type i = (t.IsInterface && t.IsGenericType && t.GetGenericTypeDefinition() == typeof(IList<>))
                ? t
                : t.GetInterface("IList`1");

            if (i != null)
            {
                tout = i.GetGenericArguments()[0];
                if (tout.IsClass)
                    return true;
            }

            return false;
        }
        /// <summary>
        /// Strings are IEnumerable but hold a single value, so they are kept as plain fields.
        /// </summary>
        private bool IsList(Type t)
        {
            if (t == typeof(string))
                return false;
            return t.GetInterface("IEnumerable") != null;
        }
        private bool IsImage(Type t)
        {
            if (t == typeof(ImageSource))
                return true;
            return t.IsSubclassOf(typeof(ImageSource));
        }

        //------------------------------------------------
        //  IReportCallback Members
        //------------------------------------------------
        public object Datum
        {
            // Pushes the matching member value down to every child, so all tables follow the new
            // datum. A null value is passed down to every child as null.
            set
            {
                mDatum = value;

                // With no datum, every child is cleared too, so no table keeps data from a
                // previous object.
                if (mDatum == null)
                {
                    foreach (var a in mSubs)
                        a.Datum = null;
                    return;
                }

                Type t = mDatum.GetType();
                PropertyInfo q;
                FieldInfo f;

                foreach (var a in mSubs)
                {
                    // Properties are checked first and fields second. If both matched the same
                    // name, the field's value would be the one that stays.
                    q = t.GetProperty(a.mSubreportName);
                    if (q != null)
                        a.Datum = q.GetValue(mDatum, null);

                    f = t.GetField(a.mSubreportName);
                    if (f != null)
                        a.Datum = f.GetValue(mDatum);
                }
            }
        }
        public int ItemCount
        {
            get 
            { 
                // Only an ICollection reports a count. A null datum, or one that is merely
                // enumerable, gives 0 rows.
                ICollection col = mDatum as ICollection;
                if (col != null)
                    return col.Count;
                
                return 0;
            }

        }
        public int ItemIndex
        {
            set
            {
                mnIndex = value;
            }
        }
        /// <summary>
        /// Lists and images are left out so that only scalar values appear as fields. The result is
        /// sorted alphabetically, unlike ImageNames.
        /// </summary>
        public IEnumerable<string> FieldNames
        {
            get 
            {
                List<string> ret = new List<string>();
                ret.AddRange(mType.GetProperties()
                                   .Where(a => 
                                       !IsList(a.PropertyType) 
                                       && !IsImage(a.PropertyType))
                                   .Select(a => a.Name));
                ret.AddRange(mType.GetFields()
                                   .Where(a => 
                                       !IsList(a.FieldType) 
                                       && !IsImage(a.FieldType))
                                   .Select(a => a.Name));
                ret.Sort();
                return ret;
            }
        }
        public IEnumerable<string> SubreportNames
        {
            get 
            {
                return mSubs.Select(a => a.mSubreportName)
                            .ToList();
            }
        }
        public IEnumerable<string> ImageNames
        {
            get 
            {
                List<string> ret = new List<string>();
                ret.AddRange(mType.GetProperties().Where(a => IsImage(a.PropertyType)).Select(a => a.Name));
                ret.AddRange(mType.GetFields().Where(a => IsImage(a.FieldType)).Select(a => a.Name));
                return ret;
            }
        }
        /// <summary>
        /// Returns the same names as SubreportNames: one per list member found by the constructor.
        /// </summary>
        public IEnumerable<string> TableNames
        {
            get 
            {
                return mSubs.Select(a => a.mSubreportName)
                            .ToList();
            }
        }

        /// <summary>
        /// The default index of -1 means the datum itself is the row. Otherwise the row is that
        /// element of the list. A datum that is not an IList ignores the index.
        /// </summary>
        private object Obj
        {
            get 
            {
                if (mnIndex == -1)
                    return mDatum;

                IList l = mDatum as IList;

                if (l == null)
                    return mDatum;

                return l[mnIndex];
            }
        }

        public object GetFieldValue(string name)
        {
            // Properties take precedence over fields. An unknown name yields a visible
            // placeholder, so "Price" returns "#Price#".
            Type t = Obj.GetType();
            PropertyInfo f = t.GetProperty(name);

            if (f != null)
                return f.GetValue(Obj, null);
            
            FieldInfo p = t.GetField(name);
            
            if(p != null)
                return p.GetValue(Obj);
            
            return "#" + name + "#";
        }
        public IReportCallback GetSubreport(string name)
        {
            //name is any sort of string that identifies the subreport
            //you also need a ReportCallback for each row in the subreport

            return mSubs.FirstOrDefault(a => a.mSubreportName == name); 
        }
        public ImageSource GetImage(string name, double width=0, double height=0)
        {
            Type t = Obj.GetType();
            PropertyInfo f = t.GetProperty(name);
            // The result is null when the member is missing or when its value is not an
            // ImageSource.
            if (f != null)
                return f.GetValue(Obj, null) as ImageSource;

            FieldInfo p = t.GetField(name);
            if (p != null)
                return p.GetValue(Obj) as ImageSource;

            return null;
        }

        public IEnumerable<string> GetColumnNames(string table)
        {
            ReflectionCallback t = mSubs.FirstOrDefault(a => a.mSubreportName == table);

            if (t == null)
                return new List<string>();

            return t.FieldNames;
        }

        public int GetRowCount(string table)
        {
            IReportCallback r = GetSubreport(table);

            if (r != null)
                return r.ItemCount;

            return 0;
        }

        public object GetColumnValue(string table, string colname, int row)
        {
            ReflectionCallback t = mSubs.FirstOrDefault(a => a.mSubreportName == table);

            if (t == null)
                return "#"+table+"#";

            // The index is stored on the shared child, so it stays in effect for any later reads
            // on that table until it is set again.
            t.ItemIndex = row;
            return t.GetFieldValue(colname);
        }

        /// <summary>
        /// Returns the field name unchanged for every field type.
        /// </summary>
        public string GetFriendlyName(string strFieldName, FieldTypeNames fieldType)
        {
            return strFieldName;
        }
    }
}
