using System.Linq;
using System.Windows;
using Atom;
using DMSLib;
using System.IO;

namespace NorleFen
{
	/// <summary>Keeps track of checked out documents.</summary>
	public static class CheckoutMgr
	{
		private static INIFile DB = new INIFile(Util.GetLocalFile("Checkouts.ini"), "Header");
		public static string LocalCache = Util.GetLocalFile("LocalCache");

		static CheckoutMgr()
		{
			if (!Directory.Exists(LocalCache))
				Directory.CreateDirectory(LocalCache);
		}

		/// <summary>
		/// Copies the docment to a temporary location. It used to be 'DMS.DownloadDocument', but 
		/// we change it to this because it's proven to be more convenient for programmers.
		/// <returns>Returns where the document is downloaded to. Empty if fails.</returns>
		/// </summary>
		public static string DownloadToTemp(int id, short nRev)
		{
			Document doc = DMS.Documents[id];
			if (doc ==null) return "";

			string strTemp = Path.Combine(Util.GetLocalFile("temp"), id.ToString());

			DeleteFileService.RemovePath(strTemp);
			Directory.CreateDirectory(strTemp);

			string strFile = DMS.DownloadDocument(id,nRev, Path.Combine(strTemp, doc.Name));
			if (doc.ProfileID == P.Layout && File.Exists(strFile))
				Layout.DownloadParts(doc.ID, strTemp);
			return strFile;
		}

		public static void DeleteFromTemp(int id)
		{
			string strTemp = Path.Combine(Util.GetLocalFile("temp"), id.ToString());
			DeleteFileService.DeleteDirectory(strTemp);
		}
		

		/// <summary>Determines if the document has been checked out by this system.</summary>
		public static bool HasDocument(int id)
		{
			string strDoc = DB.SetSection("Header").GetS(id.ToString());
			return !string.IsNullOrEmpty(strDoc);
		}

		/// <summary>Does not ensure that the actual file path referred here to exist.</summary>
		public static bool HasDocument(string path)
		{
			return GetDocument(path) > 0;
		}

		/// <summary>
		/// Download a local copy of the document, and register it to the internal database.
		/// <br/>After checkout, use GetDocument(id) to obtain the document.
		/// </summary>
		public static bool Checkout(int id, string comments)
		{
			return Checkout(id, comments, true, false);
		}

		public static bool Checkout(int id, string comments, bool iManageLocalCopy, bool iSilent)
		{
			Document doc = DMS.Documents[id];
			if (doc == null || doc.IsCheckedOut) return false;

			if (DMS.TryCheckout(id, comments))
			{
				if (doc.StateID == S.ChangeRequested)
				{
					var Res = MessageBoxResult.Yes;
					if (!iSilent)
					{
						Res =MEntUtil.MsgBox("A change request is pending on this document. Do you want to sign up for the change?", 
							MessageBoxButton.YesNo, MessageBoxImage.Question);
					}
					if (Res == MessageBoxResult.Yes)
						DMS.ApplyTransition(id, T.SignupRequestChange);
				}

				// Do not download local copy.
				if (doc.Bytes == 0) return true;

				// Leave the checkout over to someone else
				if (!iManageLocalCopy)
					return true;

				string str;
				str = DownloadDocument(doc);

				DB.SetSection("Header").SetS(id.ToString(), 
					string.Format("{0}|{1}", str, DMS.Users[DMS.UserID].Fullname));

				DB.SetSection("ReverseMap").SetN(doc.Name, id);
				return true;
			}
			return false;
		}

		/// <summary>Downloads the document to a controlled directory.</summary>
		private static string DownloadDocument(Document doc)
		{
			string dir = Path.Combine(LocalCache, doc.ID.ToString());
			DeleteFileService.RemovePath(dir);
			Directory.CreateDirectory(dir);

			string str = Path.Combine(dir, doc.Name);
			str = DMS.DownloadDocument(doc.ID, -1, str);
			if (doc.ProfileID == P.Layout && File.Exists(str))
				Layout.DownloadParts(doc.ID, dir);
			return str;
		}

