/*
 * Holds an empty static DataTable and a server-name lookup that returns null without querying
 * anything.
 */
using System.Data;
using Microsoft.Win32;
using System.Collections;

namespace DorteTia.Utilities
{
	internal class SystemUtil
	{
        private static DataTable dtServers = new DataTable();

        public static ArrayList GetSQLServerNames()
        {
            return null;
        }
	} // class SystemUtil
} // namespace DorteTia.Utilities
