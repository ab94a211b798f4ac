using System;
using System.Windows.Forms;

namespace DorteTia.UserInterface.GUIForms
{
    /// <summary>
    /// Asks for the SQL Server, instance, database and log-on that DatabaseUpdater installs into.
    /// OK leaves an OLE DB connection string to the server's master database in connectionString;
    /// buildConnectionString(db) then makes it the SQL Server connection string of that database.
    /// </summary>
    public partial class FirstConnectionForm : Form
    {
        public string connectionString = "";

        public FirstConnectionForm()
        {
            InitializeComponent();
        }

        public string ServerName { get { return serverTextBox.Text.Trim(); } }
        public string InstanceName { get { return instanceTextBox.Text.Trim(); } }
        public string DatabaseName { get { return databaseTextBox.Text.Trim(); } }
        public string User { get { return userTextBox.Text.Trim(); } }
        public string Password { get { return passwordTextBox.Text; } }
        public bool TrustedConnection { get { return trustedCheckBox.Checked; } }

        public void buildConnectionString(string database)
        {
            connectionString = "Data Source=" + ServerName + (InstanceName.Length > 0 ? "\\" + InstanceName : "") +
                ";Initial Catalog=" + database + ";" +
                (TrustedConnection ? "Integrated Security=SSPI;" : "User ID=" + User + ";Password=" + Password + ";");
        } // buildConnectionString()

        private void trustedCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            userTextBox.Enabled = !TrustedConnection;
            passwordTextBox.Enabled = !TrustedConnection;
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            if (ServerName.Length == 0 || DatabaseName.Length == 0)
            {
                MessageBox.Show(this, "Please enter the server and the database.", "Connection",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            buildConnectionString("master");
            connectionString = "Provider=sqloledb;" + connectionString;
            DialogResult = DialogResult.OK;
            Close();
        }
    } // class FirstConnectionForm
} // namespace DorteTia.UserInterface.GUIForms
