/*
 * Reads single entries from ZIP archives and writes new archives. SubStream exposes one entry's
 * data region of a shared stream as a forward-only readable stream, inflating Deflate entries.
 * ZIPWriter writes a local header, the name and the deflated data on each AddFile call and
 * remembers every header and its offset. Dispose then appends the central directory and end record
 * built from those lists, so it must run once, after the last AddFile.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.IO.Compression;
using System.Runtime.InteropServices;

namespace Atom
{
	// *************************************************************************
	// *************************************************************************
	class SubStream : Stream
	{
		private Stream	mStream;
		/// <summary>
		/// Offset of the entry data in the underlying stream.
		/// </summary>
		private Int32	mnStart;
		private Int32	mnLength;

		/// <summary>
		/// Bytes handed out so far in stored mode; not used when inflating.
		/// </summary>
		private Int32	mnPosition = 0;
		private Boolean	miCompress = false;
		// ---------------------------------------------------------
		public SubStream(Stream stream, Int32 start, Int32 length, Int32 compression)
		{
			miCompress = compression == 8; // compression is in "method" terms
			if ((compression != 8) && (compression != 0))
				throw new NotImplementedException("ZIPReader can handle only Deflate or Store compression");

			// The underlying stream is positioned at the entry start before DeflateStream wraps
			// it, since inflation reads from the current position.
			stream.Position = mnStart = start;

			// leaveOpen true lets disposing this object release the decompressor without closing
			// the shared stream.
			if (miCompress)
				mStream = new DeflateStream(stream, CompressionMode.Decompress, true);
			else
				mStream = stream;

			mnLength = length;
		}
		// ---------------------------------------------------------
		public override Boolean CanRead { get { return true; } }
		public override Boolean CanSeek { get { return false; } }
		public override Boolean CanWrite { get { return false; } }
		public override Int64 Length { get { return mnLength; } }
		public override Int64 Position
		{
			get { throw new NotImplementedException(); }
			set
			{
				throw new NotImplementedException();
			}
		}
		// ---------------------------------------------------------
		public override void Flush() { }
		// ---------------------------------------------------------
		public override Int64 Seek(Int64 val, SeekOrigin org)
		{
			throw new NotImplementedException();
		}
		// ---------------------------------------------------------
		public override void SetLength(Int64 value)
		{
 			throw new NotImplementedException();
		}
		// ---------------------------------------------------------
		public override Int32 Read(Byte[] buffer, Int32 offset, Int32 count)
		{
			// Inflated reads are not bounded by mnLength; DeflateStream reports the end of the
			// deflate data itself.
			if (miCompress)
			{
				return mStream.Read(buffer, offset, count);
			}
			else
			{
				// Stored reads are clamped to the remaining bytes and seek again every time, so
				// other readers moving the shared stream do not disturb this one. Example: length
				// 10 with 8 bytes read cuts a count of 5 to 2.
				if (mnPosition + count > mnLength)
					count = mnLength - mnPosition;

				mStream.Position = mnPosition + mnStart;
				mnPosition += count;
				return mStream.Read(buffer, offset, count);
			}
		}
		// ---------------------------------------------------------
		public override void Write(Byte[] buffer, Int32 offset, Int32 count)
		{
 			throw new NotImplementedException();
		}
		// ---------------------------------------------------------
		protected override void Dispose(Boolean disposing)
		{
			// In stored mode mStream is the caller's stream and stays open.
			if (disposing && miCompress)
				mStream.Dispose();
			base.Dispose(disposing);
		}
	}
	// *************************************************************************
	// *************************************************************************
	public class ZIPWriter : IDisposable
	{
		// *********************************************************************
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		unsafe struct Header
		{
			/// <summary>
			/// Pack = 1 keeps this at the 30 bytes of a ZIP local file header, so it can be copied
			/// byte for byte.
			/// </summary>
			public UInt32 Sign;
			public UInt16 Version;
			public UInt16 Flags;
			public UInt16 Compression;
			public UInt16 ModTime, ModDate;
			public UInt32 CRC32;
			public UInt32 CompressedSize;
			public UInt32 Size;
			public UInt16 FileNameLen;
			public UInt16 ExtraLen;
			/// <summary>
			/// Reinterprets the leading bytes of data as a header.
			/// </summary>
			public Header(Byte[] data)
			{
				fixed (Byte* pData = data)
					this = *(Header*)pData;
			}
		}
		// *********************************************************************
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		unsafe struct Header2
		{
			/// <summary>
			/// The 46-byte central directory entry, built from a local header with the rest zeroed
			/// and LocalHeaderOffset set by the caller.
			/// </summary>
			public UInt32 Sign;
			public UInt16 Version, CreatorVersion;
			public UInt16 Flags;
			public UInt16 Compression;
			public UInt16 ModTime, ModDate;
			public UInt32 CRC32;
			public UInt32 CompressedSize;
			public UInt32 Size;
			public UInt16 FileNameLen;
			public UInt16 ExtraLen;
			public UInt16 FileCommentLen;
			public UInt16 DiskNum;
			public UInt16 InternalAtt;
			public UInt32 ExternalAtt;
			public UInt32 LocalHeaderOffset;
			public Header2(Header h)
			{
				Sign = 0x02014b50;
				Version = h.Version;
				Compression = h.Compression;
				CreatorVersion = Flags = ModTime = ModDate = 0;
				CRC32 = h.CRC32;
				CompressedSize = h.CompressedSize;
				Size = h.Size;
				FileNameLen = h.FileNameLen;
				ExtraLen = FileCommentLen = DiskNum = InternalAtt = 0;
				ExternalAtt = LocalHeaderOffset = 0;
			}
		}
		// *********************************************************************
		private Stream mStream;
		/// <summary>
		/// Parallel lists with one entry per AddFile call, read by Dispose to write the central
		/// directory.
		/// </summary>
		private List<Int64> LocalFileHeaderOffsets = new List<Int64>();
		private List<Header> LocalFileHeaders = new List<Header>();
		private List<String> LocalFilenames = new List<String>();
		// ---------------------------------------------------------------------
		public ZIPWriter(Stream stm)
		{
			mStream = stm;
		}
		// ---------------------------------------------------------------------
		public unsafe void AddFile(String name, Byte[] data)
		{
			Header h = new Header();

			// The checksum is taken over the uncompressed data.
			h.CRC32 = CRC32.Compute(data);
			// compress the data
			MemoryStream mem = new MemoryStream();
			// The DeflateStream is closed before ToArray so its final block reaches mem.
			using (Stream mst = new DeflateStream(mem, CompressionMode.Compress))
				mst.Write(data, 0, data.Length);
			Byte[] cmp = mem.ToArray();

			h.CompressedSize = (UInt32)cmp.Length;
			h.Compression = 8; // deflate
			// Name length counts chars; OutputFilename writes one byte per char, keeping the low 8
			// bits, so it matches the bytes written.
			h.FileNameLen = (UInt16)name.Length;
			h.Sign = 0x04034b50;
			h.Size = (UInt32)data.Length;
			// 20 is the version needed to extract, 2.0, which covers Deflate; time, date and flags
			// stay zero.
			h.Version = 20;

			LocalFileHeaders.Add(h);
			LocalFilenames.Add(name);

			// Recorded before the header is written, so the central directory can point at it.
			LocalFileHeaderOffsets.Add(mStream.Position);

			Int32 nWidth = Marshal.SizeOf(typeof(Header));
			Byte[] hdr = new Byte[nWidth];
			fixed (Byte* pData = hdr)
				*(Header*)pData = h;

			mStream.Write(hdr, 0, nWidth);
			OutputFilename(name);
			mStream.Write(cmp, 0, cmp.Length);
		}
		// ---------------------------------------------------------------------
		private void OutputFilename(String name)
		{
			Byte[] fnm = new Byte[name.Length];
			for (Int32 i = 0; i < name.Length; i++)
				fnm[i] = (Byte)name[i];

			mStream.Write(fnm, 0, fnm.Length);
		}
		// ---------------------------------------------------------------------
		public unsafe void Dispose()
		{
			Int32 nWidth = Marshal.SizeOf(typeof(Header2));
			// The central directory starts where the last entry's data ended.
			Int64 cdOffset = mStream.Position;
			for (Int32 i = 0; i < LocalFileHeaders.Count; i++)
			{
				Header2 h = new Header2(LocalFileHeaders[i]);
				h.LocalHeaderOffset = (UInt32) LocalFileHeaderOffsets[i];
				Byte[] hdr = new Byte[nWidth];
				fixed (Byte* pData = hdr)
					*(Header2*)pData = h;

				mStream.Write(hdr, 0, nWidth);
				OutputFilename(LocalFilenames[i]);
			}

			BinaryWriter bw = new BinaryWriter(mStream);
			bw.Write(0x06054b50);
			// Disk number and directory start disk, both zero.
			bw.Write(0);
			Int32 n = LocalFileHeaders.Count;
			// Entries on this disk, then the total entry count.
			bw.Write((UInt16)n);
			mStream.Write((UInt16)n);
			// Directory size is the fixed entries plus the names. Example: names of 5 and 1 chars
			// give 2 * 46 + 6 = 98 bytes.
			Int32 len = n * nWidth;
			foreach (Header h in LocalFileHeaders)
				len += h.FileNameLen;
			bw.Write(len);
			bw.Write((Int32)cdOffset);
			// Archive comment length, zero.
			bw.Write((Int16)0);

			// The stream is flushed but left open for the caller.
			mStream.Flush();
		}
	}
}
