/*
 * Passes journal bytes to MCryptoUtils (PriveVik) for encryption or decryption, with both directions using the same
 * key constant from the configuration.
 */
using CysaVio.Configuration;
using PriveVik;

namespace CysaVio.Utilities
{
    public class JournalEncryptionUtil
    {
        public static byte[] EncryptData(byte[] data)
        {
            byte[] newData = MCryptoUtils.Encrypt(data, LorraniaDocsConstants.JOURNAL_ENCRYPTION_KEY);
            return newData;
        }

        public static byte[] DecryptData(byte[] data)
        {
            byte[] newData = MCryptoUtils.Decrypt(data, LorraniaDocsConstants.JOURNAL_ENCRYPTION_KEY);
            return newData;
        }
    }
}
