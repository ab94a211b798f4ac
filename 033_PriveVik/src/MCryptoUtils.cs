/*
 * Encrypts and decrypts files, strings and byte arrays with two ciphers: DES, keyed by an
 * 8-character ASCII string, and Rijndael, keyed by raw key and IV bytes or by a password. In the
 * DES methods the one key string supplies both key and IV, so their output can be read back only
 * by the matching DES method given the same string; GenerateKey makes such a string. The password
 * overloads derive key and IV through PasswordDeriveBytes with one fixed salt, then call the
 * byte-array Encrypt or Decrypt. EncodeTo64 and DecodeFrom64 only convert ASCII text to and from
 * Base64.
 */
using System;
using System.Text;
using System.IO;
using System.Security.Cryptography;
using System.Runtime.InteropServices;

namespace PriveVik
{
	public static class MCryptoUtils
	{
		[DllImport("KERNEL32.DLL", EntryPoint = "RtlZeroMemory")]
		public extern static bool ZeroMemory(System.IntPtr Destination, int Length);

		#region DES
		/// <summary>
		/// Masking each byte with 0x7F keeps it in 0..127, so ASCII.GetString maps each byte to one
		/// character and ASCII.GetBytes in the other DES methods gives back the same 8 bytes; a
		/// byte of 128 or more would come back as '?'.
		/// </summary>
		public static string GenerateKey()
		{
			DESCryptoServiceProvider desCrypto =(DESCryptoServiceProvider)DES.Create(); 
			byte[] key = desCrypto.Key;
			for (int i = 0; i < key.Length; i++)
				key[i] &= 0x7F;
			return ASCIIEncoding.ASCII.GetString(key);
		}

		/// <summary>
		/// Reads the whole input into one array and writes it through a DES encryptor; with the
		/// default PKCS7 padding the output grows to the next multiple of 8, so 20 bytes become 24
		/// and 16 bytes also become 24.
		/// </summary>
		public static void EncryptFile(string sInputFilename, string sOutputFilename, string sKey)
		{
			using (FileStream fsInput = new FileStream(sInputFilename, FileMode.Open, FileAccess.Read))
			using (FileStream fsEncrypted = new FileStream(sOutputFilename, FileMode.Create, FileAccess.Write))
			{

			DESCryptoServiceProvider DES = new DESCryptoServiceProvider();
			// DES needs an 8-byte key and an 8-byte IV, so sKey must be exactly 8 ASCII characters
			// or these setters throw.
			DES.Key = ASCIIEncoding.ASCII.GetBytes(sKey);
			DES.IV = ASCIIEncoding.ASCII.GetBytes(sKey);
			ICryptoTransform desencrypt = DES.CreateEncryptor();
            CryptoStream cryptostream = new CryptoStream(fsEncrypted, desencrypt,CryptoStreamMode.Write);
			byte[] bytearrayinput = new byte[fsInput.Length];
			fsInput.Read(bytearrayinput, 0, bytearrayinput.Length);
			cryptostream.Write(bytearrayinput, 0, bytearrayinput.Length);
			// Closing the CryptoStream writes the final padded block, so it must come before the
			// output file is closed.
			cryptostream.Close();
			fsInput.Close();
			fsEncrypted.Close();
			}
		}

		/// <summary>
		/// Decrypts a file made by EncryptFile and writes the result as text, read by StreamReader
		/// and written by StreamWriter, not as raw bytes.
		/// </summary>
		public static void DecryptFile(string sInputFilename, string sOutputFilename, string sKey)
		{
			DESCryptoServiceProvider DES = new DESCryptoServiceProvider();
			DES.Key = ASCIIEncoding.ASCII.GetBytes(sKey);
			DES.IV = ASCIIEncoding.ASCII.GetBytes(sKey);

			FileStream fsread = new FileStream(sInputFilename, FileMode.Open, FileAccess.Read);
			ICryptoTransform desdecrypt = DES.CreateDecryptor();
            CryptoStream cryptostreamDecr = new CryptoStream(fsread, desdecrypt, CryptoStreamMode.Read);
            StreamWriter fsDecrypted = new StreamWriter(sOutputFilename);
            try
            {
                fsDecrypted.Write(new StreamReader(cryptostreamDecr).ReadToEnd());
            }
            catch(Exception ex)
            {
                // A wrong key or corrupt input makes ReadToEnd throw before anything is written,
                // so the output file is left empty; both files are closed and the exception is
                // rethrown.
                fsDecrypted.Write("");
                fsDecrypted.Close();
                fsread.Close();
                throw;
            }
			fsDecrypted.Flush();
			fsDecrypted.Close();
			fsread.Close();
		}

