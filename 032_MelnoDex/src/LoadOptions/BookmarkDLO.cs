namespace MelnoDex.LoadOptions
{
    public class BookmarkDLO : BaseDataLoadOptions<Bookmark>
    {
        /// <summary>
        /// Bookmark_User: loads bookmark with the user
        /// </summary>
        private bool _Bookmark_User { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [bookmark_ user].
        /// </summary>
        /// <value><c>true</c> if [bookmark_ user]; otherwise, <c>false</c>.</value>
        public bool Bookmark_User
        {
            get { return _Bookmark_User; }
            set { _Bookmark_User = value; }
        }

        /// <summary>
        /// Bookmark_LorraniaFolder: loads bookmark with the folder
        /// </summary>
        private bool _Bookmark_LorraniaFolder { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [bookmark_ lorrania folder].
        /// </summary>
        /// <value><c>true</c> if [bookmark_ lorrania folder]; otherwise, <c>false</c>.</value>
        public bool Bookmark_LorraniaFolder
        {
            get { return _Bookmark_LorraniaFolder; }
            set { _Bookmark_LorraniaFolder = value; }
        }
    }
}
