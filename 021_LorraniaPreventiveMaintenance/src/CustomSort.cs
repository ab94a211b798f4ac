#region

using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Controls;
using Lorrania.BusinessObjects;

#endregion

namespace Lorrania.PreventiveMaintenance
{
    /// <summary>
    ///     Defines a custom sort for a DataGridColumn
    /// </summary>
    public class CustomSort : IComparer
    {
        /// <summary>
        ///     Constructor to set private values
        /// </summary>
        /// <param name="direction">The sort direction</param>
        /// <param name="column">The column to be sorted</param>
        public CustomSort(ListSortDirection direction, DataGridColumn column)
        {
            this.Direction = direction;
            this.Column = column;
        }

        /// <summary>
        ///     Gets the sort direction
        /// </summary>
        public ListSortDirection Direction
        {
            get;
            private set;
        }

        /// <summary>
        ///     Gets the column to be sorted
        /// </summary>
        public DataGridColumn Column
        {
            get;
            private set;
        }

        /// <summary>
        ///     Custom compare routine for string values
        /// </summary>
        private int StringCompare(string s1, string s2)
        {
            if (this.Direction == ListSortDirection.Ascending)
                return s1.CompareTo(s2);
            return s2.CompareTo(s1);
        }
        #region IComparer Members

        /// <summary>
        ///     Compares two objects and returns an integer indicating whether one is greater than, less than or equal to the
        ///     other.
        /// </summary>
        /// <param name="X">The first object</param>
        /// <param name="Y">The second object</param>
        /// <returns>A 32-bit signed integer indicating the relationship between the compared objects</returns>
        int IComparer.Compare(object X, object Y)
        {
            //Check to see if we are sorting the Machine Type column and the two objects are NOT null
            if (Column.SortMemberPath.ToString().IndexOf(".MachineType") > 0 && X != null && Y != null)
            {
                //Storage places for the string values of MachineType.Description for these two objects
                string s1, s2;

                //Get the two MachineType objects
                MachineType m1 = ((MachineMaintenanceScheduleWorkOrder)X).Machine.MachineType;
                MachineType m2 = ((MachineMaintenanceScheduleWorkOrder)Y).Machine.MachineType;

                //Check to see if either are null
                s1 = (null != m1)
                         ? s1 = m1.Description
                         : s1 = string.Empty;
                s2 = (null != m2)
                         ? s2 = m2.Description
                         : s2 = string.Empty;

                //Compare the two strings using our own algorithm
                return StringCompare(s1, s2);
            }
            return 0; //We can't sort
        }
        #endregion
    }
}