		/// <summary>
		/// Any failure during decryption returns "", which a caller cannot tell apart from empty
		/// plaintext; a missing file or a wrong-length key still throws, because those steps run
		/// before the try.
		/// </summary>
		public static string DecryptFileToString(string sInputFilename, string sKey)
		{
			FileStream fsread = new FileStream(sInputFilename, FileMode.Open, FileAccess.Read);
			DESCryptoServiceProvider DES = new DESCryptoServiceProvider();

			DES.Key = ASCIIEncoding.ASCII.GetBytes(sKey);
			DES.IV = ASCIIEncoding.ASCII.GetBytes(sKey);

			ICryptoTransform desdecrypt = DES.CreateDecryptor();
			CryptoStream cryptostreamDecr = new CryptoStream(fsread, desdecrypt, CryptoStreamMode.Read);
			try
			{
				string ret = new StreamReader(cryptostreamDecr).ReadToEnd();
				fsread.Close();
				return ret;
			}
			catch (Exception ex)
			{
				fsread.Close();
				return "";
			}
		}

		/// <summary>
		/// Reverses EncryptAndBase64; bad Base64 or a failed decryption returns the fixed error
		/// text instead of throwing, so callers must compare against it.
		/// </summary>
		public static string DecryptBase64ToString(string encryptedBase64Str, string sKey)
		{
			DESCryptoServiceProvider DES = new DESCryptoServiceProvider();
			DES.Key = ASCIIEncoding.ASCII.GetBytes(sKey);
			DES.IV = ASCIIEncoding.ASCII.GetBytes(sKey);
			try
			{
				byte[] inputByteArray = Convert.FromBase64String(encryptedBase64Str);
				MemoryStream ms = new MemoryStream(inputByteArray);

				ICryptoTransform desdecrypt = DES.CreateDecryptor();
				CryptoStream cryptostreamDecr = new CryptoStream(ms, desdecrypt, CryptoStreamMode.Read);

				string ret = new StreamReader(cryptostreamDecr).ReadToEnd();
				return ret;
			}
			catch (Exception ex)
			{
				return "Error when parsing the input!";
			}
		}

		public static string EncryptAndBase64(string s, string sKey)
		{
			MemoryStream ms = new MemoryStream();

			DESCryptoServiceProvider DES = new DESCryptoServiceProvider();
			DES.Key = ASCIIEncoding.ASCII.GetBytes(sKey);
			DES.IV = ASCIIEncoding.ASCII.GetBytes(sKey);
			ICryptoTransform desencrypt = DES.CreateEncryptor();
			CryptoStream cryptostream = new CryptoStream(ms, desencrypt, CryptoStreamMode.Write);
			// The plaintext bytes come from Encoding.Default; MemoryStream.ToArray below still
			// returns the data after the stream has been closed.
			byte[] bytearrayinput = Encoding.Default.GetBytes(s);
            cryptostream.Write(bytearrayinput, 0, bytearrayinput.Length);
            cryptostream.Close();
			ms.Close();

			string ret = Convert.ToBase64String(ms.ToArray());
			return ret;
		}
		#endregion

		#region AES
		/// <summary>
		/// Rijndael's default block is 16 bytes, so IV must be 16 bytes and Key 16, 24 or 32;
		/// output is padded to the next 16-byte multiple, so 10 bytes give 16 and 32 give 48.
		/// </summary>
		public static byte[] Encrypt(byte[] clearData, byte[] Key, byte[] IV)
		{
			MemoryStream ms = new MemoryStream();
			Rijndael alg = Rijndael.Create();
			alg.Key = Key;
			alg.IV = IV;
			CryptoStream cs = new CryptoStream(ms, alg.CreateEncryptor(), CryptoStreamMode.Write);
			cs.Write(clearData, 0, clearData.Length);
			cs.Close();
			byte[] encryptedData = ms.ToArray();
			return encryptedData;
		}

