/*
 * Fills a byte array from one shared cryptographic random generator. When addByte is set, the
 * first byte is overwritten with the requested length, which must be below 256.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace CysaVio.FileServer {
	public class EncryptionUtils {
		private static RNGCryptoServiceProvider rng=new RNGCryptoServiceProvider();

		public static byte[] GetRandomBytes(int length, bool addByte) {
			if (addByte && length>255) throw new ArgumentException("Length must be 1 byte <256");
			byte[] result=new byte[length+(addByte?1:0)];

			rng.GetBytes(result);
			if (addByte) result[0]=(byte)length;
			return result;
		}

	}
}
