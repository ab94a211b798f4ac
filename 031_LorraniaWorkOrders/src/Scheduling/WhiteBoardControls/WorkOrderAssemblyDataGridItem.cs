/*
 * Presents one work order assembly as a flat row of read-only values for a data grid. Every value
 * is recomputed on each read from the wrapped assembly and its related objects, so the row keeps
 * no copies. Most getters catch any exception along that chain and return an empty string or null
 * instead. Change notices go out only when a caller invokes NotifyPropertyChanged.
 */
using System;
using Lorrania.Persistence;
using System.ComponentModel;

namespace Lorrania.WorkOrders.Scheduling.WhiteBoardControls
{
    public class WorkOrderAssemblyDataGridItem : INotifyPropertyChanged
    {
        #region Properties

        /// <summary>
        /// The row's only data; every other property reads through it on each get, and assigning it
        /// raises no change notice by itself.
        /// </summary>
        public Lorrania.BusinessObjects.WorkOrderAssembly WorkOrderAssembly { get; set; }
        public string Customer
        {
            get
            {

                // Any exception along the chain is swallowed. For example, if WorkOrder is null,
                // the NullReferenceException is caught and the cell gets an empty string.
                try
                {
                    return WorkOrderAssembly.WorkOrder.Customer.Name;
                }
                catch
                {
                }

                return "";
            }
        }

        public string PartNumber
        {
            get
            {

                try
                {
                    return WorkOrderAssembly.PartNumber;
                }
                catch
                {
                }

                return "";
            }
        }

        public string WorkOrderNumber
        {
            get
            {
                try
                {
                    return WorkOrderAssembly.WorkOrder.WorkOrderNumber;
                }
                catch
                {
                }

                return "";
            }
        }

        public string RouterNumber
        {
            get
            {

                try
                {
                    return WorkOrderAssembly.CurrentRouter.RouterNumber;
                }
                catch
                {
                }

                return "";
            }
        }

        public DateTime? DueDate
        {
            get
            {
                // Due date of the whole work order; SubDueDate reads the release's own due date
                // instead.
                try
                {
                    return WorkOrderAssembly.WorkOrder.DueDate;
                }
                catch
                {
                }

                return null;
            }
        }

        public decimal? QuantityToFabricate
        {
            get
            {
                try
                {
                    // Null when the assembly or its release is missing.
                    return WorkOrderAssembly.WorkOrderRelease.QuantityToFabricate;
                }
                catch
                {
                }

                return null;
            }
        }

        public DateTime? SubDueDate
        {
            get
            {
                try
                {
                    return WorkOrderAssembly.WorkOrderRelease.DueDate;
                }
                catch
                {
                }

                return null;
            }
        }

        public decimal? TotalEstimatedHours
        {
            get
            {
                // Read with the same catch around it as the other getters have.
                try
                {
                    return WorkOrderAssembly.TotalEstimatedHours;
                }
                catch
                {
                }

                return null;
            }
        }

        public int? Priority
        {
            get
            {
                try
                {
                    return WorkOrderAssembly.WorkOrder.Priority;
                }
                catch
                {
                }

                return null;
            }
        }

        #endregion

        #region Construction

        /// <summary>
        /// The assembly may be null; the guarded getters then return empty strings or null.
        /// </summary>
        public WorkOrderAssemblyDataGridItem(Lorrania.BusinessObjects.WorkOrderAssembly woa)
        {
            WorkOrderAssembly = woa;
        }

        #endregion

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Pass the exact property name after the underlying assembly data changes, since the
        /// computed getters cannot announce changes themselves.
        /// </summary>
        public void NotifyPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion
    }
}
