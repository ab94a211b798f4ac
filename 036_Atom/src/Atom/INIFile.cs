using System;
using System.Linq;
using System.Diagnostics.CodeAnalysis;

[assembly: SuppressMessage("Microsoft.Reliability", "CA2001:AvoidCallingProblematicMethods", MessageId="System.GC.Collect", Scope="member", Target="Atom.INIFile.#Flush(System.String,System.String)")]
[assembly: SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", MessageId="System.GC.ReRegisterForFinalize(System.Object)", Scope="member", Target="Atom.INIFile.#Flush(System.String,System.String)")]
namespace Atom
{
    /// <summary>
    /// Represents a section of an INI file, and provides methods for parsing the values
    /// out of a section.
    /// </summary>
    [Obsolete("Use the IniFile class from AtomHi instead")]
    public partial class INIFile
    {
        private string mFilename;
        private string mSection;

        /// <summary>
        /// Construct an object for reading/writing values to a named section in a
        /// named file.
        /// </summary>
        public INIFile(string name, string section)
        {
            mFilename = name;
            mSection  = section;
        }

        /// <summary>
        /// Returns the section name
        /// </summary>
        public string Section
        {
            get {return mSection;}
            set {mSection=value;}
        }

        /// <summary>
        /// Sets a new section name. Use this function to enable very terse reading
        /// and writes from the same region into the file.
        /// </summary>
        /// <param name="s">The new section</param>
        /// <returns>this object</returns>
        public INIFile SetSection(string s)
        {
            mSection = s;
            return this;
        }

        /// <summary>
        /// Returns an integer value from the current section
        /// </summary>
        /// <param name="key">The key</param>
        /// <returns>The value, or 0 if no value.</returns>
        public int GetN(string key)
        {
            return GetN(key, 0);
        }

        /// <summary>
        /// Returns a floating point value from the current section
        /// </summary>
        /// <param name="key">The key</param>
        /// <returns>The value, or 0 if no value.</returns>
        public double GetF(string key)
        {
            return GetF(key,0);
        }

        /// <summary>
        /// Sets an integer value in the curernt section
        /// </summary>
        /// <param name="key">The key</param>
        /// <param name="n">The integer vaue</param>
        public void SetN(string key, int n)
        {
            SetS(key,string.Format("{0}",n));
        }

        /// <summary>
        /// Sets a floating point value in the current section
        /// </summary>
        /// <param name="key">The key</param>
        /// <param name="f">The floating pont value.</param>
        public void SetF(string key, double f)
        {
            SetS(key, string.Format("{0}", f));
        }
    }
}
