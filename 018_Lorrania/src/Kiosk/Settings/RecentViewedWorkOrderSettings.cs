/*
 * Keeps each kiosk user's recently viewed work orders in memory and persists them to an XML file
 * in the user documents folder. LoadSettings records the current user's id, clears the list, and
 * refills it only with saved entries from the current division. AddWorkOrder moves an order to the
 * front of the list. SaveSettings reuses the loaded document, replaces only the current division's
 * entries under that user, and keeps all other users' and divisions' entries. LoadSettings should
 * run before SaveSettings; otherwise the user id is still -1 and a new document is built.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Lorrania.Client;
using Lorrania.Client.UIManager;
using System.Xml;
using Lorrania.BusinessObjects;
using CysaVio;
using System.Collections.ObjectModel;

namespace Lorrania.Kiosk.Settings
{
    public class RecentViewedWorkOrderSettings
    {
        public static RecentViewedWorkOrderSettings MainRecentViewedWorkOrderSettings = new RecentViewedWorkOrderSettings();

        public int NumberOfHistory = 10;
        #region Settings var

        private static string SETTINGS_FILEPATH = "KioskRecentWorkOrders.xml";
        private static string SETTINGS_FULLPATH = ZalteVex.DIR_USER_DOCUMENTS + SETTINGS_FILEPATH;
        /// <summary>
        /// The user element name is this prefix plus the id, so user 42 is stored under User_42.
        /// </summary>
        private const string UserNode = "User_";

        private const string RootNode = "RecentViewedWorkOrderSettings";
        private const string RecentWorkOrdersNode = "RecentWorkOrders";
        private const string WorkOrderNode = "WorkOrder";
        private const string WorkOrderDivisionIDNode = "WorkOrderDivisionID";
        private const string WorkOrderIDNode = "WorkOrderID";

        /// <summary>
        /// Stays -1 until LoadSettings reads the current user.
        /// </summary>
        private int _userID = -1;
        #endregion

        public ObservableCollection<WorkOrder> RecentWorkOrders = new ObservableCollection<WorkOrder>();

        /// <summary>
        /// Kept from load to save so that entries this instance does not hold in its list are
        /// written back unchanged.
        /// </summary>
        private XmlDocument _xmlDocument;

        public RecentViewedWorkOrderSettings()
        {
        }

        public void AddWorkOrder(WorkOrder workOrder)
        {
            // When no order has the same Id, FirstOrDefault gives null and Remove does nothing.
            // Otherwise the old copy is dropped, so each Id appears once and the newest is at
            // index 0.
            RecentWorkOrders.Remove(RecentWorkOrders.Where(wo => wo.Id == workOrder.Id).FirstOrDefault());
            RecentWorkOrders.Insert(0, workOrder);
        }

        public  void LoadSettings()
        {
            _userID = UIManager.UIManager.CurrentUserContext.CurrentUser.Id;
            RecentWorkOrders.Clear();
            try
            {
                if (File.Exists(SETTINGS_FULLPATH))
                {
                    _xmlDocument = new XmlDocument();
                    // With no resolver, loading does not fetch external DTDs or entities.
                    _xmlDocument.XmlResolver = null;
                    _xmlDocument.Load(SETTINGS_FULLPATH);
                    // For user 42 the path is RecentViewedWorkOrderSettings/User_42.
                    XmlNode userNode = _xmlDocument.SelectSingleNode(RootNode + "/" + UserNode + _userID);
                    if (userNode != null)
                    {
                        XmlElement recentWorkOrdersNode = userNode[RecentWorkOrdersNode];
                        WorkOrder wo;
                        int idTemp = 0, wokIDTemp;
                        foreach (XmlNode workOrderNode in recentWorkOrdersNode.ChildNodes)
                        {
                            wo = new WorkOrder();
                            idTemp = 0; // clean it
                            // TryParse yields 0 when the text is not a number.
                            int.TryParse(workOrderNode[WorkOrderIDNode].InnerText, out idTemp);
                            wokIDTemp = 0;
                            int.TryParse(workOrderNode[WorkOrderDivisionIDNode].InnerText, out wokIDTemp);
                            wo.Id = idTemp;
                            wo.DivisionFK = wokIDTemp;
                            // Entries from other divisions are skipped here but stay in the
                            // document, so SaveSettings writes them back.
                            if (wo.DivisionFK == UIManager.UIManager.CurrentUserContext.CurrentDivision.Id && wo.DivisionFK != null)
                            { RecentWorkOrders.Add(wo); }

                        }
                    }

                }
            }
            catch
            {
                // If loading failed before a root element existed, the document is dropped so that
                // SaveSettings starts a fresh one. Any exception is swallowed, and the list keeps
                // whatever was added before the failure.
                if (_xmlDocument != null && _xmlDocument.DocumentElement == null)
                {
                    _xmlDocument = null;
                }
            }
        }

        public void SaveSettings()
        {
            try 
	        {
                // There is no loaded document, either because the file was missing or because
                // loading failed, so a new one with just the root is built.
                if (_xmlDocument == null)
                {
                    _xmlDocument = new XmlDocument();

                    XmlElement rootNode = _xmlDocument.CreateElement(RootNode);
                    _xmlDocument.AppendChild(rootNode);
                }

                XmlElement topRootNode = _xmlDocument.DocumentElement;

                // The element indexer returns the first child with that name, or null when there
                // is none.
                XmlElement currentUserNode = topRootNode[UserNode + _userID];
                if (currentUserNode == null)
                {
                    currentUserNode = _xmlDocument.CreateElement(UserNode + _userID);
                    topRootNode.AppendChild(currentUserNode);
                }

                XmlElement recentWorkOrdersNode = currentUserNode[RecentWorkOrdersNode];
                if (recentWorkOrdersNode == null)
                {
                    recentWorkOrdersNode = _xmlDocument.CreateElement(RecentWorkOrdersNode);
                    currentUserNode.AppendChild(recentWorkOrdersNode);
                }

                // we need to maintain recent work order's for division other than the only the current one.
                // So first remove all the recent work order's node that's in current division
                string currentDivisionId = UIManager.UIManager.CurrentUserContext.CurrentDivision.Id.ToString();

                // The loop runs backwards so that removing a child does not shift the indexes
                // still to be visited.
                for (int i = recentWorkOrdersNode.ChildNodes.Count - 1; i >= 0; i--)
                {
                    XmlNode workOrderNode = recentWorkOrdersNode.ChildNodes[i];
                    if (workOrderNode[WorkOrderDivisionIDNode].InnerText == currentDivisionId)
                    {
                        recentWorkOrdersNode.RemoveChild(workOrderNode);
                    }
                }

                // than re-create it
                foreach (WorkOrder wo in RecentWorkOrders)
                {
                    // New entries are appended after the kept entries from other divisions, in
                    // list order, so the most recent comes first.
                    XmlElement workOrderNode = _xmlDocument.CreateElement(WorkOrderNode);
                    XmlElement workOrderIDNode = _xmlDocument.CreateElement(WorkOrderIDNode);
                    XmlElement workOrderDivisionIDNode = _xmlDocument.CreateElement(WorkOrderDivisionIDNode);

                    workOrderIDNode.InnerText = wo.Id.ToString();
                    // A null division leaves the element empty, which reads back as 0 on load.
                    if (wo.DivisionFK != null)
                    {
                        workOrderDivisionIDNode.InnerText = wo.DivisionFK.ToString();
                    }
                    workOrderNode.AppendChild(workOrderIDNode);
                    workOrderNode.AppendChild(workOrderDivisionIDNode);
                    recentWorkOrdersNode.AppendChild(workOrderNode); 
                }
                // The whole file is overwritten with the document.
                _xmlDocument.Save(SETTINGS_FULLPATH);
	        }
	        catch (System.Exception ex)
	        {
                // Failures are shown to the user in a message box and not rethrown.
                UIManager.UIManager.ShowErrorMessageBox(ex.Message);
	        }
        }
    }
}
