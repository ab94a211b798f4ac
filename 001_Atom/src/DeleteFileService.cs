/*
 * Deletes files and directories, and when a deletion throws, queues the path so a timer can retry
 * it every 10 seconds. The timer, the process-exit hook and the store file path are set up on the
 * first failed deletion. Paths still pending at process exit are written to a store file named
 * after the entry assembly. A later run reloads and retries them once it hits its own first
 * failure.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Timers;
using System.Reflection;
using System.Linq;

namespace Atom
{
	public static class DeleteFileService
	{
		/// <summary>
		/// Pending paths; outside Start and ShutDown every access locks its SyncRoot, because the
		/// timer callback runs on a thread-pool thread.
		/// </summary>
		static List<string> sToDelete = new List<string>();
		static Timer sTimer;
		static string sStoreFile;
		static readonly object sStartLock = new object();
		private static void Start()
		{
			AppDomain.CurrentDomain.ProcessExit += (a, b) => { ShutDown(); };
			var exename = Path.GetFileNameWithoutExtension(Assembly.GetEntryAssembly().Location);
			sStoreFile = Path.Combine(Util.GetLocalFile(""), exename+"_DFS.dat");
			if (File.Exists(sStoreFile))
			{
				// Replaces the list with the paths left by an earlier run; the file is deleted so
				// they are not loaded a second time.
				sToDelete = File.ReadAllLines(sStoreFile).ToList();	
				File.Delete(sStoreFile);
			}

			sTimer = new Timer(10000);
			sTimer.Elapsed += new ElapsedEventHandler(DeleteAndRemove);
			sTimer.Start();
		}

		static void ShutDown()
		{
			sTimer.Stop();
			if (sToDelete.Count > 0)
			{
				Directory.CreateDirectory(Path.GetDirectoryName(sStoreFile));
				File.WriteAllLines(sStoreFile, sToDelete.ToArray());
			}
		}

		private static void DeleteAndRemove(object obj, ElapsedEventArgs e)
		{
			lock (((ICollection)sToDelete).SyncRoot)
			{
				// Walks backwards so RemoveAt does not shift entries not yet visited; a path stays
				// queued only while it still exists, so a failed attempt is retried on the next
				// tick.
				for (int i = sToDelete.Count - 1; i >= 0; --i)
				{
					try
					{
						if (File.Exists(sToDelete[i])) File.Delete(sToDelete[i]);
						else if (Directory.Exists(sToDelete[i])) Directory.Delete(sToDelete[i], true);
					}
					catch (Exception)
					{
					}
					if (!File.Exists(sToDelete[i]) && !Directory.Exists(sToDelete[i]))
						sToDelete.RemoveAt(i);
				}
			}
		}


		public static void RemovePath(string path)
		{
			if (string.IsNullOrEmpty(path)) return;
			lock (((ICollection)sToDelete).SyncRoot)
			{
				sToDelete.RemoveAll(x => x == path);
			}
		}

		public static void DeleteFile(string filepath)
		{
			if (string.IsNullOrEmpty(filepath)) return;
			try
			{
				if (File.Exists(filepath)) File.Delete(filepath);
			}
			catch (Exception)
			{
				// Starts the retry machinery only once, under its own lock, and only after a first
				// failure.
				lock (sStartLock) { if (sTimer == null) Start(); }
				lock (((ICollection)sToDelete).SyncRoot)
				{
					if (!sToDelete.Contains(filepath))
						sToDelete.Add(filepath);
				}
			}
		}
		public static void DeleteDirectory(string dirpath)
		{
			if (string.IsNullOrEmpty(dirpath)) return;
			try
			{
				if (Directory.Exists(dirpath)) Directory.Delete(dirpath, true);
			}
			catch (Exception)
			{
				lock (sStartLock) { if (sTimer == null) Start(); }
				lock (((ICollection)sToDelete).SyncRoot)
				{
					if (!sToDelete.Contains(dirpath))
						sToDelete.Add(dirpath);
				}
			}
		}
	}

}
