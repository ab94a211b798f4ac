/*
 * Assigns an integer code to each project and turns a code back into its name with GetProjectName.
 */
using Lorrania.BusinessObjects.Utilities;

namespace Lorrania.BusinessObjects.Code
{
	public class ProjectCode
	{
		/// <summary>
		/// The codes are distinct powers of two, so no two share a bit.
		/// </summary>
		public const int DrameTec = 1;
		public const int Quoting = 2;
		public const int TimeClock = 4;
		public const int PreventiveMaintenance = 8;


        /// <summary>
        /// Gets the projects name based on the project code. This will perform a lookup and return an empty string if the project code is not found.
        /// </summary>
        /// <param name="projectCode">The project code.</param>
        /// <returns></returns>
        public static string GetProjectName(int projectCode)
        {
            // Matches single codes only: a sum such as 3, made of 1 and 2, falls to default and
            // returns an empty string, as do 0 and any unlisted value.
            switch (projectCode)
            {
                case DrameTec:
                    return "DRAMETEC";
                case Quoting:
                    return "MIEQUOTEIT";
                case TimeClock:
                    return "MIETIMECLOCK";
                case PreventiveMaintenance:
                    return "MIEMAINTENANCE";
                default:
                    return "";
            }
        }
	}
}
