/*
 * Gives lazily resolved handles to fixed DMS folder paths under /.config and /etc. Each folder is
 * fetched once with Folder.EnsureFolder and then kept in a static field. The ID properties go
 * through their folder property, so reading an ID resolves the folder first. The fields are not
 * locked, so concurrent first reads may each call EnsureFolder.
 */
using DMSLib;

namespace NorleFen {
	public static class KnownFolders {

		private static Folder sConfigFolder;
		public static Folder ConfigFolder {
			get {
				// A null result is not kept, so the next read calls EnsureFolder again.
				if ( sConfigFolder == null ) {
					sConfigFolder = Folder.EnsureFolder( "/.config" );
				}
				return sConfigFolder;
			}
		}
		public static int ConfigFolderID { get { return ConfigFolder.ID; } }

		private static Folder sEtcFolder;
		public static Folder EtcFolder {
			get {
				if ( sEtcFolder == null ) {
					sEtcFolder = Folder.EnsureFolder( "/etc" );
				}
				return sEtcFolder;
			}
		}
		public static int EtcFolderID { get { return EtcFolder.ID; } }

		private static Folder sReportsFolder;
		public static Folder ReportsFolder {
			get {
				if ( sReportsFolder == null ) {
					// Each nested path is passed whole to EnsureFolder, so ReportsFolder does not
					// go through EtcFolder.
					sReportsFolder = Folder.EnsureFolder( "/etc/Reports" );
				}
				return sReportsFolder;
			}
		}
		public static int ReportsFolderID { get { return ReportsFolder.ID; } }
		
		private static Folder sTurretsFolder;
		public static Folder TurretsFolder {
			get {
				if ( sTurretsFolder == null ) {
					sTurretsFolder = Folder.EnsureFolder( "/etc/Turrets" );
				}
				return sTurretsFolder;
			}
		}
		public static int TurretsFolderID { get { return TurretsFolder.ID; } }

		private static Folder sMetaCAMReportsFolder;
		public static Folder MetaCAMReportsFolder {
			get {
				if ( sMetaCAMReportsFolder == null ) {
					sMetaCAMReportsFolder = Folder.EnsureFolder( "/etc/Reports/MetaCAM" );
				}
				return sMetaCAMReportsFolder;
			}
		}
		public static int MetaCAMReportsFolderID { get { return MetaCAMReportsFolder.ID; } }

		private static Folder sDefMacRepFolder;
		public static Folder DefaultMachineReportsFolder {
			get {
				if ( sDefMacRepFolder == null ) {
					sDefMacRepFolder = Folder.EnsureFolder( "/etc/Reports/MetaCAM/Defaults" );
				}
				return sDefMacRepFolder;
			}
		}
		public static int DefaultMachineReportsFolderID { get { return DefaultMachineReportsFolder.ID; } }

		private static Folder sTasksFolder;
		public static Folder TasksFolder {
			get {
				if ( sTasksFolder == null ) {
					sTasksFolder = Folder.EnsureFolder( "/etc/Tasks" );
				}
				return sTasksFolder;
			}
		}
		public static int TasksFolderID { get { return TasksFolder.ID; } }

	}
}
