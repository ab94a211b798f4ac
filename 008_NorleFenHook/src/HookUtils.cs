/*
 * Finds the product install directory and gates DMS query helpers behind a one-time validation.
 * The static constructor gives DMS a cache factory and a non-throwing install-directory lookup.
 * The directory is cached while dms.ini exists in it; otherwise it is read again from the
 * registry. ValidateLicenseEtc must succeed once with a real client before the Query helpers work,
 * because they pass null.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Atom;
using DMSLib;

namespace NorleFen.Hook
{
  internal static class HookUtils
  {
    /// <summary>
    /// Reused only while dms.ini still exists in it.
    /// </summary>
    static string mInstallDir = "";
    /// <summary>
    /// Set only after validation succeeds; a non-empty value means later calls return at once.
    /// </summary>
    static string mClient = "";
    static HookUtils()
    {
      DMSCallbacks.InitializeCache = () => { return new Cache(); };
      // false is passed, so this callback never throws and may return an empty or incomplete path.
      DMSCallbacks.GetInstallDir = () => { return GetEnterpriseDir(false); };
    }
    public static string GetEnterpriseDir(bool iThrow = true)
    {
      //---------------------------- find install dir ---------------------------
      if (!string.IsNullOrEmpty(mInstallDir) && File.Exists(Path.Combine(mInstallDir, "dms.ini"))) return mInstallDir;
      {
        try {
          // An absent key makes OpenSubKey return null, and the call throws. The empty catch lets
          // the lookup fall through to the machine-wide key.
          mInstallDir = (string)Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Lanmetec\MEnt").GetValue("Home", "");
        }
        catch { }
        if (string.IsNullOrEmpty(mInstallDir)) {
          try {
            mInstallDir = (string)Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Lanmetec\MEnt").GetValue("Home", "");
          }
          catch { }
        }
      }
      string path = "";
      bool found = !string.IsNullOrEmpty(mInstallDir) && Directory.Exists(mInstallDir) && File.Exists(path = Path.Combine(mInstallDir, "dms.ini"));
      // With iThrow false, whatever was read is returned, even an empty path or a directory
      // without dms.ini.
      if (iThrow && !found) throw new EnterpriseNotInstalledException();
      return mInstallDir;
    }
    /// <summary>
    /// The checks run in this order: install directory, server reachability, client assignment,
    /// schema version. mClient is set last, so a failed check leaves the process unvalidated, and
    /// the next call retries everything.
    /// </summary>
    public static void ValidateLicenseEtc(string client)
    {
      if (!string.IsNullOrEmpty(mClient)) return;
      if (client == null) throw new ArgumentNullException("client");
      GetEnterpriseDir();
      if (!DMS.IsDMSServerVisible()) throw new ServerConnectionException();
      DMS.ClientApp = client;
      if (MEntUtil.GetTargetSchemaVersion() != MEntUtil.GetInstalledSchemaVersion()) {
        throw new SchemaVersionMismatchException();
      }
      mClient = client;
    }
    public static List<PropertyBag> Query(string query)
    {
      // Before a successful validation, the null client makes this throw ArgumentNullException.
      ValidateLicenseEtc(null);
      var dt = DMS.Query(query);
      // A null table gives a null list rather than an empty one.
      return dt == null ? null : DataUtil.GetPropertyBags(dt);
    }
    public static List<T> QueryCol<T>(string query)
    {
      ValidateLicenseEtc(null);
      return DMS.QueryCol<T>(query);
    }
    public static List<object> QueryRow(string query)
    {
      ValidateLicenseEtc(null);
      return DMS.QueryRowLite(query);
    }
    public static T Query<T>(string query)
    {
      ValidateLicenseEtc(null);
      return DMS.Query<T>(query);
    }
  }
  public class SchemaVersionMismatchException : MEntException
  {
    internal SchemaVersionMismatchException()
      : base() {
    }
    public override string Message {
      get {
        return "The target schema version is different from installed. Please upgrade.";
      }
    }
  }
  public class UnrecognizedEnterpriseClientException : MEntException
  {
    string Client;
    internal UnrecognizedEnterpriseClientException(string client)
      : base() {
      Client = client == null ? "" : client;
    }
    public override string Message {
      get {
        return "Unknown Enterprise client " + Client;
      }
    }
  }
  public class InvalidEnterpriseUserException : MEntException
  {
    string User;
    internal InvalidEnterpriseUserException(string user)
      : base() {
      User = user == null ? "" : user;
    }
    public override string Message {
      get {
        return "Invalid Enterprise user " + User;
      }
    }
  }
  public class EnterpriseNotInstalledException : MEntException
  {
    public override string Message {
      get {
        return "Enterprise is not installed on this system.";
      }
    }
    public EnterpriseNotInstalledException()
      : base() {
    }
  }
  public class ServerConnectionException : MEntException
  {
    public override string Message {
      get {
        return "Enterprise server can not be connected.";
      }
    }
    public ServerConnectionException()
      : base() {
    }
  }
}
