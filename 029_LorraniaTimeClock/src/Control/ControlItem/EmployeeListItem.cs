using Lorrania.BusinessObjects;
using System;

namespace Lorrania.TimeClock.Control.ControlItem
{
    /// <summary>
    /// This is the data source holder class for building display items for main employeeles list
    /// in the employee on duty control. 
    /// </summary>
    public class EmployeeListItem
    {
        public User User
        {
            get;
            set;
        }

        public string FirstName
        {
            get;
            set;
        }

        public string LastName
        {
            get;
            set;
        }

        public Nullable<Boolean> EmployeeClockInState
        {
            get;
            set;
        }
    }
}
