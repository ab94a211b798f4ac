/*
 * Growable byte buffer that appends arrays, doubling its capacity as needed. Data returns the
 * whole backing array, unused tail included, until TrimExcess shrinks it.
 */
using System;

namespace Atom
{
	// This array class doesn't trim itself - use the TrimExcess method
	internal class BytesArray
	{
		byte[]			mBytes = new byte[16];
		int				mUsed = 0;
		int				mSize = 16;

		public void Add(byte[] data)
		{
			while (data.Length + mUsed > mSize)
			{
				mSize = Math.Max(mSize * 2, 1);
				Array.Resize(ref mBytes, mSize);
			}

			data.CopyTo(mBytes, mUsed);
			mUsed += data.Length;
		}

		public void TrimExcess()
		{
			Array.Resize(ref mBytes, mUsed);
			mSize = mUsed;
		}

		public byte[] Data
		{
			get { return mBytes; }
		}
	}
}
