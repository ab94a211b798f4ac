/*
 * Holds the settings shared across the application: fixed strings, version numbers, tool and help
 * locations, per-user folder paths under the Personal special folder, and the condition lists that
 * search items return from getConditions and then match against in SetSQLText. Most members are
 * public static fields rather than const, so each is evaluated once when the class is first used
 * and can be reassigned at run time. Static initialisers run in declaration order, so a path field
 * that concatenates other fields must stay below them.
 */
using System;
using System.Collections.Generic;
using CysaVio.Enum;
using CysaVio.Utilities;

namespace CysaVio.Configuration
{
    public class LorraniaDocsConstants
    {
        public const String FILE_ATTRIBUTE_SEPARATOR = " -- FILE ATTRIBUTES -- ";
        public const int LOGIN_CHANCES = 3;
        public const string CHATSPLITER = "\r\nCbAZwg.";
        /// <summary>
        /// Static and writable, so any code can switch it; it starts as
        /// LorraniaApplications.LORRANIADashboard.
        /// </summary>
        public static LorraniaApplications CurrentApplication = LorraniaApplications.LORRANIADashboard;

        public static bool DEBUG = true;       
        /// <summary>
        /// The version values are doubles and compare numerically, so 2010.424 is greater than
        /// 2010.1 because 0.424 &gt; 0.1.
        /// </summary>
        public static double CLIENT_VERSION = 2010.424;
        public static double MIN_DATABASE_VERSION = 66;
        public static double LORRANIA_DOCS_REQUIRED_LIC_VER = 2010.1;
        public static string FILE_MIEDOCS_DASHBOARD = "LorraniaDocsDashboard.exe";

        /// <summary>
        /// DLLPath returns the assembly folder with a trailing backslash, so this points at a Tools
        /// folder beside it: for C:\App\Bin\ the string is C:\App\Bin\..\Tools\, which Windows
        /// resolves to C:\App\Tools\. The reflection call runs during type initialisation, and any
        /// exception there surfaces as a TypeInitializationException on the first use of this
        /// class.
        /// </summary>
        public static String TOOLS_FOLDER = DLLUtil.DLLPath() + "..\\" + "Tools\\";

        /// <summary>
        /// Relies on TOOLS_FOLDER, declared above, already being set when this initialiser runs.
        /// </summary>
        public static String TOOLS_RESTARTEXPLORER = TOOLS_FOLDER + @"RestartExplorer.exe";
        public static String TOOLS_TEAMVIEWER = TOOLS_FOLDER + @"TeamViewerQS.exe";

        /// <summary>
        /// This one is a prompt question shown to the user, not an address, despite its prefix.
        /// </summary>
        public static String URL_HELP_ASK = "Open online Help Website ?";
        public static String URL_HELP = @"http://vendor-web.example/demos/docs/help.html";
        public static String URL_ABOUT_CONTACTS = @"http://www.vendor-site.example/index.php/Contact-Us/";
        public static String URL_REGISTER = @"http://vendor-web.example/docs/register.php";
        public static String URL_CHECK_VERSION = @"http://vendor-web.example/docs/version.php";
        public static String URL_HOME_PAGE = @"http://www.vendor-site.example";

        // ATTRIBUTES CONSTANTS -START-
        public static String[] ATTRIBUTE_TYPES = { "TEXT", "NUMERIC", "SELECTION", "DATE", "BOOLEAN" };

        /// <summary>
        /// These repeat the literals in ATTRIBUTE_TYPES instead of referring to them, so renaming a
        /// type means changing both places.
        /// </summary>
        public static String ATTRIBUTE_TYPE_TEXT = "TEXT";
        public static String ATTRIBUTE_TYPE_NUMERIC = "NUMERIC";
        public static String ATTRIBUTE_TYPE_SELECTION = "SELECTION";
        public static String ATTRIBUTE_TYPE_DATE = "DATE";
        public static String ATTRIBUTE_TYPE_BOOLEAN = "BOOLEAN";

        /// <summary>
        /// Search items compare the chosen condition to these fields with Equals, so the text must
        /// match exactly, including case and spaces.
        /// </summary>
        public static String SEARCH_CONDITION_IS = "is";
        public static String SEARCH_CONDITION_IS_NOT = "is not";
        public static String SEARCH_CONDITION_IS_EMPTY = "is empty";
        public static String SEARCH_CONDITION_IS_NOT_EMPTY = "is not empty";

