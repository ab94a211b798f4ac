using System;
using System.IO;
using System.Net;
using System.Net.Mail;
using System.Reflection;
using System.Text;
using System.Windows;
using DMSLib;

namespace NorleFen
{
    /// <summary>Helpers of the MEnt applications around DMS.</summary>
    public static class MEntUtil
    {
        /// <summary>
        /// The schema version this build works with. The installer or upgrade of the database
        /// records the installed one in the DMS variable "MEnt~SchemaVersion".
        /// </summary>
        public const int SchemaVersion = 1;

        public static int GetTargetSchemaVersion()
        {
            return SchemaVersion;
        }

        public static int GetInstalledSchemaVersion()
        {
            return DMS.Ints["MEnt~SchemaVersion"] ?? 0;
        }

        /// <summary>
        /// An experimental switch from the [Experimental] section of dms.ini (1 on, 0 off), or def.
        /// </summary>
        public static bool GetExperimental(string name, bool def)
        {
            return DMS.Ini.SetSection("Experimental").GetN(name, def ? 1 : 0) != 0;
        }

        /// <summary>
        /// The DMS user an application logs on as: its kind's name, such as "Enterprise" or
        /// "Handler". The passwords are in the [Users] section of dms.ini.
        /// </summary>
        public static string GetDefaultLogonUserName(MEntAppType app)
        {
            return app.ToString();
        }

        /// <summary>
        /// Hash of a part's geometry (Thumbnails.GetPartSignature), so that the same part saved
        /// again or in another file hashes alike.
        /// </summary>
        public static string ComputePartHash(string file)
        {
            using (var stm = new MemoryStream(Encoding.UTF8.GetBytes(Thumbnails.GetPartSignature(file))))
                return DMSUtil.ComputeHash(stm);
        }

        /// <summary>
        /// The converter that displays values of a field whose semantics is s: the NorleFen
        /// converter named s + "Converter" (such as "Len" or "DueDate"), or null.
        /// </summary>
        public static MEntConverter GetConvertorFromSemantics(string s)
        {
            if (string.IsNullOrEmpty(s)) return null;
            Type t = typeof(MEntConverter).Assembly.GetType("NorleFen." + s + "Converter", false, true);
            if (t == null || t.IsAbstract || !typeof(MEntConverter).IsAssignableFrom(t) || t.GetConstructor(Type.EmptyTypes) == null) return null;
            return (MEntConverter)Activator.CreateInstance(t);
        }

        public static Stream GetProfileXml()
        {
            return Assembly.GetExecutingAssembly().GetManifestResourceStream("NorleFen.Profile.xml");
        }

        public static Stream GetProfileExtensionXml()
        {
            return Assembly.GetExecutingAssembly().GetManifestResourceStream("NorleFen.ProfileExtension.xml");
        }

        public static MessageBoxResult MsgBox(string msg, MessageBoxButton buttons, MessageBoxImage image)
        {
            return MessageBox.Show(msg, "MEnt", buttons, image);
        }

        /// <summary>
        /// Mails the user through the SMTP server of MiscSettings; nothing is sent while those
        /// settings are incomplete or the user has no address.
        /// </summary>
        public static void SendMail(string subject, string msg, short userId)
        {
            var settings = MiscSettings.It;
            User to = DMS.Users[userId];
            if (!settings.IsEmailSettingsValid || to == null || string.IsNullOrEmpty(to.EMail)) return;
            using (var client = new SmtpClient(settings.SMTPServer))
            {
                if (settings.AuthenticateSMTP) client.Credentials = new NetworkCredential(settings.SMTPUser, settings.SMTPPassword);
                client.Send(settings.AuthenticateSMTP ? settings.SMTPUser : to.EMail, to.EMail, subject, msg);
            }
        }
    }
}
