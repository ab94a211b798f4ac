/*
 * Default IDMSCache that holds no data of its own: each lookup goes straight to a public static
 * ByID, either Document's or the one declared on the requested subtype, found by reflection. Both
 * methods are virtual so a subclass can put real caching in front.
 */
using System;
using System.Data.SqlClient;
using System.ServiceModel.Activation;
using System.Reflection;
using System.ServiceModel.Channels;

namespace DMSLib
{
    class DMSCache : IDMSCache
    {
        public virtual Document GetDocument(int id)
        {
            return Document.ByID(id);
        }

        /// <exception cref="System.NullReferenceException" />
        public virtual T GetDocument<T>(int id)
            where T : Document
        {
            // DeclaredOnly means an inherited ByID is not found, so T must declare its own; a
            // missing method leaves m null and Invoke throws the documented
            // NullReferenceException, while a result that is not a T comes back as null.
            MethodInfo m = typeof(T).GetMethod("ByID", BindingFlags.DeclaredOnly | BindingFlags.Static | BindingFlags.Public);
            return m.Invoke(null, new object[] { id }) as T;
        }
    }
}
