using System;

using DMSLib;

namespace NorleFen
{
	/// <summary>
	/// Configurable-settings for the system.
	/// </summary>
	public class MiscSettings : NotifyPropertyChangedBase
	{
		public static MiscSettings It = new MiscSettings();

		/// <summary>
		/// Gets or sets the current system of units.
		/// </summary>
		public UnitSystem.Unit CurrentUnit
		{
			get { return UnitSystem.Current; }
			set { UnitSystem.Current = value; }
		}

		/// <summary>
		/// Gets or sets the SMTP server address
		/// </summary>
		public string SMTPServer
		{
			get { return DMS.Strs["MEnt~SMTPServer"]; }
			set { DMS.Strs["MEnt~SMTPServer"] = value.Trim(); }
		}

		/// <summary>
		/// Gets or sets whether the SMTP server supports authentication.
		/// </summary>
		public bool AuthenticateSMTP
		{
			get { var i = DMS.Ints["MEnt~SMTPServerAuthenticate"]; return i > 0 && i.HasValue; }
			set { DMS.Ints["MEnt~SMTPServerAuthenticate"] = (value ? 1 : 0); Changed("AuthenticateSMTP"); }
		}

		/// <summary>
		/// Gets or sets the SMTP server account (if the server can authenticate)
		/// </summary>
		public string SMTPUser
		{
			get { return DMS.Strs["MEnt~SMTPServerAccount"]; }
			set { DMS.Strs["MEnt~SMTPServerAccount"] = value.Trim(); }
		}

		/// <summary>
		/// Gets or sets the SMTP server password (if the server can authenticate)
		/// </summary>
		public string SMTPPassword
		{
			get { return DMS.Strs["MEnt~SMTPServerPassword"]; }
			set { DMS.Strs["MEnt~SMTPServerPassword"] = value.Trim(); }
		}

		/// <summary>
		/// Gets whether the SMTP values are valid and complete.
		/// </summary>
		public Boolean IsEmailSettingsValid
		{
			get
			{
				if (String.IsNullOrEmpty(this.SMTPServer))
					return false;

				if (this.AuthenticateSMTP && (String.IsNullOrEmpty(this.SMTPUser) || String.IsNullOrEmpty(this.SMTPPassword)))
					return false;

				return true;
			}
		}
	}
}
