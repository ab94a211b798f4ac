/*
 * Static helpers that each show a modal WinForms error box with an OK button and error icon,
 * either for a failed role check or for a database failure whose text is built from the caller's
 * arguments.
 */
using System.Windows;
using System.Windows.Forms;

namespace CysaVio
{
    public class ErrorMessages
    {
        public static void ErrPrivilegeAdmin()
        {
            System.Windows.Forms.MessageBox.Show("Insufficient Privilege: Administrators Only", "Insufficient Privilege",
                MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static void ErrPrivilegePublisher()
        {
            System.Windows.Forms.MessageBox.Show("Insufficient Privilege: Publishers Only", "Insufficient Privilege",
                MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static void ErrFailToSave(string objectType)
        {
            System.Windows.Forms.MessageBox.Show("Fail to save " + objectType + ".", "Database Error",
                MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static void ErrFailToDelete(string objectType)
        {
            System.Windows.Forms.MessageBox.Show("Fail to delete " + objectType + ".", "Database Error",
                MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// The text is joined as "Class.Method: text". For example, ("Repo", "Save", "timeout")
        /// shows "Repo.Save: timeout" under the title "Database Error".
        /// </summary>
        public static void DatabaseErrorMessage(string className, string method, string exception)
        {
            System.Windows.Forms.MessageBox.Show(className + "." + method + ": " + exception, "Database Error",
                MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
