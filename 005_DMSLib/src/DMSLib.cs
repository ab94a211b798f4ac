using System;
using System.Linq;
using System.Xml.Linq;
using System.Data.Common;
using System.IO;
using System.Text.RegularExpressions;
using System.ServiceModel;

namespace DMSLib
{
	static class Extensions
	{
		public static String Attr(this XElement elem, string name)
		{
			XAttribute a = elem.Attribute(name);
			return a == null ? "" : a.Value;
		}

		public static string SqlEscape(this string value)
		{
			return value == null ? null : value.Replace("'", "''");
		}
	}


	[TransitionPredicate]
	public class DMSUtil
	{
		[TransitionPredicate("Checkout")]
		public static bool CanApplyCheckout(TransitionArgs args)
		{
			Document doc = args.Document;
			if (doc == null) return false;
			return !doc.IsCheckedOut;
		}

		[TransitionPredicate("Checkin"), TransitionPredicate("CancelCheckout")]
		public static bool CanApplyCheckin(TransitionArgs args)
		{
			Document doc = args.Document;
			if (doc == null) return false;

			if (!doc.IsCheckedOut) return false;

			short usercheckedin = DMS.Query<short>("SELECT UserID FROM CheckOuts WHERE DocumentID={0}", doc.ID);
			return (usercheckedin == DMS.UserID);
		}

		[TransitionPredicate("RollbackRevision")]
		public static bool CanRollbackRevision(TransitionArgs args)
		{
			Document doc = args.Document;
			return doc != null && doc.Revision != 1 && !doc.IsCheckedOut;
		}

		static Regex sProfileIDRegex = new Regex("ProfileID,(?<idprofile>[^;]+);");

		/// <summary>
		/// Avalia se qualquer dos perfis no
		/// string args (que deve ser no formato
		/// ProfileID,{idprofile};ProfileID,{idprofile};...)
		/// é igual ao profile que foi passado como parâmetro, ou
		/// derivado de qualquer dos profiles que estão nesta lista.
		/// </summary>
		public static bool ProfileChanged(short profile, string args)
		{
			if (String.IsNullOrEmpty(args)) return false;

			Profile p = DMS.Profiles[profile];
			if (p == null) return false;

			{
				foreach (Match m in sProfileIDRegex.Matches(args))
				{
					string idprofile = m.Result("${idprofile}").Trim();
					if (p.ID.ToString() == idprofile || p.Lineage.Contains(idprofile + ","))
						return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Calcula o valor MD5 da stream passada como parâmetro,
		/// devolve essa MD5 em forma de texto hexadecimal (letras minúsculas e
		/// sem caracteres adicionais)
		/// </summary>
		public static string ComputeHash(Stream stm)
		{
			System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create();
			Guid result = new Guid(md5.ComputeHash(stm));
			return String.Join("", result.ToString().ToLower().Split('-'));
		}

		public static bool AddToMarkDirty(int idDoc)
		{
			if (MiscQ.ByIDAndKind(idDoc, 2) == null)
			{
				try
				{
					new MiscQ(idDoc, 2);
					return true;
				}
				catch (Exception)
				{
				}
			}
			return false;
		}
	}

	public static class DMSCallbacks
	{
		public static GetInstallDirCallback GetInstallDir = null;

		public static InitializeCacheCallback InitializeCache = null;
	}
}