        public static String SEARCH_CONDITION_CONTAINS = "contains";
        public static String SEARCH_CONDITION_IDNUMBER = "ID #";

        public static String SEARCH_CONDITION_IS_AFTER = "is after";
        public static String SEARCH_CONDITION_IS_BEFORE = "is before";
        public static String SEARCH_CONDITION_TODAY = "today";
        public static String SEARCH_CONDITION_WITHIN_THE_LAST_WEEK = "within the last week";
        public static String SEARCH_CONDITION_WITHIN_THE_LAST_MONTH = "within the last month";
        public static String SEARCH_CONDITION_WITHIN_THE_LAST_YEAR = "within the last year";

        public static String SEARCH_CONDITION_EQUALS = "equals";
        public static String SEARCH_CONDITION_NOT_EQUALS = "not equals";
        public static String SEARCH_CONDITION_LESS_THAN = "less than";
        public static String SEARCH_CONDITION_GREATER_THAN = "greater than";

        /// <summary>
        /// Built from the condition fields above and must stay below them. The arrays are mutable
        /// and are handed out directly by getConditions, so writing an element changes the list for
        /// every caller.
        /// </summary>
        public static String[] SELECTION_CONDITIONS = { SEARCH_CONDITION_IS, SEARCH_CONDITION_IS_NOT };
        public static String[] DATE_CONDITIONS = { SEARCH_CONDITION_IS, SEARCH_CONDITION_IS_AFTER, SEARCH_CONDITION_IS_BEFORE, SEARCH_CONDITION_TODAY, SEARCH_CONDITION_WITHIN_THE_LAST_WEEK, SEARCH_CONDITION_WITHIN_THE_LAST_MONTH, SEARCH_CONDITION_WITHIN_THE_LAST_YEAR };
        public static String[] BOOLEAN_CONDITIONS = { SEARCH_CONDITION_IS, SEARCH_CONDITION_IS_EMPTY, SEARCH_CONDITION_IS_NOT_EMPTY };
        public static String[] TEXT_CONDTIONS = { SEARCH_CONDITION_IS, SEARCH_CONDITION_CONTAINS, SEARCH_CONDITION_IS_EMPTY, SEARCH_CONDITION_IS_NOT_EMPTY };
        /// <summary>
        /// SearchByPurchaseOrderNumber offers this list, and SEARCH_CONDITION_IDNUMBER is its
        /// match-one-entry case.
        /// </summary>
        public static String[] ID_CONDITIONS = { SEARCH_CONDITION_IDNUMBER, SEARCH_CONDITION_IS_EMPTY, SEARCH_CONDITION_IS_NOT_EMPTY };
        public static String[] NUMERIC_CONDITIONS = { SEARCH_CONDITION_EQUALS, SEARCH_CONDITION_NOT_EQUALS, SEARCH_CONDITION_LESS_THAN, SEARCH_CONDITION_GREATER_THAN };

        //ATTRIBUTES CONSTANTS -END-

        //Users CONSTANTS -START-
        public static String[] SECURITY_LEVELS = { "ADMINISTRATOR", "PUBLISHER", "VIEWER" };

        /// <summary>
        /// Same duplication as the attribute types: these literals must agree with SECURITY_LEVELS.
        /// </summary>
        public static String SECURITY_LEVEL_ADMINISTRATOR = "ADMINISTRATOR";
        public static String SECURITY_LEVEL_PUBLISHER = "PUBLISHER";
        public static String SECURITY_LEVEL_VIEWER = "VIEWER";

        public static String[] USER_TYPES = { "WINDOWS", "MIEFILADEX" };

        /// <summary>
        /// These literals must agree with USER_TYPES.
        /// </summary>
        public static String USER_TYPE_WINDOWS = "WINDOWS";
        public static String USER_TYPE_MIEFILADEX = "MIEFILADEX";
        //Users CONSTANTS -END-

