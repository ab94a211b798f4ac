/*
 * Keeps each user's work-order collection preferences in an XML file in the user documents
 * directory: a history count, whether the recent list is expanded, and the recently used work
 * centers. The file holds one root element with a User_<id> child per user. The constructor fixes
 * the current user's id and loads at once. LoadSettings keeps the parsed document, and
 * SaveSettings writes into that same document, so other users' sections and other divisions' work
 * centers survive a save. Only the current division's work centers are loaded, and a save replaces
 * only that division's entries.
 */
using System.Collections.ObjectModel;
using System.IO;
using System.Xml;
using Lorrania.BusinessObjects;
using Lorrania.Client;
using Lorrania.Client.UIManager;
using CysaVio;

namespace Lorrania.Kiosk.WorkOrderPages
{
    public class WOCollectionMainSettings
    {
        private static string SETTINGS_FILEPATH = "WOCollectionMainSettings.xml";
        private static string SETTINGS_FULLPATH = ZalteVex.DIR_USER_DOCUMENTS + SETTINGS_FILEPATH;

        #region Constants
        private const string RootNode = "WOCollectionMainSettings";
        private const string UserNode = "User_";

        private const string NumberOfHistoryNode = "NumberOfHistory";
        private const string IsRecentExpandedNode = "IsRecentExpanded";
        private const string RecentWorkCentersNode = "RecentWorkCenters";
        private const string WorkCenterNode = "WorkCenter";
        private const string WorkCenterIDNode = "WorkCenterID";
        private const string WorkCenterDescriptionNode = "WorkCenterDescriptionNode";
        private const string WorkCenterDivisionIDNode = "WorkCenterDivisionID";
        #endregion

        #region Variable Declarations
        private int _userID = -1;
        private XmlDocument _xmlDocument = null;
        #endregion

        #region Public Properties
        /// <summary>
        /// Default when there is no file or no user section; a present but unparsable value becomes
        /// 0, because TryParse writes 0 on failure.
        /// </summary>
        public int NumberOfHistory = 10;
        public bool IsRecentExpanded = false;

        /// <summary>
        /// Filled by LoadSettings with the current division's entries and written back by
        /// SaveSettings; items are appended without clearing, so each extra LoadSettings call adds
        /// to the list.
        /// </summary>
        public ObservableCollection<WorkCenter> RecentWorkCenters = new ObservableCollection<WorkCenter>();
        #endregion

        #region Constructor
        public WOCollectionMainSettings()
        {
            // The user id is fixed here, so a later change of user does not change which section
            // is read or written.
            this._userID = UIManager.UIManager.CurrentUserContext.CurrentUser.Id;

            this.LoadSettings();
        }
        #endregion

