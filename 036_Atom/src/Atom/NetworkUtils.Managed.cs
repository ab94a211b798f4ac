/*
 * The managed half of NetworkUtils (its native half over NetServerEnum is not in the source): the
 * domains of the current forest, SQL Server instances seen on the network, and the computers of a
 * domain (the current one when domain is null) from its directory.
 */
using System.Data.Sql;
using System.DirectoryServices;
using System.DirectoryServices.ActiveDirectory;
using System.Data;
using System.Linq;

namespace Atom
{
    public partial class NetworkUtils
    {
        public static string[] GetComputers(string domain, ComputerType type)
        {
            if (type == ComputerType.Domain)
                return Forest.GetCurrentForest().Domains.Cast<Domain>().Select(d => d.Name).ToArray();
            if (type == ComputerType.SqlServer)
                return SqlDataSourceEnumerator.Instance.GetDataSources().Rows.Cast<DataRow>()
                    .Select(r => r["InstanceName"] is string && (string)r["InstanceName"] != "" ? r["ServerName"] + "\\" + r["InstanceName"] : (string)r["ServerName"]).ToArray();
            string filter = "(objectCategory=computer)";
            if (type == ComputerType.Server)
                filter = "(&(objectCategory=computer)(operatingSystem=*Server*))";
            if (type == ComputerType.DomainController)
                filter = "(&(objectCategory=computer)(userAccountControl:1.2.840.113556.1.4.803:=8192))";
            using (var root = domain == null ? new DirectoryEntry() : new DirectoryEntry("LDAP://" + domain))
            using (var searcher = new DirectorySearcher(root, filter, new[] { "name" }))
            using (var found = searcher.FindAll())
                return found.Cast<SearchResult>().Select(r => (string)r.Properties["name"][0]).ToArray();
        }
    }
}
