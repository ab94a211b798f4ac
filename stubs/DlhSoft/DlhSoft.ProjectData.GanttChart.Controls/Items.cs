/*
 * Stand-in for the task, dependency and new-item classes of the DlhSoft Gantt chart library (not
 * served by any registry).
 */
using System;

namespace DlhSoft.Windows.Data
{
    public enum DependencyType
    {
    }

    public class SimpleTaskItem
    {
        public object Content { get; set; }
    }

    public class SimplePredecessorItem
    {
    }
}

namespace DlhSoft.ProjectData.Controls
{
    public delegate void NewItemEventHandler(object sender, NewItemEventArgs e);

    /// <summary>Asks for the item to add when the user creates a task or a dependency.</summary>
    public class NewItemEventArgs : EventArgs
    {
        public NewItemEventArgs(object parentItem, object parameters)
        {
            ParentItem = parentItem;
            Parameters = parameters;
        }

        public object Item { get; set; }
        public object ParentItem { get; private set; }
        public object Parameters { get; private set; }
    }

    public class TaskManager
    {
        public event NewItemEventHandler NewItem;
        public event NewItemEventHandler NewPredecessorItem;
    }
}
