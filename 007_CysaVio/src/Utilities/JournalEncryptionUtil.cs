/*
 * Passes journal bytes to EncDec for encryption or decryption, with both directions using the same
 * key constant from the configuration.
 */
using CysaVio.Configuration;

namespace CysaVio.Utilities
{
    public class JournalEncryptionUtil
    {
        public static byte[] EncryptData(byte[] data)
        {
            byte[] newData = EncDec.Encrypt(data, LorraniaDocsConstants.JOURNAL_ENCRYPTION_KEY);
            return newData;
        }

        public static byte[] DecryptData(byte[] data)
        {
            byte[] newData = EncDec.Decrypt(data, LorraniaDocsConstants.JOURNAL_ENCRYPTION_KEY);
            return newData;
        }
    }
}
