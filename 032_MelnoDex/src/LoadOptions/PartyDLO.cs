namespace MelnoDex.LoadOptions
{
    public class PartyDLO : BaseDataLoadOptions<Party>
    {
        /// <summary>
        /// Party_Organization: Loads Party with its organization
        /// </summary>
        private bool _Party_Organization { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [party_ organization].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [party_ organization]; otherwise, <c>false</c>.
        /// </value>
        public bool Party_Organization
        {
            get { return _Party_Organization; }
            set { _Party_Organization = value; }
        }

        /// <summary>
        /// Party_AssignedTo: Loads Party with assigned to user 
        /// </summary>
        private bool _Party_AssignedTo { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [party_ assigned to].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [party_ assigned to]; otherwise, <c>false</c>.
        /// </value>
        public bool Party_AssignedTo
        {
            get { return _Party_AssignedTo; }
            set { _Party_AssignedTo = value; }
        }
    }
}