        #region Public Methods
        public void LoadSettings()
        {
            try
            {
                if (File.Exists(SETTINGS_FULLPATH))
                {
                    this._xmlDocument = new XmlDocument();
                    this._xmlDocument.Load(SETTINGS_FULLPATH);

                    // Looks up the path WOCollectionMainSettings/User_<id>, for example
                    // WOCollectionMainSettings/User_42 for user 42.
                    XmlNode userNode = this._xmlDocument.SelectSingleNode(RootNode + @"/" + UserNode + this._userID);
                    if (userNode != null)
                    {
                        // Child elements are looked up by name; if one is missing, the access
                        // throws, the catch below ends loading, and whatever was already read is
                        // kept.
                        XmlElement numberOfHistoryNode = userNode[NumberOfHistoryNode];
                        int.TryParse(numberOfHistoryNode.InnerText, out this.NumberOfHistory);

                        XmlElement isRecentExpandedNode = userNode[IsRecentExpandedNode];
                        bool.TryParse(isRecentExpandedNode.InnerText, out this.IsRecentExpanded);

                        XmlElement recentWorkCenters = userNode[RecentWorkCentersNode];
                        foreach (XmlNode node in recentWorkCenters.ChildNodes)
                        {
                            WorkCenter wc = new WorkCenter();
                            int ID = 0;
                            int.TryParse(node[WorkCenterIDNode].InnerText, out ID);
                            int divisionFK = 0;
                            int.TryParse(node[WorkCenterDivisionIDNode].InnerText, out divisionFK);
                            wc.Id = ID;
                            wc.DivisionFK = divisionFK;
                            wc.Description = node[WorkCenterDescriptionNode].InnerText;

                            // Entries of other divisions stay in the document but not in the list;
                            // with current division 7, a stored center of division 3 is skipped
                            // here yet written back unchanged on save.
                            if (wc.DivisionFK == UIManager.UIManager.CurrentUserContext.CurrentDivision.Id && (wc.DivisionFK != null))
                            {
                                this.RecentWorkCenters.Add(wc);
                            }
                        }
                    }
                }
            }
            catch
            {
                if (this._xmlDocument != null && this._xmlDocument.DocumentElement == null)
                {
                    this._xmlDocument = null;
                }
            }
        }
        public void SaveSettings()
        {
            try
            {
                // Null when LoadSettings found no file; a fresh document with only the root
                // element is then built.
                if (this._xmlDocument == null)
                {
                    this._xmlDocument = new XmlDocument();
                    XmlElement root = this._xmlDocument.CreateElement(RootNode);
                    this._xmlDocument.AppendChild(root);
                }
                XmlElement documentRoot = this._xmlDocument.DocumentElement;
                // Reusing the loaded document leaves every other user's section untouched.
                XmlElement userNode = documentRoot[UserNode + this._userID];
                if (userNode == null)
                {
                    userNode = this._xmlDocument.CreateElement(UserNode + this._userID);
                    documentRoot.AppendChild(userNode);
                }

                XmlElement numberOfHistoryNode = userNode[NumberOfHistoryNode];
                if (numberOfHistoryNode == null)
                {
                    numberOfHistoryNode = this._xmlDocument.CreateElement(NumberOfHistoryNode);
                    userNode.AppendChild(numberOfHistoryNode);
                }
                numberOfHistoryNode.InnerText = this.NumberOfHistory.ToString();

                XmlElement isRecentExpandedNode = userNode[IsRecentExpandedNode];
                if (isRecentExpandedNode == null)
                {
                    isRecentExpandedNode = this._xmlDocument.CreateElement(IsRecentExpandedNode);
                    userNode.AppendChild(isRecentExpandedNode);
                }
                isRecentExpandedNode.InnerText = this.IsRecentExpanded.ToString();

                XmlElement recentWorkCentersNode = userNode[RecentWorkCentersNode];
                if (recentWorkCentersNode == null)
                {
                    recentWorkCentersNode = this._xmlDocument.CreateElement(RecentWorkCentersNode);
                    userNode.AppendChild(recentWorkCentersNode);
                }

                // Compared as text against each stored WorkCenterDivisionID, so a node saved with
                // an empty division ID never matches and is kept.
                string currentDivisionID = UIManager.UIManager.CurrentUserContext.CurrentDivision.Id.ToString();
                //clean records of the same division ID
                for (int i = recentWorkCentersNode.ChildNodes.Count - 1; i >= 0; i--)
                {
                    // The loop runs backwards so that removing a child does not shift the nodes
                    // still to be visited. Example: children for divisions 7, 3, 7 with current
                    // division 7 leave only the 3.
                    XmlNode node = recentWorkCentersNode.ChildNodes[i];
                    if (node[WorkCenterDivisionIDNode].InnerText == currentDivisionID)
                    {
                        recentWorkCentersNode.RemoveChild(node);
                    }
                }
                //end of cleaning records

                //add the records of the current division only
                foreach (WorkCenter workCenter in RecentWorkCenters)
                {
                    XmlElement workCenterNode = this._xmlDocument.CreateElement(WorkCenterNode);
                    XmlElement workCenterIDNode = this._xmlDocument.CreateElement(WorkCenterIDNode);
                    XmlElement workCenterDescriptionNode = this._xmlDocument.CreateElement(WorkCenterDescriptionNode);
                    XmlElement workCenterDivisionIDNode = this._xmlDocument.CreateElement(WorkCenterDivisionIDNode);

                    workCenterIDNode.InnerText = workCenter.Id.ToString();
                    workCenterDescriptionNode.InnerText = workCenter.Description;
                    // A null DivisionFK leaves the element empty, which LoadSettings parses back
                    // as division 0.
                    if (workCenter.DivisionFK != null)
                    { workCenterDivisionIDNode.InnerText = workCenter.DivisionFK.ToString(); }

                    workCenterNode.AppendChild(workCenterIDNode);
                    workCenterNode.AppendChild(workCenterDescriptionNode);
                    workCenterNode.AppendChild(workCenterDivisionIDNode);

                    recentWorkCentersNode.AppendChild(workCenterNode);
                }
                //end of adding the records

                this._xmlDocument.Save(SETTINGS_FULLPATH);
            }
            catch (System.Exception ex)
            {
                // Any failure while building or saving is shown, and the settings file is kept.
                UIManager.UIManager.ShowErrorMessageBox(ex.Message);
            }
        }
        #endregion
    }
}
