namespace MelnoDex.LoadOptions
{
    public class WorkflowDLO : BaseDataLoadOptions<Workflow>
    {
        /// <summary>
        /// loads workflow with its user
        /// </summary>
        private bool _Workflow_User { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [workflow_ user].
        /// </summary>
        /// <value><c>true</c> if [workflow_ user]; otherwise, <c>false</c>.</value>
        public bool Workflow_User
        {
            get { return _Workflow_User; }
            set { _Workflow_User = value; }
        }
    }
}
