/*
 * Holds two separate load flags for PartyLorraniaFile, one for the party and one for the file.
 * Each public property reads and writes its own private auto-property, and both start false.
 */
namespace MelnoDex.LoadOptions
{
    public class PartyLorraniaFileDLO : BaseDataLoadOptions<PartyLorraniaFile>
    {
        private bool _PartyLorraniaFile_Party { get; set; }
        public bool PartyLorraniaFile_Party
        {
            get { return _PartyLorraniaFile_Party; }
            set { _PartyLorraniaFile_Party = value; }
        }

        private bool _PartyLorraniaFile_LorraniaFile { get; set; }
        public bool PartyLorraniaFile_LorraniaFile
        {
            get { return _PartyLorraniaFile_LorraniaFile; }
            set { _PartyLorraniaFile_LorraniaFile = value; }
        }
    }
}
