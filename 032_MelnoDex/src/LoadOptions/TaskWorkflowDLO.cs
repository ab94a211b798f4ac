namespace MelnoDex.LoadOptions
{
    /// <summary>
    /// Class TaskWorkflowDLO.
    /// </summary>
    public class TaskWorkflowDLO : BaseDataLoadOptions<TaskWorkflow>
    {

        /// <summary>
        /// The _ task workflow_ task
        /// </summary>
        private bool _TaskWorkflow_Task;

        /// <summary>
        /// The _ task workflow_ user
        /// </summary>
        private bool _TaskWorkflow_User;

        /// <summary>
        /// Gets or sets a value indicating whether [task workflow_ task].
        /// </summary>
        /// <value><c>true</c> if [task workflow_ task]; otherwise, <c>false</c>.</value>
        public bool TaskWorkflow_Task
        {
            get { return _TaskWorkflow_Task; }
            set { _TaskWorkflow_Task = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [task workflow_ user].
        /// </summary>
        /// <value><c>true</c> if [task workflow_ user]; otherwise, <c>false</c>.</value>
        public bool TaskWorkflow_User
        {
            get { return _TaskWorkflow_User; }
            set { _TaskWorkflow_User = value; }
        }

    }
}
