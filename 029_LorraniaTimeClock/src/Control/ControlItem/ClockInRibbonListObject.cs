using System;

namespace Lorrania.TimeClock.Control.ControlItem
{
    /// <summary>
    /// This is the data source holder class for building display items for the list
    /// drop down in the ClockIn ribbon control.
    /// </summary>
    public class ClockInRibbonListObject
    {
        /// <summary>
        /// Gets or sets the type of the clock in.
        /// </summary>
        /// <value>The type of the clock in.</value>
        public string ClockInType { get; set; }

        /// <summary>
        /// Gets or sets the clock in time.
        /// </summary>
        /// <value>The clock in time.</value>
        public DateTime ClockInTime { get; set; }
    }
}
