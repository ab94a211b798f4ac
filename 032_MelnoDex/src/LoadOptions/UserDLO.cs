namespace MelnoDex.LoadOptions
{
    public class UserDLO : BaseDataLoadOptions<User>
    {
        /// <summary>
        /// User_Organization: Only loads user and its organization
        /// </summary>
        /// <value>
        ///   <c>true</c> if [user_ organization]; otherwise, <c>false</c>.
        /// </value>
        private bool _User_Organization { get; set; }
        public bool User_Organization 
        {
            get { return _User_Organization; }
            set { _User_Organization = value; }
        }
        
        /// <summary>
        /// User_UserOption: Only loads user and user options(of this user)
        /// </summary>
        /// <value>
        ///   <c>true</c> if [user_ user option]; otherwise, <c>false</c>.
        /// </value>
        private bool _User_UserOption { get; set; }
        public bool User_UserOption
        {
            get { return _User_UserOption; }
            set { _User_UserOption = value; }
        }

        /// <summary>
        /// User_UserPermission: Only loads user and user permissions(of this user)
        /// </summary>
        /// <value>
        ///   <c>true</c> if [user_ user permission]; otherwise, <c>false</c>.
        /// </value>
        private bool _User_UserPermission { get; set; }
        public bool User_UserPermission
        {
            get { return _User_UserPermission; }
            set { _User_UserPermission = value; }
        }
    }
}
