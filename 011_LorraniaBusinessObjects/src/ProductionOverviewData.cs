namespace Lorrania.BusinessObjects
{
    /// <summary>
    /// Row of the production overview: an employee and whether they are clocked in and into a job.
    /// </summary>
    public class ProductionOverviewData
    {
        public int EmployeeId { get; set; }
        public string EmployeeFirstName { get; set; }
        public string EmployeeLastName { get; set; }
        public bool EmployeeNotClockedIn { get; set; }
        public bool EmployeeInButNotClockedIntoJob { get; set; }
    }
}
