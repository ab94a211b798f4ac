/*
 * Keeps up to 20 numbered stopwatch slots with titles and chains them: StartWatch opens a slot,
 * AppendWatch closes the current one and opens the next, and GetWatches closes the current one and
 * returns the stored titles. latestId is -1 when no chain runs; clearing isEnabled makes the
 * timing calls do nothing.
 */
using System.Diagnostics;

namespace PriveVik
{
	public partial class MDebugUtils
	{
		public static bool isEnabled = true;

		private static Stopwatch[] stopwatch = new Stopwatch[20];
		private static string[] strStopwatch = new string[20];
		private static long[] lastElapsedMs = new long[20];
		private static int latestId = -1;

		public static void StartWatch(int id, string title)
		{
			if(!isEnabled)
				return;
			// id must be 0 to 19, or these array writes throw.
			strStopwatch[id] = title;
			stopwatch[id] = new Stopwatch();
			lastElapsedMs[id] = 0;
			stopwatch[id].Start();
			latestId = id;
		}

		public static void StartWatch(string title)
		{
			if (!isEnabled)
				return;
			latestId = 0;
			StartWatch(0, title);
		}

		public static void AppendWatch(string title)
		{
			if (!isEnabled)
				return;
			if (latestId < 0)
				return;
			StopWatch(latestId, strStopwatch[latestId] + " (End)");
			// Once slot 19 is closed the chain stops rather than run past the arrays.
			if (latestId + 1 >= stopwatch.Length)
			{
				latestId = -1;
				return;
			}
			latestId++;
			StartWatch(latestId, title);
		}

		public static string GetWatches(params int[] id)
		{
			AppendWatch("");
			string ret = "";
			if (id.Length > 0)
			{
				for (int i = 0; i < id.Length; i++)
				{
					ret += strStopwatch[id[i]] + "\n\n";
				}
			}
			else
			{
				for (int i = 0; i < 20; i++)
				{
					if (strStopwatch[i] != null)
						ret += strStopwatch[i] + "\n\n";
				}
			}
			return ret;
		}
	}
}
