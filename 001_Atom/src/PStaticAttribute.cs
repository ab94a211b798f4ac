/*
 * Saves and restores static fields by reflection. A field takes part only if both it and its
 * declaring class carry PStaticAttribute and its category matches the one requested. Save and Load
 * both go through Process, which gathers the assemblies to scan. It then either builds a
 * key-to-value dictionary and passes it to Swizzle to write, or reads a dictionary through Swizzle
 * and assigns the stored values back. Assemblies registered with AutoIncludeAssembly stay in a
 * static set and are scanned on every later call.
 */
using System;
using System.IO;
using System.Reflection;
using System.Collections.Generic;

namespace Atom
{
    /// <summary>
    /// PStatic ... "Persistent Statics"
    /// 
    /// Mark a static member as persistent with PStaticAttribute and
    /// you can auto-load/auto-save it with the "configuration" file functions.
    /// </summary>
    [AttributeUsage( AttributeTargets.Class | AttributeTargets.Field, AllowMultiple=false )]
    public class PStaticAttribute : Attribute
    {
        ///<summary>Which configuration category the static should apply to.</summary>
        public string Category { get { return mCategory; } set { mCategory = value; } }
        ///<summary>Optional alternate key to use when remembering the value.</summary>
        public string Key { get { return mKey; } set { mKey = value; } }
        public PStaticAttribute()
        {
        }

        public enum Format
        {
            Binary = 1,
            BINARY = Binary,
            INI = 2
        }

        /// <summary>
        /// This set is shared by all Save and Load calls, so registering the same assembly twice
        /// has no effect.
        /// </summary>
        static HashSet<Assembly> sAssembliesWithPStatics = new HashSet<Assembly>();

        private static void Process( Assembly mainAssy, Stream stream, string category, bool iReading )
        {
            Dictionary<string,object> vals;

            // The given assembly, or the entry assembly when none is given, is scanned together
            // with every registered one.
            HashSet<Assembly> assy = new HashSet<Assembly>();
            if( mainAssy == null)
                assy.Add(Assembly.GetEntryAssembly());
            else
                assy.Add(mainAssy);

            foreach (Assembly a in sAssembliesWithPStatics)
                assy.Add(a);

            if( category == null || category == "" )
                category = "Default";//using the string is cheaper then using null and checking all the time

            Swizzle swz = new Swizzle();
            if( iReading )
            {
                // If the stream does not yield a dictionary, no field is touched.
                vals = swz.Read( stream ) as Dictionary<string,object>;
                if( vals == null )
                    return;
            }
            else
                vals = new Dictionary<string, object>();

            foreach( Assembly ass in assy )
            {
                Type[] atypes = null;
                try
                {
                    // An assembly whose types cannot be listed is skipped instead of stopping the
                    // whole pass.
                    atypes = ass.GetTypes();
                }
                catch( Exception )
                {
                    continue;
                }
                foreach( Type type in atypes )
                {
                    // Only marked classes are searched, so a marked field in an unmarked class is
                    // ignored.
                    foreach (object tatt in type.GetCustomAttributes(false))
                    {
                        if ( !( tatt is PStaticAttribute ))
                            continue;

                        foreach (FieldInfo fi in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                        {
                            foreach (object fatt in fi.GetCustomAttributes(false))
                            {
                                if ( !( fatt is PStaticAttribute ))
                                    continue;

                                var pstf = fatt as PStaticAttribute;

                                // A null category on the field means Default, matching how a null
                                // or empty request is treated.
                                string c = pstf.Category ?? "Default";
                                if( c != category )
                                {
                                    continue;//this isn't the setting the user is trying to load/save at this time
                                }
                                // Without a Key, the key is the full type name, a dot and the
                                // field name.
                                string key = pstf.Key ?? type.FullName + "." + fi.Name;

                                // Any failure here only skips this field. This covers a stored
                                // value of the wrong type, or, when saving, a second field with an
                                // existing key, in which case the first field keeps the key.
                                try
                                {
                                    if( iReading )
                                    {//read it in
                                        // A key absent from the stream leaves the field at its
                                        // current value.
                                        if( vals.ContainsKey( key ) )
                                            fi.SetValue( null, vals[key] );
                                    }
                                    else
                                        vals.Add( key, fi.GetValue( null ) );//add in preparation for new dictionary
                                }
                                catch( Exception )
                                {
                                }
                            }
                        }
                    }
                }
            }
            // The stream is written once, after every matching field has been gathered.
            if( !iReading )
                swz.Write( stream, vals );
        }

        /// <summary>
        /// Add an assembly to look for PStatics in.  It is optional to pass a an assembly in the config methods below.
        /// </summary>
        public static void AutoIncludeAssembly( Assembly assy )
        {
            sAssembliesWithPStatics.Add( assy );
        }

        public static void Save( Assembly assy, Stream stream, string category = null, PStaticAttribute.Format fmt = Format.Binary )
        {
            Process( assy, stream, category, false );
        }

        public static void Load( Assembly assy, Stream stream, string category = null, PStaticAttribute.Format fmt = Format.Binary )
        {
            Process( assy, stream, category, true );
        }

        /// <summary>
        /// Both default to null, which selects the Default category and the derived key.
        /// </summary>
        string mCategory = null;
        string mKey = null;
    }
}
