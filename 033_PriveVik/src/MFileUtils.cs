/*
 * Small file helpers that mostly report failure through their return value ("", false or -1)
 * rather than by exception; GetFileSize and AppendFile still throw.
 */
using System;
using System.IO;

namespace PriveVik
{
	public static class MFileUtils
	{
		public static string ReadTextFile(string fullPath)
		{
			// A missing file gives "", the same result as an empty file.
			if (!File.Exists(fullPath))
				return "";

			StreamReader sr = File.OpenText(fullPath);
			string ret = sr.ReadToEnd();
			sr.Close();

			return ret;
		}
		/// <summary>
		/// True when the file is gone afterwards, including when it never existed; false only if
		/// Delete throws.
		/// </summary>
		public static bool DeleteFile(string fullPath)
		{
			if (File.Exists(fullPath))
			{
				try
				{
					File.Delete(fullPath);
				}
				catch (Exception ex)
				{
					return false;
				}
			}
			return true;
		}

		public static bool CreateEmptyFile(string fullPath)
		{
			// An existing file is left as is, not emptied.
			if (File.Exists(fullPath))
				return true;

			try
			{
				TextWriter tw = File.CreateText(fullPath);
				tw.Close();
				return true;
			}
			catch { }
			return false;
		}
		public static int WriteNew(string filePath, byte[] buffer)
		{
			FileStream fs = null;
			try
			{
				// FileMode.Create on a read-only file throws, so the flag is cleared first; the
				// file is then overwritten.
				if (File.Exists(filePath))
				{
					FileInfo aFile = new FileInfo(filePath);
					aFile.IsReadOnly = false;
				}

				// Create FileStream object.
				fs = new FileStream(filePath, FileMode.Create, FileAccess.ReadWrite);
				fs.Write(buffer, 0, buffer.Length);
				fs.Close();
			}
			catch (Exception ex)
			{
				return -1;
			}
			finally
			{
				if (fs != null)
					fs.Close();
			}

			return 0;
		}

		public static int SetReadOnly(string filePath, bool value)
		{
			try
			{
				FileInfo aFile = new FileInfo(filePath);
				aFile.IsReadOnly = value;
			}
			catch (Exception ex)
			{
				return -1;
			}

			return 0;
		}

		public static long GetFileSize(string filePath)
		{
			FileInfo aFile = new FileInfo(filePath);
			return aFile.Length;
		}

		public static void AppendFile(string filePath, string line)
		{
			StreamWriter sw = File.AppendText(filePath);
			sw.WriteLine(line);
			sw.Close();
		}
	}
}
