/*
 * Carries the state of one file search: the user it runs for, free text, an optional project and
 * folder scope, a list of condition rows and five shortcut flags, plus lists that receive the NSE
 * items and folders that are found. Setting any shortcut flag to true also raises
 * SpecialSearchSet, but setting a flag back to false never lowers it. After true and then false,
 * SpecialSearchSet stays true until it is set to false directly. No search runs here; the result
 * lists start null and are left for other code to fill.
 */
using System.Collections.Generic;
using MelnoDex;
using NSE = LogicNP.EZNamespaceExtensions;

namespace CysaVio.Searching
{
    public class FileFilter
    {
        public List<NSE.NSEItem> SearchResultFileItems;
        public List<NSE.NSEFolder> SearchResultFolderItems;
        public List<SearchCondition> searchConditions;
        public User currentUser;
        string _TextSearch;
        LorraniaProject _LorraniaProject;
        LorraniaFolder _LorraniaFolder;
        /// <summary>
        /// Starts false and changes only through SpecialSearchSet or when a shortcut flag is set to
        /// true.
        /// </summary>
        bool _SpecialSearchSet;
        public string TextSearch
        {
            get { return _TextSearch; }
            set { _TextSearch = value; }
        }
        public LorraniaProject LorraniaProject
        {
            get { return _LorraniaProject; }
            set { _LorraniaProject = value; }
        }
        public LorraniaFolder LorraniaFolder
        {
            get { return _LorraniaFolder; }
            set { _LorraniaFolder = value; }
        }

        public bool SpecialSearchSet
        {
            get { return _SpecialSearchSet; }
            set { _SpecialSearchSet = value; }
        }

        bool _filesCheckedOutToMe = false;
        bool _filesWatchedByMe = false;
        bool _filesAssignedToMe = false;
        bool _filesWorkflowRejected = false;
        bool _filesWorkflowInProgress = false;

        /// <summary>
        /// All five flag setters follow the same pattern: store the value, and on true also set
        /// SpecialSearchSet. Turning on several flags simply leaves it true.
        /// </summary>
        public bool AllFilesCheckedOutToMe
        {
            get { return _filesCheckedOutToMe; }
            set
            {
                _filesCheckedOutToMe = value;
                if (value)
                    SpecialSearchSet = true;
            }
        }
        public bool AllFilesWatchedByMe
        {
            get { return _filesWatchedByMe; }
            set
            {
                _filesWatchedByMe = value;
                if (value)
                    SpecialSearchSet = true;
            }
        }
        public bool AllFilesAssignedToMe
        {
            get { return _filesAssignedToMe; }
            set
            {
                _filesAssignedToMe = value;
                if (value)
                    SpecialSearchSet = true;
            }
        }
        public bool AllFilesWorkflowRejected
        {
            get { return _filesWorkflowRejected; }
            set
            {
                _filesWorkflowRejected = value;
                if (value)
                    SpecialSearchSet = true;
            }
        }
        public bool AllFilesWorkflowInProgress
        {
            get { return _filesWorkflowInProgress; }
            set
            {
                _filesWorkflowInProgress = value;
                if (value)
                    SpecialSearchSet = true;
            }
        }

        /// <summary>
        /// Sets only currentUser; every other field keeps its default, so the lists and scopes are
        /// null and the flags are false.
        /// </summary>
        public FileFilter(User currentUser)
        {
            this.currentUser = currentUser;
        }
    }
}
