using MelnoDex.Configuration;

namespace MelnoDex
{
    public enum InOutStatus
    {
        /// <summary>
        /// The in
        /// </summary>
        [StringValue("In")]
        In = 0,
        /// <summary>
        /// The out
        /// </summary>
        [StringValue("Out")]
        Out = 1,
        /// <summary>
        /// The lunch
        /// </summary>
        [StringValue("Lunch")]
        Lunch = 2,
        /// <summary>
        /// The vacation
        /// </summary>
        [StringValue("Vacation")]
        Vacation = 3,
        /// <summary>
        /// The unavailable
        /// </summary>
        [StringValue("Unavailable")]
        Unavailable = 4,
        /// <summary>
        /// The end of day
        /// </summary>
        [StringValue("End of Day")]
        EndOfDay = 5
    }
}
