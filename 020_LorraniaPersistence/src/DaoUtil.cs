/*
 * Static reflection and LINQ to SQL helpers for entity types derived from BusinessEntityBase. They
 * swap a reference for the table row with a matching code, clear the fields behind entity-typed
 * properties, build an aliased SQL column list from ColumnAttribute-marked properties, and build
 * string-method predicates as expression trees. The methods share no state and can be called in
 * any order.
 */
using System;
using System.Linq;
using Lorrania.BusinessObjects;
using System.Data.Linq;
using System.Collections.ObjectModel;
using System.Data.Linq.Mapping;
using System.Reflection;


namespace Lorrania.Persistence
{
    public class DaoUtil<T> where T : BusinessEntityBase
    {
        public static void ReassignObjectByCode(LorraniaDataContext dataContext, ref T obj, Table<T> table, String code)
        {
            // A null reference is left null. Otherwise the whole table is enumerated and the first
            // row whose CodeField equals code replaces obj. If no row matches, obj keeps its old
            // value.
            if (obj != null)
            {
                foreach (T o in table)
                {
                    if (o.CodeField.Equals(code))
                    {
                        obj = o;
                        break;
                    }
                }
            }
        }

        public static void SetNullToBOProperties(T obj)
        {
            FieldInfo[] fieldInfo = obj.GetType().GetFields((BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public));
            PropertyInfo[] pi = obj.GetType().GetProperties();
            // For each property whose type derives from BusinessEntityBase, every field of any
            // visibility whose type's full name contains the property name is set to null. For
            // example, a property named Customer matches a field of type
            // Lorrania.BusinessObjects.Customer.
            for (int p = 0; p < pi.Count(); p++)
            {
                if (pi[p].PropertyType.IsSubclassOf(typeof(BusinessEntityBase)))
                {
                    foreach (FieldInfo info in fieldInfo)
                    {
                        try
                        {
                            if (info.FieldType.FullName.IndexOf(pi[p].Name) >= 0)
                            {
                                info.SetValue(obj, null);
                            }
                        }
                        catch { ; }
                    }
                }
            }
        }

        public static String RetrieveDatabaseColumnNames(T classType, String refName, String SQLIdentifier)
        {
            String colNames = String.Empty;
            using (LorraniaDataContext dataContext = new LorraniaDataContext())
            {
                               
                Table<T> table = dataContext.GetTable<T>();
                // Last selected time is for stampping purpose, hence is last access
                PropertyInfo[] pis = classType.GetType().GetProperties();
                foreach (PropertyInfo pi in pis)
                {
                    // Properties ending in "FK" and the LastAccess stamp are left out of the list.
                    if (pi.Name.Substring(pi.Name.Length - 2, 2) != "FK" && pi.Name != "LastAccess")
                    {
                        Type type = pi.PropertyType;
                        // This keeps generic types other than ObservableCollection<> and
                        // EntitySet<> (for example Nullable<int>) and non-generic types that are
                        // not entities, so association references and child collections are
                        // dropped.
                        if (type.IsGenericType && type.GetGenericTypeDefinition() != typeof(ObservableCollection<>)
                            && type.GetGenericTypeDefinition() != typeof(EntitySet<>) ||
                            !type.IsGenericType && !type.IsSubclassOf(typeof(BusinessEntityBase)))
                        {
                            // Dosen't like set, get, hence need to use annotation
                            Object[] attrs = pi.GetCustomAttributes(true);
                            foreach (Object attr in attrs)
                            {
                                if (attr.GetType() == typeof(ColumnAttribute))
                                {
                                    // With SQLIdentifier "c", refName "cust_" and property Name,
                                    // this appends "c.Name AS cust_Name, ". The trailing ", "
                                    // stays on the returned string.
                                    colNames += SQLIdentifier + "." + pi.Name + " AS " + refName + pi.Name + ", ";
                                }
                            }
                        }
                    }
                }
            }
            return colNames;
        }

        /// <summary>
        /// The condition that the text of field answers the string method ("StartsWith", "EndsWith",
        /// "Contains" or "Equals") for value, for LINQ to SQL queries and lists alike.
        /// </summary>
        public static System.Linq.Expressions.Expression<Func<T, bool>> TextMatches(System.Linq.Expressions.Expression<Func<T, String>> field, String method, String value)
        {
            // This calls the String instance method with this name that takes one String, so x =>
            // x.Name with "StartsWith" and "Ab" becomes x => x.Name.StartsWith("Ab"). A null value
            // is matched as an empty string.
            var call = System.Linq.Expressions.Expression.Call(field.Body, typeof(String).GetMethod(method, new[] { typeof(String) }),
                System.Linq.Expressions.Expression.Constant(value ?? String.Empty));
            // The field's own parameters are reused, so the body and the new lambda refer to the
            // same parameter.
            return System.Linq.Expressions.Expression.Lambda<Func<T, bool>>(call, field.Parameters);
        }
    }
}
