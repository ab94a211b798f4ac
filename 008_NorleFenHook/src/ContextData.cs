/*
 * Keeps a dictionary of MEntObject instances keyed by name, or by "{namespace}name" when a
 * namespace is set, and seeds it with three objects on construction; GetMEntObject and
 * SetMEntObject build the key the same way, so a stored object is found again with the same name
 * and namespace.
 */
using System.Collections.Generic;
using DMSLib;

namespace NorleFen.Hook
{
    class ContextData
    {
        public Dictionary<string, MEntObject> Objects = new Dictionary<string, MEntObject>();

        public ContextData()
        {
            SetMEntObject(new DocThumbnail());
            SetMEntObject(new DocContent());
            SetMEntObject(new GroupMetaObject()); // emulates Supporting Documents from WNC
        }

        public MEntObject GetMEntObject(string name, string ns)
        {
            if (!string.IsNullOrEmpty(ns)) name = "{" + ns + "}" + name;
            MEntObject obj = null;
            // TryGetValue leaves obj null on a miss, so an unknown key returns null instead of
            // throwing.
            Objects.TryGetValue(name, out obj);
            return obj;
        }

        public MEntObject SetMEntObject(MEntObject obj)
        {
            if (obj == null) return null;
            string name = obj.Name;
            if (!string.IsNullOrEmpty(obj.Namespace)) name = "{" + obj.Namespace + "}" + name;
            Objects[name] = obj;
            return obj;
        }
    }
}
