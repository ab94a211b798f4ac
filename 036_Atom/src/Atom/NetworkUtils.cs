namespace Atom
{
    /// <summary>Contains function for interrogating the Windows network of computers</summary>
    public partial class NetworkUtils
    {
        /// <summary>
        /// Returns a string[] of the domains visible to the caller on the Windows Network
        /// </summary>
        public static string[] GetDomains()
        {
            string[] domains = GetComputers(null, ComputerType.Domain);
            return domains;
        }
    }
}
