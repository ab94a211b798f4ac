/*
 * Holds two separate true/false load options for FileSecurity. Each public property reads and
 * writes its own private auto-property, which starts false until it is set, so a new instance has
 * both options off.
 */
namespace MelnoDex.LoadOptions
{
    public class FileSecurityDLO : BaseDataLoadOptions<FileSecurity>
    {
        private bool _FileSecurity_User
        {
            get; set;
        }
        public bool FileSecurity_User
        {
            get { return _FileSecurity_User; }
            set { _FileSecurity_User = value; }
        }

        private bool _FileSecurity_LorraniaFile
        {
            get; set;
        }
        public bool FileSecurity_LorraniaFile
        {
            get { return _FileSecurity_LorraniaFile; }
            set { _FileSecurity_LorraniaFile = value; }
        }
    }
}
