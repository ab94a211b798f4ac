/*
 * Holds five independent boolean options for LorraniaFolder records, each false until set; the
 * class stores them without validation and leaves any effect to code that reads the object.
 */
namespace MelnoDex.LoadOptions
{
    public class LorraniaFolderDLO : BaseDataLoadOptions<LorraniaFolder>
    {
        private bool parentLorraniaFolder;
        public bool LorraniaFolder_ParentLorraniaFolder
        {
            get { return this.parentLorraniaFolder; }
            set { this.parentLorraniaFolder = value; }
        }

        /// <summary>
        /// Backing field names differ from their properties, so match fields by the property they
        /// serve rather than by name.
        /// </summary>
        private bool project_LorraniaProject;
        public bool LorraniaFolder_Project
        {
            get { return this.project_LorraniaProject; }
            set { this.project_LorraniaProject = value; }
        }

        private bool createdUser_User;
        public bool LorraniaFolder_FolderCreatedUser
        {
            get { return this.createdUser_User; }
            set { this.createdUser_User = value; }
        }

        /// <summary>
        /// Separate from LorraniaFolder_Project: setting one flag never sets the other.
        /// </summary>
        private bool project_group_LorraniaProject;
        public bool LorraniaFolder_Project_Group
        {
            get { return this.project_group_LorraniaProject; }
            set { this.project_group_LorraniaProject = value; }
        }

        private bool workflow_LorraniaFileWorkflow;
        public bool LorraniaFolder_LorraniaFileWorkflow
        {
            get { return workflow_LorraniaFileWorkflow; }
            set { this.workflow_LorraniaFileWorkflow = value; }
        }
    }
    
}
