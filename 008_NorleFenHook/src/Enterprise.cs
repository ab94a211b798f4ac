/*
 * Provides static entry points for logging in, answering XML requests and writing HTML
 * documentation, and loads dependent assemblies at run time. The static constructor hooks
 * AssemblyResolve before any member runs: AtomHi comes from an embedded DLL, and other names go to
 * ResolveAssembly. ResolveAssembly reads an embedded zip once, keeps it in memory with its
 * Manifest.dat name map, and falls back to .dll or .exe files in the Enterprise directory. The
 * stream and file GetResponse overloads both funnel into the XDocument overload, which runs the
 * Request under en-US culture and restores the caller's culture afterwards.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml.Linq;
using System.Reflection;
using System.Globalization;
using System.Collections.Generic;

using Atom;
using DMSLib;

namespace NorleFen.Hook
{
    /// <summary>
    /// This is convenience class, which bundles all relevant functions from MEnt,
    /// DMS, AtomHi etc, so that it is easier to grasp.
    /// </summary>
    public class Enterprise
    {
        static Enterprise()
        {
            AppDomain.CurrentDomain.AssemblyResolve += (x, y) =>
            {
                if (y.Name.StartsWith("AtomHi"))
                {
                    Stream s = Assembly.GetExecutingAssembly().GetManifestResourceStream("NorleFen.Hook.Res.AtomHi.dll");
                    if (s == null) return null;
                    byte[] b = new byte[s.Length];
                    s.Read(b, 0, b.Length);
                    return Assembly.Load(b);
                }
                else
                    return ResolveAssembly(y.Name);
            };
        }

        /// <summary>
        /// Class names documented by GenerateDocumentation, in this order; a name that
        /// MEntObject.ByName cannot find is skipped.
        /// </summary>
        static string[] classes = { "MaterialType", "Material", "Sheet", "Document", "CADFile", "MCAMPart", "TooledPart" };

        /// <summary>
        /// Login into Enterprise.
        /// </summary>
        public static bool Login(string client)
        {
            HookUtils.ValidateLicenseEtc(client);

            string user = MEntUtil.GetDefaultLogonUserName(MEntAppType.Enterprise);
            // An unknown user throws before any login is attempted; the password comes from the
            // "Users" section of DMS.Ini, keyed by the user name.
            if (DMS.Users[user] == null)
                throw new InvalidEnterpriseUserException(user);
            bool b = DMS.SetCurrentUser(user, DMS.Ini.SetSection("Users").GetS(user));
            // DoInit runs whatever SetCurrentUser returned, and that result is passed back to the
            // caller.
            MEnt.DoInit();
            return b;
        }
        /// <summary>
        /// Login into Enterprise.
        /// </summary>
        public static bool Login(string strUser, string strPassword, string client)
        {
            HookUtils.ValidateLicenseEtc(client);

            if (DMS.Users[strUser] == null)
                throw new InvalidEnterpriseUserException(strUser);
            bool b = DMS.SetCurrentUser(strUser, strPassword);
            MEnt.DoInit();
            return b;
        }

        /// <summary>
        /// Invokes the main service entry point.
        /// </summary>
        public static Stream GetResponse(Stream stmIn, int flag)
        {
            XDocument docIn = XDocument.Load(stmIn);
            XDocument docOut = GetResponse(docIn, flag);
            MemoryStream mStm = new MemoryStream();
            docOut.Save(mStm);
            // Rewinds the stream so the caller reads the saved XML from its start.
            mStm.Position = 0;
            return mStm;
        }

        public static void GenerateDocumentation(string strFile)
        {
            using (FileStream fs = File.Create(strFile))
            {
                var sw = new StreamWriter(fs);
                sw.WriteLine("<html>");
                sw.WriteLine("<body>");
                foreach (string cl in classes)
                {
                    MEntObject obj = MEntObject.ByName(cl, null, null);
                    if (obj == null) continue;
                    obj.GenerateDocumentation(sw);
                }
                sw.WriteLine("</body>");
                sw.WriteLine("</html>");
                // The StreamWriter is not disposed, so this Flush pushes its buffered text into
                // the file before the using block closes it.
                sw.Flush();
            }
        }

        /// <summary>
        /// Invokes the main service entry point.
        /// </summary>
        public static void GetResponse(string infile, string outfile, int flag)
        {
            XDocument docIn = XDocument.Load(infile);
            XDocument docOut = GetResponse(docIn, flag);
            docOut.Save(outfile);
        }

        /// <summary>
        /// Invokes the main service entry point.
        /// </summary>
        public static XDocument GetResponse(XDocument docIn, int flag)
        {
            var saveCulture = Thread.CurrentThread.CurrentCulture;
            try
            {
                // Culture-dependent formatting and parsing inside the request then uses en-US, and
                // the finally block restores the caller's culture even when an exception is
                // thrown.
                System.Threading.Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
                HookUtils.ValidateLicenseEtc(null);
                var req = new Request(docIn);
                // Only bit 0 of flag is read: flag 3 gives true, flag 2 gives false.
                req.ApplyValueSemantics = (flag & 1) > 0;
                // When the request is not OK, its response is returned without calling Run.
                if (!req.OK) return req.Response.ToXml();
                req.Run();
                return req.Response.ToXml();
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = saveCulture;
            }
        }
        
        // Resolving other assemblies dynamically through our Zip-ped up Resources.
        static bool siLoaded = false;
        /// <summary>
        /// Maps an assembly name to a zip entry: a manifest line "A|B|C" stores Manifest["A"] =
        /// "C", taking the first and last fields; a line with no '|' maps to itself.
        /// </summary>
        static Dictionary<string, string> Manifest = null;
        static MemoryStream StmModules;

        private static Assembly ResolveAssembly(string name)
        {
            try
            {
                // siLoaded is set only after the manifest is fully read, so a failure part way
                // through leaves it false and the load is tried again on the next call.
                if (!siLoaded)
                {
                    Stream s = Assembly.GetExecutingAssembly().GetManifestResourceStream("NorleFen.Hook.Res.Modules.zip");
                    if (s == null) return null;
                    // Copies the resource into a MemoryStream so it can be rewound and reopened
                    // for every later lookup.
                    StmModules = new MemoryStream();
                    s.CopyTo(StmModules);
                    StmModules.Position = 0;
                    ZIPReader z = new ZIPReader(StmModules);
                    using (Stream man = z.GetStream("Manifest.dat"))
                    {
                        StreamReader sr = new StreamReader(man);
                        Manifest = new Dictionary<string, string>();
                        while (!sr.EndOfStream)
                        {
                            string s1 = sr.ReadLine();
                            string[] ss1 = s1.Split('|');
                            Manifest[ss1.First()] = ss1.Last();
                        }
                    }
                    siLoaded = true;
                }
                string resName = null;
                if (!Manifest.TryGetValue(name, out resName))
                {
                    int k = name.IndexOf(',');
                    if (k < 0) return null;
                    resName = name.Substring(0, k);
                    bool isDLL;
                    resName = Path.Combine(HookUtils.GetEnterpriseDir(iThrow: true), resName);
                    if ((isDLL = File.Exists(resName + ".dll")) == false && !File.Exists(resName + ".exe")) return null;
                    return isDLL ? Assembly.LoadFile(resName + ".dll") : Assembly.LoadFile(resName + ".exe");
                }
                // Earlier reads moved the position, so the stream is rewound before a new
                // ZIPReader opens it.
                StmModules.Position = 0;
                var resZip = new ZIPReader(StmModules);
                Assembly asmbly;
                using (Stream stm = resZip.GetStream(resName))
                    asmbly = Assembly.Load(stm.ReadAll());
                return asmbly;
            }
            catch
            {
            }
            // Any exception in the lookup ends here, and the null return tells the runtime that
            // the assembly was not found.
            return null;
        }
    }
}
