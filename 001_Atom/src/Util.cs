/*
 * Static helpers with no shared state. TimeStampFromDateTime and DateTimeFromTimeStamp are
 * inverses over one packed layout, from 1980 at one-second resolution. FindFiles draws its folders
 * from the FindDirectories generator, so folders are listed lazily as enumeration proceeds.
 * GetStringsFromDXF reads a drawing exchange file as alternating group-code and value lines. The
 * two process runners differ in that only RunHiddenCommandLineApp redirects and collects the
 * child's output.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Collections.Generic;
using System.Text;
using System.Reflection;


namespace Atom
{

	public static class Util
	{
		/// <summary>
		/// Because of Conditional("DEBUG"), calls to this method, including evaluation of their
		/// arguments, are removed from builds without DEBUG defined.
		/// </summary>
		[Conditional("DEBUG")]
		[DebuggerStepThrough]
		public static void VerifyPropertyName<T>(T obj, string propertyName)
		{
			var typeDesc = TypeDescriptor.GetProperties(obj)[propertyName];
			if (typeDesc == null)
				throw new Exception(string.Format("Property {0} is not defined on Type {1}", propertyName, obj.GetType().FullName));
		}

		/// <summary>
		/// Min is applied before max, so if min exceeds max the result is max.
		/// </summary>
		public static void Clamp<T>(ref T value, T min, T max) where T : IComparable
		{
			if (value.CompareTo(min) < 0)
				value = min;
			if (value.CompareTo(max) > 0)
				value = max;
		}

		/// <summary>
		/// The reverse order of Clamp: max is applied first, so if min exceeds max the result is
		/// min.
		/// </summary>
		public static void ClampMin<T>(ref T value, T min, T max) where T : IComparable
		{
			if (value.CompareTo(max) > 0)
				value = max;
			if (value.CompareTo(min) < 0)
				value = min;
		}

		public static T Clone<T>(T obj) where T : class
		{
			Swizzle swiz = new Swizzle();
			return (T)swiz.DeepClone(obj);
		}

		public static DateTime DateTimeFromTimeStamp(uint ts)
		{
			// Each unit is a fixed slot: 32 days per month and 12 months per year, so a year is
			// 33177600 seconds. For example, 36129906 gives year 1, month 1, day 2, then 4:05:06,
			// which is 1981-02-03 04:05:06.
			uint year = ts / (12 * 32 * 24 * 60*60); ts -= year * (12 * 32 *(24 * 60*60));
			uint month = ts / (32 * 24 * 60*60); ts -= month * (32 * 24 *60*60);
			uint day = ts / ( 24 * 60*60); ts -= day * (24 * 60*60);

			uint hour = ts / (60*60); ts -= hour * (60*60);
			uint minute= ts / (60);ts -= minute * 60;
			uint second = ts;

			// Month and day are stored zero-based, so one is added back to each.
			DateTime dt = new DateTime((int)year+1980, (int)month+1, (int)day+1, (int)hour, (int)minute, (int)second);

			return dt;

		}

		public static List<string> GetStringsFromDXF(string dxffile)
		{
			List<string> result = new List<string>();

			//0 = outside a text entity, 1 = TEXT, 2 = MTEXT
			int entity = 0;

			try
			{
				using (StreamReader reader = new StreamReader(dxffile))
				{
					while (!reader.EndOfStream)
					{
						// Each group-code line is followed by its value line, so the two reads
						// must stay paired.
						int group = int.Parse(reader.ReadLine());
						string value = reader.ReadLine();
						// Only the first group-1 value after a TEXT or MTEXT marker is taken,
						// because entity is reset once a value is taken.
						if (entity > 0 && group == 1)
						{
							value = value.Trim();
							if (entity == 2)
							{
								int start, end;
								//strip formatting groups such as {\fArial;text}
								while (true)
								{
									// This turns a group like {\fArial;Hello} into Hello. The text
									// between the semicolon and the closing brace is kept, and the
									// brace and its code are dropped.
									start = value.IndexOf("{\\");
									if (start == -1) break;
									end = value.IndexOf(";", start + 1);
									if (end == -1) break;
									int close = value.IndexOf("}", end + 1);
									if (close == -1) break;
									value = value.Substring(0, start) + value.Substring(end + 1, close - end - 1) + value.Substring(close + 1);
								}
								//strip the remaining formatting codes such as \H2.5;
								while (true)
								{
									// This removes each backslash code up to its semicolon, so
									// \H2.5;Size becomes Size. A backslash with no semicolon after
									// it is left in place.
									start = value.IndexOf("\\");
									if (start == -1) break;
									end = value.IndexOf(";", start + 1);
									if (end == -1) break;
									value = value.Substring(0, start) + value.Substring(end + 1);
								}
							}
							// Labels that are empty after trimming and stripping are not returned.
							if (value.Length > 0) result.Add(value);
							entity = 0;
						}
						else if (group == 0)
						{
							if (value == "TEXT") entity = 1;
							else if (value == "MTEXT") entity = 2;
						}
					}
				}
			}
			catch (Exception)
			{
			}
			// Any error while opening, reading or parsing ends the scan, and the labels collected
			// so far are returned.
			return result;
		}
		/// <summary>
		/// Generator function, perform a depth-first search for directories below the root,
		/// where the root itself is returned first.
		/// </summary> 
		/// <param name="root">The root directory</param>
		/// <returns>Return a enumerator to return the directories as you go</returns>
		public static IEnumerable<string> FindDirectories(string root)
		{
			string[] dirs;
			List<string> searchDirs = new List<string>();
			searchDirs.Add(root);
			
			while (searchDirs.Count > 0)
			{
				//get the next directory
				int n = searchDirs.Count - 1;
				// The list works as a stack. Each folder's children are inserted at the popped
				// slot in reverse, so the first child is popped next and the output is a pre-order
				// walk.
				string dir = searchDirs[n];
				searchDirs.RemoveAt(n);
				
				//get all the folders in that directory
				dirs = Directory.GetDirectories(dir);
				//add each of them to the list of directories to search
				for (int i = 0; i < dirs.Length; ++i)
					searchDirs.Insert(n, dirs[i]);
				//return this directory
				yield return dir;
			}
		}
		
		/// <summary>
		/// Generator function, perform a search for all matching files within a given directory
		/// </summary>
		/// <param name="root">The root directory to search</param>
		/// <param name="spec">File spec, e.g. *.txt</param>
		/// <param name="iRecurse">true==recursive, false==non-recursive</param>
		/// <returns>IEnum that returns the paths of the matching files</returns>
		public static IEnumerable<string> FindFiles(string root, string spec, bool iRecurse)
		{
			IEnumerable<string> dirs;
			if (iRecurse)
				dirs = Util.FindDirectories(root);
			else
			{
				//only return the root dir since we're not recursing
				List<string> dummy = new List<string>();
				dummy.Add(root);
				dirs = dummy;
			}
			
			// When recursing, Directory.GetFiles runs per folder as the generator yields it, so
			// files of early folders are produced before deeper folders are listed.
			foreach (string dir in dirs)
			{
				//get a list of files matching the spec
				string[] files = Directory.GetFiles(dir, spec);
				//yield each file
				foreach (string file in files)
					yield return file;
			}
		}

		public static string GetLocalFile(string file)
		{
			// The path resolves against the folder of the assembly that called this method, not
			// against the working directory.
			var loc = Path.GetDirectoryName(Assembly.GetCallingAssembly().Location);
			return Path.GetFullPath(Path.Combine(loc, file));
		}

		/// <summary>
		/// Get the relative path to base 'fileToSave' given 'basePath', i.e. fileToSave relative to basePath.
		/// </summary>
		/// <param name="fileToSave">The file/directory whose relative path will be computed</param>
		/// <param name="basePath">The base path</param>
		/// <returns></returns>
		public static string AbsToRelativePath(string fileToSave, string basePath)
		{
			Uri baseDir = new Uri(basePath);
			Uri targetFile = new Uri(fileToSave);
			if (!baseDir.IsAbsoluteUri || !targetFile.IsAbsoluteUri)
				throw new Exception("Absolute path expected");
			// With base C:\a\b\ and target C:\a\b\c\d.txt the result is c\d.txt. Without the
			// trailing backslash, b is treated as a file name and the result becomes b\c\d.txt.
			return Uri.UnescapeDataString(baseDir.MakeRelativeUri(targetFile).ToString()).Replace('/', '\\');
		}
		/// <summary>
		/// Open and wait for exit an external executable, throws IOException if no process was started
		/// </summary>
		/// <param name="exe"></param>
		/// <param name="args"></param>
		public static void RunProgram(string exe, string args)
		{
			var pi = new ProcessStartInfo(exe);
			pi.Arguments = args;
			pi.CreateNoWindow = true;
			pi.WindowStyle = ProcessWindowStyle.Hidden;
			// The shell-execute default stays on here, so the Hidden window style applies and
			// output is not captured.
			var p = Process.Start(pi);
			if (null == p)
				throw new IOException(string.Format("Unable to execute {0}", exe));
			p.WaitForExit();
			p.Close();
		}
		/// <summary>
		/// Execute a command line utility and collect the output
		/// </summary>
		/// <param name="exe">Path to exe</param>
		/// <param name="args">Command line args</param>
		/// <returns>All the output text from the app. Throws IOException if no process was started</returns>
		public static string[] RunHiddenCommandLineApp(string exe, string args, out int nExit)
		{
			return RunHiddenCommandLineApp(exe, args, out nExit, null);
		}
		/// <summary>
		/// Execute a command line utility and collect the output
		/// </summary>
		/// <param name="exe">Path to exe</param>
		/// <param name="args">Command line args</param>
		/// <returns>All the output text from the app. Throws IOException if no process was started</returns>
		public static string[] RunHiddenCommandLineApp(string exe, string args, out int nExit, Encoding encoding)
		{
			List<string> output = new List<string>();
			ProcessStartInfo startInfo = new ProcessStartInfo
			{
				CreateNoWindow = true,
				UseShellExecute = false,
				Arguments = args,
				WorkingDirectory = Directory.GetCurrentDirectory(),
				FileName = exe,
				RedirectStandardError = true,
				RedirectStandardOutput = true,
				StandardOutputEncoding = encoding
			};
			Process p = Process.Start(startInfo);
			if (null == p)
				throw new IOException(string.Format("Unable to execute {0}", exe));
			// Handlers may be attached after Start, because no lines are delivered until
			// BeginOutputReadLine and BeginErrorReadLine are called.
			p.OutputDataReceived += delegate(object s, DataReceivedEventArgs e) {
				if (null != e.Data)
					lock (output) output.Add(e.Data);
			};
			p.ErrorDataReceived += delegate(object s, DataReceivedEventArgs e) {
				if (null != e.Data)
					lock (output) output.Add(e.Data);
			};
			p.BeginOutputReadLine();
			p.BeginErrorReadLine();
			// With async reads active, the parameterless WaitForExit also waits for both
			// redirected streams to end, so output holds every line. Standard output and standard
			// error lines are mixed in arrival order.
			p.WaitForExit();
			nExit = p.ExitCode;
			p.Close();
			return output.ToArray();
		}
		/// <summary>
		/// Swap A with B
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="a"></param>
		/// <param name="b"></param>
		public static void Swap<T>(ref T a, ref T b)
		{
			T temp = a;
			a = b;
			b = temp;
		}
		//----------------------------------------------------------------------------
		//! Returns the given time as a compressed uint32.
		/*! Compress the time (year,month,day,hour,minute,second) into a uint32.
		*/
		public static uint TimeStampFromDateTime(DateTime dt)
		{
			int year = dt.Year - 1980; if (year < 0) year = 0;
			// This mirrors DateTimeFromTimeStamp's slot sizes (86400 per day, 2764800 per month,
			// 33177600 per year). Years before 1980 are stored as year 0. For example, 1980-01-01
			// 00:00:00 packs to 0.
			return (uint)(dt.Second + 60 * dt.Minute + 3600 * dt.Hour + 86400 * (+dt.Day - 1) + 2764800 * (dt.Month - 1) + 33177600 * (year));
		}
	}


}
