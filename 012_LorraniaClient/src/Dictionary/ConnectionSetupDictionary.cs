/*
 * Supplies the display texts for the connection setup choices, keyed by ConnectionSetupEnum. The
 * dictionary is built once, on the first read of ConnectionSetup, and that same instance is
 * returned on every later read.
 */
using System.Collections.Generic;
using Lorrania.Resources;
using static Lorrania.BusinessObjects.Enums.MiscellaneousDictionary;

namespace Lorrania.Client.Dictionary
{
    public static class ConnectionSetupDictionary
    {
        private static Dictionary<ConnectionSetupEnum, string> _connectionSetup;
        public static Dictionary<ConnectionSetupEnum, string> ConnectionSetup
        {
            get
            {
                if (_connectionSetup == null)
                {
                    _connectionSetup = new Dictionary<ConnectionSetupEnum, string>();
                    // The texts are fetched only on the first access, so later reads return the
                    // texts from that first lookup.
                    _connectionSetup.Add(ConnectionSetupEnum.UseConnection, LorraniaGUILanguage.GetGUIText("ConnectionSetupDictionary", "TrialConnection"));
                    _connectionSetup.Add(ConnectionSetupEnum.CreateNew, LorraniaGUILanguage.GetGUIText("ConnectionSetupDictionary", "CreateNew"));
                }

                return _connectionSetup;
            }
        }
    }
}
