/*
 * Holds three independent boolean options for LorraniaVersion records; each starts false, and the
 * class only stores them, leaving any effect to code that reads the object.
 */
namespace MelnoDex.LoadOptions
{
    public class LorraniaVersionDLO : BaseDataLoadOptions<LorraniaVersion>
    {
        /// <summary>
        /// Backing fields use names unlike their properties; this one serves
        /// LorraniaVersion_LorraniaFile.
        /// </summary>
        private bool mieversion_miefile;
        public bool LorraniaVersion_LorraniaFile
        {
            get { return this.mieversion_miefile; }
            set { this.mieversion_miefile = value; }
        }

        private bool mieversion_miecontent;
        public bool LorraniaVersion_LorraniaContent
        {
            get { return this.mieversion_miecontent; }
            set { this.mieversion_miecontent = value; }
        }

        private bool mieversion_checkedinuser;
        public bool LorraniaVersion_CheckedInUser
        {
            get { return this.mieversion_checkedinuser; }
            set { this.mieversion_checkedinuser = value; }
        }
    }
}
