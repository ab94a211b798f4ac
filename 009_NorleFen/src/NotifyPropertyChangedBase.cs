/*
 * Records the names of changed properties and raises PropertyChanged for each. When the set first
 * becomes non-empty it also adds "IsDirty" and raises that change. Assigning false to IsDirty
 * clears the set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace NorleFen
{
	public class NotifyPropertyChangedBase : INotifyPropertyChanged
	{
		public event PropertyChangedEventHandler PropertyChanged;

		// HashSet uses hashcode/equals to determine a match, so add 2x will just overwrite it.
		private HashSet<String> mChanged = new HashSet<String>();

		protected void Changed(String prop)
		{
			// True when nothing was recorded before this call.
			Boolean wasDirty = mChanged.Count == 0;
			mChanged.Add(prop);
			Changed2(prop);

			// Example: Changed() with no names leaves the count at 0, so no IsDirty event is
			// raised.
			if (wasDirty && mChanged.Count > 0)
				RaiseChangedDirty();
		}

		protected void Changed(params String[] props)
		{
			Boolean wasDirty = mChanged.Count == 0;

			foreach (var prop in props)
			{
				mChanged.Add(prop);
				Changed2(prop);
			}

			if (wasDirty && mChanged.Count > 0)
				RaiseChangedDirty();
		}

		public Boolean IsDirty
		{
			get { return mChanged.Count > 0; }
			set
			{
				if (!value)
				{
					mChanged.Clear();
					Changed2("IsDirty");
				}

				else if (mChanged.Count == 0)
					RaiseChangedDirty();
			}
		}

		public Boolean HasChanged(String propName)
		{
			return mChanged.Contains(propName);
		}

		private void Changed2(String prop)
		{
			if (PropertyChanged != null)
				PropertyChanged(this, new PropertyChangedEventArgs(prop));
		}

		private void RaiseChangedDirty()
		{
			// Adding "IsDirty" keeps the set non-empty, so IsDirty stays true until it is cleared.
			mChanged.Add("IsDirty");
			Changed2("IsDirty");
		}
	}
}