		public static string Encrypt(string clearText, string Password)
		{
			byte[] clearBytes = System.Text.Encoding.Unicode.GetBytes(clearText);
			PasswordDeriveBytes pdb = new PasswordDeriveBytes(Password,
				new byte[] { 0x00, 0x00, 0x00, 0x00, 
				0x00, 0x00, 0x00, 0x00, 0x00, 
				0x00, 0x00, 0x00, 0x00});
			// Each GetBytes call continues the same derived sequence: the first 32 bytes become
			// the key and the next 16 the IV, so every decrypt overload must call them in this
			// order with the same password and salt.
			byte[] encryptedData = Encrypt(clearBytes, 
				pdb.GetBytes(32), pdb.GetBytes(16));
			return Convert.ToBase64String(encryptedData);
		}

		public static byte[] Encrypt(byte[] clearData, string Password)
		{
			PasswordDeriveBytes pdb = new PasswordDeriveBytes(Password,
				new byte[] { 0x00, 0x00, 0x00, 0x00, 
				0x00, 0x00, 0x00, 0x00, 0x00, 
				0x00, 0x00, 0x00, 0x00});
			return Encrypt(clearData, pdb.GetBytes(32), pdb.GetBytes(16));
		}

		/// <summary>
		/// The ciphertext is written through a decryptor into ms; Close removes the padding, and a
		/// wrong key or IV there usually ends in a CryptographicException.
		/// </summary>
		public static byte[] Decrypt(byte[] cipherData, byte[] Key, byte[] IV)
		{
			MemoryStream ms = new MemoryStream();
			Rijndael alg = Rijndael.Create();
			alg.Key = Key;alg.IV = IV;
			CryptoStream cs = new CryptoStream(ms, alg.CreateDecryptor(), CryptoStreamMode.Write);
			cs.Write(cipherData, 0, cipherData.Length);
			cs.Close();
			byte[] decryptedData = ms.ToArray();
			return decryptedData;
		}

		public static string Decrypt(string cipherText, string Password)
		{
			byte[] cipherBytes = Convert.FromBase64String(cipherText);
			PasswordDeriveBytes pdb = new PasswordDeriveBytes(Password,
				new byte[] { 0x00, 0x00, 0x00, 0x00, 
				0x00, 0x00, 0x00, 0x00, 0x00, 
				0x00, 0x00, 0x00, 0x00});
			byte[] decryptedData = Decrypt(cipherBytes, 
				pdb.GetBytes(32), pdb.GetBytes(16));
			return System.Text.Encoding.Unicode.GetString(decryptedData);
		}

		public static byte[] Decrypt(byte[] cipherData, string Password)
		{
			PasswordDeriveBytes pdb = new PasswordDeriveBytes(Password,
				new byte[] { 0x00, 0x00, 0x00, 0x00, 
				0x00, 0x00, 0x00, 0x00, 0x00, 
				0x00, 0x00, 0x00, 0x00});
			return Decrypt(cipherData, pdb.GetBytes(32), pdb.GetBytes(16));
		}
		#endregion

		/// <summary>
		/// ASCII turns any character above 127 into '?', so DecodeFrom64(EncodeTo64(s)) gives back
		/// s only when s is pure ASCII.
		/// </summary>
		public static string EncodeTo64(string toEncode)
		{
			byte[] toEncodeAsBytes = System.Text.Encoding.ASCII.GetBytes(toEncode);
			string returnValue = System.Convert.ToBase64String(toEncodeAsBytes);
			return returnValue;
		}

		public static string DecodeFrom64(string encodedData)
		{
			byte[] encodedDataAsBytes = System.Convert.FromBase64String(encodedData);
			string returnValue = System.Text.ASCIIEncoding.ASCII.GetString(encodedDataAsBytes);
			return returnValue;
		}
	}
}
