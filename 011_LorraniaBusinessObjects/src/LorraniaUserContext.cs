/*
 * Stores per-user session values in plain fields and auto-properties with no validation or logic,
 * so every getter returns exactly what was last assigned.
 */
using System;
using System.Data.SqlClient;

namespace Lorrania.BusinessObjects
{
    public class LorraniaUserContext 
    {
        

        private User _user;
        private Division _currentDivision;
        /// <summary>
        /// Starts at -1, unlike the search integers below, which start at 0.
        /// </summary>
        private int _project = -1;

        /// <summary>
        /// Leaves CurrentUser and CurrentDivision null until they are assigned.
        /// </summary>
        public LorraniaUserContext()
        {
        }
        
        public LorraniaUserContext(IUser usr)
        {
            // A direct cast: an IUser that is not a User throws InvalidCastException, while null
            // is stored as null.
            _user = (User)usr;
        }

        public User CurrentUser
        {
            get
            {
                return _user;
            }
            set
            {
                _user = value;
            }
        }

        public Division CurrentDivision
        {
            get
            {
                return _currentDivision;
            }
            set
            {
                _currentDivision = value;
            }
        }

        public int Project
        {
            get
            {
                return _project;
            }
            set
            {
                _project = value;
            }
        }

        // Search State for Item Search UL

        public int ItemSearchType { get; set; }
        /// <summary>
        /// These auto-properties start at 0 and false until assigned.
        /// </summary>
        public int ItemSearchBy { get; set; }
        public int ItemSearchAt { get; set; }
        public Boolean ItemSearchIncludeArchived { get; set; }

        // Search State for Quote Search UL

        public int QuoteSearchType { get; set; }
        public int QuoteSearchBy { get; set; }
        public int QuoteSearchAt { get; set; }
        public Boolean QuoteSearchIncludeArchived { get; set; }

        // Search State for Router Search UL

        public int RouterSearchType { get; set; }
        /// <summary>
        /// Typed as an enum, unlike the int SearchBy values of the item and quote searches.
        /// </summary>
        public Enums.RouterDictionary.RouterSearchByEnum RouterSearchBy { get; set; }
        public int RouterSearchAt { get; set; }
        public Boolean RouterSearchIncludeArchived { get; set; }
    }
}