		/// <summary>Checks in the dirty document. </summary>
		/// <param name="iMarkDirty">false will move the document back to InProduction</param>
		public static bool Checkin(int id, string comments, short state, short errorcode, bool iMarkDirty)
		{
			return Checkin(id, comments, state, errorcode, iMarkDirty, "");
		}

		public static bool Checkin(int id, string comments, short state, short errorcode, bool iMarkDirty, string strDocFile)
		{
			bool iSystemCopies = string.IsNullOrEmpty(strDocFile);
			if (iSystemCopies && !HasDocument(id)) return false;

			var doc = DMS.Documents[id];
			if (doc == null || !doc.IsCheckedOut)
			{
				DB.SetSection("Header").SetS(id.ToString(), null);
				if (doc != null)
					DB.SetSection("ReverseMap").SetS(doc.Name, null);
				return false;
			}


			if (doc.StateID == S.ChangeRequestAssigned)
			{
				var aList = ChangeRequest.GetOpenRequestsByDocument(id, DMS.UserID);
				var nCRID = aList.FirstOrDefault();
				if (nCRID != 0)
					DMS.ApplyTransition(id, T.CompleteChangeRequest);
				else
				{
					// not our change request?
					aList = ChangeRequest.GetOpenRequestsByDocument(id, -1);
					nCRID = aList.FirstOrDefault();
					if (nCRID != 0)
					{
						state = doc.StateID;
						errorcode = doc.ErrorCode;
					}
				}
			}
			else if (doc.StateID == S.ChangeRequested)
			{
				var aList = ChangeRequest.GetOpenRequestsByDocument(id, -1);
				var nCRID = aList.FirstOrDefault();
				if (nCRID != 0)
				{
					state = doc.StateID;
					errorcode = doc.ErrorCode;
				}
			}
			// If the order is changed when the layout is in production
			// We must return the layout back to inventory.
			else if (doc.StateID == S.InProductionQueue)
			{
				if (state > 0 && state != doc.StateID)
				{
					var lay = MEnt.Layouts[doc.ID];
					if (lay != null) lay.ReturnSheetsToInventory();
				}
			}

			if (iSystemCopies)
				strDocFile = GetDocument(id);

			DMS.Checkin(id, comments, strDocFile, state, errorcode, !iMarkDirty);

			if (iSystemCopies)
			{
				DB.SetSection("Header").SetS(id.ToString(), null);
				DB.SetSection("ReverseMap").SetS(doc.Name, null);

				DeleteFileService.DeleteDirectory(Path.Combine(LocalCache, id.ToString()));
			}
			return true;
		}

		/// <summary>Cancels checkout</summary>
		public static bool CancelCheckout(int id)
		{
			bool r = DMS.CancelCheckout(id);
			string strDoc = GetDocument(id);
			DB.SetSection("Header").SetS(id.ToString(), null);
			DB.SetSection("ReverseMap").SetS(Path.GetFileName(strDoc), null);

			if (r) DeleteFileService.DeleteDirectory(Path.Combine(LocalCache, id.ToString()));
			return r;
		}

		public static string GetDocument(int id, bool iEnsurePath)
		{
			string str = DB.SetSection("Header").GetS(id.ToString());
			string[] blah = str.Split('|');
			var path = blah.FirstOrDefault();

			if (iEnsurePath && !string.IsNullOrEmpty(path))
			{
				var dir = Path.GetDirectoryName(path);
				DeleteFileService.RemovePath(dir);
				if (!File.Exists(path))
				{
					var doc = DMS.Documents[id];
					if (doc != null)
						DownloadDocument(doc);
				}
			}
			return path;
		}

		/// <summary>Returns the path of the document which has been checked out before, 
		/// Or a null string if not found.</summary>
		public static string GetDocument(int id)
		{
			return GetDocument(id, false);
		}

		/// <summary>Finds the ID of the document identified by the name (the base name of a path, w/o directories).</summary>
		/// <returns>ID of the document. 0 if the document has not been checked out by this system.</returns>
		/// <remarks>Returns the document ID if the file has been checked out before, either to 
		/// edit or for read only. Returns 0 if not found.</remarks>
		public static int GetDocument(string name)
		{
			name = Path.GetFileName(name);
			return DB.SetSection("ReverseMap").GetN(name);
		}
	}
}
