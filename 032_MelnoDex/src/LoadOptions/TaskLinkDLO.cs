namespace MelnoDex.LoadOptions
{
    public class TaskLinkDLO : BaseDataLoadOptions<TaskLink>
    {
        /// <summary>
        /// TaskLink_LorraniaFile: load along the file linked to task 
        /// </summary>
        private bool _TaskLink_LorraniaFile { get; set; }
        public bool TaskLink_LorraniaFile
        {
            get { return _TaskLink_LorraniaFile; }
            set { _TaskLink_LorraniaFile = value; }
        }

        /// <summary>
        /// TaskLink_LorraniaFolder: load along the folder linked to task
        /// </summary>
        private bool _TaskLink_LorraniaFolder { get; set; }
        public bool TaskLink_LorraniaFolder
        {
            get { return _TaskLink_LorraniaFolder; }
            set { _TaskLink_LorraniaFolder = value; }
        }

        /// <summary>
        /// TaskLink_Task: load along the linked task 
        /// </summary>
        private bool _TaskLink_Task { get; set; }
        public bool TaskLink_Task
        {
            get { return _TaskLink_Task; }
            set { _TaskLink_Task = value; }
        }
    }
}
