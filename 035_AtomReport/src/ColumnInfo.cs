/*
 * Holds a report column's name, display name, width and alignment; Shift persists all but the
 * display name.
 */
using System;
using System.Windows;

namespace Atom.Report
{
	[Shiftable("Atom.Report.ColumnInfo", 1)]
	class ColumnInfo : IShiftable
	{
		string mName, mFriendlyName;
		public string Name { get { return mName; } set { mName = value; } }
		public string FriendlyName
		{
			get { if (String.IsNullOrEmpty(mFriendlyName)) return mName; else return mFriendlyName; }
			set { mFriendlyName = value; }
		}
		public double Width;
		public TextAlignment Align;

		public override string ToString()
		{
			return FriendlyName;
		}

		public void Shift(Shifter S)
		{
			object a;
			S.Shift(ref mName).Shift(ref Width);
			// ShiftRaw takes a ref object, so the enum is boxed, shifted, then cast back.
			a = Align; S.ShiftRaw(ref a); Align = (TextAlignment)a;
		}
	}
}
