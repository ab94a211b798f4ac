using System;
using System.Management;

namespace SQLTools
{
    public class SQLServerDetector
    {
        /// <summary>
        /// Uses wmi to catch if SQL Server Express is installed on the system and if if service pack 1 is installed also
        /// </summary>
        /// <returns>true if Express edition with service pack 1 is installed</returns>
        public static bool isExpressInstalled()
        {
            bool isExpress = false;
            bool hasSP1 = false;

            try
            {
                using (var wmi = new ManagementObjectSearcher(@"root\Microsoft\SqlServer\ComputerManagement", "select * from SqlServiceAdvancedProperty"))
                using (var results = wmi.Get())
                {
                if (results.Count == 0) return false;
                foreach (var service in results)
                {
                    switch (service["PropertyName"].ToString())
                    {
                        // instalation edition
                        case ("SKUNAME"):
                            isExpress = service["PropertyStrValue"].ToString().Contains("Express Edition");
                            break;
                        // sp level
                        case ("SPLEVEL"):
                            hasSP1 = Int32.Parse(service["PropertyNumValue"].ToString()) >= 1;
                            break;
                        // instance
                        case ("INSTANCE"):
                            string instance = service["Instance"].ToString();
                            break;
                    }
                }

                return (isExpress && hasSP1) ? true : false;
                }
            }
            catch (ManagementException e)
            {
                Console.WriteLine("Error: " + e.ErrorCode + ", " + e.Message);
                return false;
            }
        }
    }
}