        public static String DOCUMENT_FOLDER = Environment.GetFolderPath( Environment.SpecialFolder.Personal ) + "\\LORRANIA Docs";
        /// <summary>
        /// TEMPFOLDER ends with a backslash, so TEMPFILE becomes ...\Temp\TempFile. MIEDOCS_TEMP
        /// and TEMPFILE copy its value at initialisation, so reassigning TEMPFOLDER later changes
        /// neither of them.
        /// </summary>
        public static String TEMPFOLDER = Environment.GetFolderPath( Environment.SpecialFolder.Personal ) + "\\LORRANIA Docs\\Temp\\";
        public static String MIEDOCS_TEMP = TEMPFOLDER;
        public static String TEMPFILE = TEMPFOLDER + "TempFile";
        /// <summary>
        /// USER_MY_DOC ends with a backslash and DOCUMENT_FOLDER does not, so paths built on
        /// DOCUMENT_FOLDER, such as JOURNAL_SKIN_FOLDER, supply their own leading backslash.
        /// </summary>
        public static String USER_MY_DOC = Environment.GetFolderPath( Environment.SpecialFolder.Personal ) + "\\LORRANIA Docs\\";

        public static String JOURNALWIDGET_TEMPFILE = System.Environment.GetFolderPath( Environment.SpecialFolder.Personal ) + "\\LORRANIA Docs\\Temp\\JournalTemp";


        /// <summary>
        /// Each virtual drive folder has a companion _sys folder beside it under the same parent.
        /// </summary>
        public static String LorraniaDocs_PATH_VIRTUAL_DRIVE = Environment.GetFolderPath( Environment.SpecialFolder.Personal ) + "\\LORRANIA Docs\\VDrive\\";
        public static String LorraniaDocs_PATH_VIRTUAL_DRIVE_SYS = Environment.GetFolderPath( Environment.SpecialFolder.Personal ) + "\\LORRANIA Docs\\VDrive_sys\\";
        public static String GoogleDocs_PATH_VIRTUAL_DRIVE = Environment.GetFolderPath( Environment.SpecialFolder.Personal ) + "\\LORRANIA Docs\\VDriveGoogle\\";
        public static String GoogleDocs_PATH_VIRTUAL_DRIVE_SYS = Environment.GetFolderPath( Environment.SpecialFolder.Personal ) + "\\LORRANIA Docs\\VDriveGoogle_sys\\";



        public static String FILE_PREFERENCES = "UserPreferences.ini";
        /// <summary>
        /// Depends on USER_MY_DOC above and yields &lt;Personal&gt;\LORRANIA
        /// Docs\UserPreferences.ini.
        /// </summary>
        public static String FILE_PREFERENCES_FULL_PATH = USER_MY_DOC + FILE_PREFERENCES;

        /// <summary>
        /// The single view fields must agree with the VIEWS entries.
        /// </summary>
        public static String[] VIEWS = { "Large", "List", "Detail" };
        public static String VIEW_LARGE = "Large";
        public static String VIEW_LIST = "List";
        public static String VIEW_DETAIL = "Detail";

        public static String WPF_TEXT_EDITOR_LICENSE = "YOUR_WPF_TEXT_EDITOR_LICENSE";

        public static String JOURNAL_SKIN_FOLDER = DOCUMENT_FOLDER + "\\Skins\\Office2007";
        public static String JOURNAL_ENCRYPTION_KEY = "YOUR_JOURNAL_ENCRYPTION_KEY";

        /// <summary>
        /// BrushConverter parses the hex string as an opaque RGB colour. The as-cast yields null if
        /// the converted object is not a SolidColorBrush, and the brush is created during type
        /// initialisation.
        /// </summary>
        public static System.Windows.Media.SolidColorBrush COLOR_DUETODAY = new System.Windows.Media.BrushConverter().ConvertFromString("#FFDB08") as System.Windows.Media.SolidColorBrush;
        public static String RecentActivity_TabIndex = "TabIndex";


        /// <summary>
        /// A custom DateTime format: full weekday name, two-digit day, full month name and
        /// four-digit year, with the names taken from the culture used when formatting.
        /// </summary>
        public static string RegistrationDateFormat = "dddd, dd MMMM yyyy";
        public static string RegistrationDateKey = "YOUR_REGISTRATION_DATE_KEY";

        /// <summary>
        /// Bare file names with no folder, so callers must combine them with a directory.
        /// </summary>
        public static string LorraniaCalendarHelpDocument = "LORRANIA Calendar Single User - User Guide.pdf";
        public static string LorraniaCRMHelpDocument = "LORRANIA CRM Single User - User Guide.pdf";
        public static string LorraniaJournalHelpDocument = "LORRANIA Journal Single User - User Guide.pdf";
        public static string LorraniaDashboardStandaloneHelpDocument = "LORRANIA Dashboard Single User - User Guide.pdf";
        public static string LorraniaDashboardHelpDocument = "LORRANIA Dashboard User Guide.pdf";
      
    }

}
