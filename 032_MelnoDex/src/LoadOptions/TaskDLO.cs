/*
 * Holds four separate load flags for Task: creator user, assigned-to user, party and contact. Each
 * public property reads and writes its own plain private field, so a new instance has all four
 * false and setting one leaves the others unchanged.
 */
namespace MelnoDex.LoadOptions
{
    public class TaskDLO : BaseDataLoadOptions<Task>
    {
        private bool _Task_CreatorUser;
        public bool Task_CreatorUser
        {
            get { return _Task_CreatorUser; }
            set { _Task_CreatorUser = value; }
        }

        private bool _Task_AssignedTo;
        public bool Task_AssignedTo
        {
            get { return _Task_AssignedTo; }
            set { _Task_AssignedTo = value; }
        }

        private bool _Task_Party;
        public bool Task_Party
        {
            get { return _Task_Party; }
            set { _Task_Party = value; }
        }

        private bool _Task_Contact;
        public bool Task_Contact
        {
            get { return _Task_Contact; }
            set { _Task_Contact = value; }
        }
    }
}
