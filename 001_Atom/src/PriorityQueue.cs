/*
 * Min-heap over a list ordered by CompareTo, so Peek and Next return the smallest item; both throw
 * on an empty queue through the list indexer.
 */
using System;
using System.Collections.Generic;

namespace Atom
{
	public class PriorityQueue<T> where T : System.IComparable<T>
	{
		public void Clear()
		{
			mCollection.Clear();
		}

		public void Add(T item)
		{
			var idx = mCollection.Count;
			mCollection.Add(item);
			while (idx != 0)
			{
				// The parent of idx is idx / 2, so index 0 has the single child 1; for example,
				// item 3 is compared with item 1.
				var pidx = idx / 2;
				if (mCollection[idx].CompareTo(mCollection[pidx]) < 0)
				{
					var tmp = mCollection[idx]; mCollection[idx] = mCollection[pidx]; mCollection[pidx] = tmp;
				}
				else break;
				idx = pidx;
			}
		}

		public int Count { get { return mCollection.Count; } }
		public bool Empty { get { return mCollection.Count == 0; } }
		public T Peek() { return mCollection[0]; }

		public T Next()
		{
			var v = mCollection[0];
			var lastid = mCollection.Count - 1;
			mCollection[0] = mCollection[lastid];
			mCollection.RemoveAt(lastid);
			var pid = 0;
			while (true)
			{
				// The children of pid are pid * 2 and pid * 2 + 1, matching the parent rule in
				// Add; lastid now equals Count after the removal.
				var idx = pid * 2;
				if (idx >= lastid) break;
				if (idx + 1 < lastid && mCollection[idx + 1].CompareTo(mCollection[idx]) < 0) idx++;
				if (mCollection[pid].CompareTo(mCollection[idx]) > 0)
				{
					var tmp = mCollection[pid]; mCollection[pid] = mCollection[idx]; mCollection[idx] = tmp;
				}
				else break;
				pid = idx;
			}
			return v;
		}

		List<T> mCollection = new List<T>();
	}

}
