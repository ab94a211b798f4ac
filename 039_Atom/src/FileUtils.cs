/*
 * Shows WPF open and save file dialogs and remembers, for each filter string, the folder of the
 * last chosen file, so the next dialog with the same filter starts there. A save name can be set
 * once through SetSaveAsFilenameHint before calling GetSaveAsFilename. A cancelled dialog returns
 * empty results, never null.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Win32;
using System.Windows;


namespace Atom
{
    [PStatic]
    public static class FileUtils
    {
        /// <summary>
        /// Filter strings use the dialog's description|pattern form and also serve as keys into
        /// InitialPaths.
        /// </summary>
        public static readonly string FilterJDF = "JDF Files (*.jdf)|*.jdf";
        public static readonly string FilterImages = "Image Files (*.png, *.jpg, *.jpeg, *.bmp)|*.png;*.jpeg;*.jpg;*.bmp";
        public static readonly string FilterXPS = "XPS Files (*.xps)|*.xps";
        public static readonly string FilterDXF = "DXF Files (*.dxf)|*.dxf";
        public static readonly string FilterPDF = "PDF Files (*.pdf)|*.pdf";

        /// <summary>
        /// Holds the last directory for each filter string and is filled after each confirmed
        /// dialog; a filter not used yet has no entry, so FirstOrDefault yields a default pair
        /// whose Value is null.
        /// </summary>
        [PStatic]
        public static Dictionary<string, string> InitialPaths = new Dictionary<string, string>();
        private static string SaveAsFilenameHint;
        /// <summary>
        /// The extension is added only when the name has no dot: ("report", ".pdf") gives
        /// "report.pdf", while "a.b" stays as it is.
        /// </summary>
        public static void SetSaveAsFilenameHint(string suggestedFilename, string desiredExtension)
        {
            if (!suggestedFilename.Contains('.'))
                suggestedFilename += desiredExtension;
            SaveAsFilenameHint = suggestedFilename;
        }

        public static string GetSaveAsFilename(Window owner, string filter)
        {
            var saveFileDlg = new SaveFileDialog
                                  {
                                      Filter = filter,
                                      InitialDirectory = InitialPaths.FirstOrDefault(kv => kv.Key == filter).Value,
                                  };
            // The hint applies to one dialog only and is cleared here whether or not the user
            // confirms.
            if (!string.IsNullOrEmpty(SaveAsFilenameHint))
            {
                saveFileDlg.FileName = SaveAsFilenameHint;
                SaveAsFilenameHint = null;
            }
            // ShowDialog returns a nullable bool, so comparing with true treats both false and
            // null as cancel.
            if (true == saveFileDlg.ShowDialog(owner))
            {
                if (InitialPaths.ContainsKey(filter))
                    InitialPaths[filter] = Path.GetDirectoryName(saveFileDlg.FileName);
                else
                    InitialPaths.Add(filter, Path.GetDirectoryName(saveFileDlg.FileName));
                return saveFileDlg.FileName;
            }
            return string.Empty;
        }

        /// <summary>
        /// On cancel the private overload returns a one-element array, so First() yields an empty
        /// string instead of throwing.
        /// </summary>
        public static string GetOpenFilename(Window owner, string filter)
        {
            return GetOpenFilenames(owner, filter, false).First();
        }

        public static string[] GetOpenFilenames(Window owner, string filter)
        {
            return GetOpenFilenames(owner, filter, true);
        }

        private static string[] GetOpenFilenames(Window owner, string filter, bool Multiselect)
        {
            var openFileDlg = new OpenFileDialog
            {
                Filter = filter,
                InitialDirectory = InitialPaths.FirstOrDefault(kv => kv.Key == filter).Value,
                Multiselect = Multiselect,
            };
            // A remembered folder whose root drive or share no longer exists is dropped, so the
            // dialog opens at its default location.
            if (!string.IsNullOrEmpty(openFileDlg.InitialDirectory) &&
                !Directory.Exists(Path.GetPathRoot(openFileDlg.InitialDirectory)))
                openFileDlg.InitialDirectory = "";
            if (true == openFileDlg.ShowDialog(owner))
            {
                // With multiselect, the folder stored is the one of FileName, the first selected
                // file.
                if (InitialPaths.ContainsKey(filter))
                    InitialPaths[filter] = Path.GetDirectoryName(openFileDlg.FileName);
                else
                    InitialPaths.Add(filter, Path.GetDirectoryName(openFileDlg.FileName));

                return openFileDlg.FileNames;
            }
            // Cancel gives an empty array for multiselect and a single empty string otherwise.
            return Multiselect ? new string[0] : new [] { string.Empty };
        }
    }
}
