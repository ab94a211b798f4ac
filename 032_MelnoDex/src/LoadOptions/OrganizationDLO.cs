/*
 * Holds a single load flag for Organization. Its private auto-property starts false, so the option
 * is off by default.
 */
namespace MelnoDex.LoadOptions
{
    public class OrganizationDLO : BaseDataLoadOptions<Organization>
    {
        /// <summary>
        /// Load organization with its country
        /// </summary>
        private bool _Organization_Country { get; set; }
        public bool Organization_Country
        {
            get { return _Organization_Country; }
            set { _Organization_Country = value; }
        }
    }
}
