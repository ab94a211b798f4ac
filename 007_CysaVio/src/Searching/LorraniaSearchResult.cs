/*
 * Holds the outcome of one search as two separate sequences, one of files and one of folders; both
 * stay null until assigned, so readers must check each before enumerating.
 */
using System.Collections.Generic;
using MelnoDex;

namespace CysaVio.Searching
{
    public class LorraniaSearchResult
    {
        private IEnumerable<LorraniaFile> fileResults = null;
        public IEnumerable<LorraniaFile> FileResults
        {
            get { return fileResults; }
            set { fileResults = value; }
        }

        private IEnumerable<LorraniaFolder> folderResults = null;
        public IEnumerable<LorraniaFolder> FolderResults
        {
            get { return folderResults; }
            set { folderResults = value; }
        }

        public LorraniaSearchResult()
        {
        }
    }
}
