namespace PriveVik
{
	public partial class MDebugUtils
	{
		/// <summary>
		/// Stops watch id and keeps its title with the time it ran, for GetWatches.
		/// </summary>
		public static void StopWatch(int id, string title)
		{
			if (!isEnabled || stopwatch[id] == null)
				return;
			stopwatch[id].Stop();
			lastElapsedMs[id] = stopwatch[id].ElapsedMilliseconds;
			strStopwatch[id] = title + ": " + lastElapsedMs[id] + " ms";
		}
	}
}
