/*
 * Finds the folder of the assembly that defines MItem and returns it with a trailing backslash, so
 * callers can append relative paths directly.
 */
using System;
using System.IO;
using System.Reflection;

namespace CysaVio.Utilities
{
    public class DLLUtil
    {
        public static String DLLPath()
        {            
            Type t = typeof( MItem );
            String 
            location = t.Assembly.Location;
            
            return Path.GetDirectoryName( location ) + "\\";
        }
    }
}
