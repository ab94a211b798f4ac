/*
 * Reads a ZIP archive by walking its local file headers from offset 0. It records each entry's
 * name, sizes, compression method and data offset until it reaches a block without the
 * local-header signature. GetStream serves an entry as a SubStream over the shared archive stream.
 * The two save methods rewrite the archive into another stream through ZIPWriter. Dispose closes
 * the archive stream.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

/// Reader for ZIP archives
/// http://www.pkware.com/documents/casestudies/APPNOTE.TXT
/// Specifically http://www.pkware.com/documents/casestudies/APPNOTE.TXT 4.3.7 for Local file header

namespace Atom
{
	public class ZIPReader : IDisposable
	{
		public ZIPReader(string zipname) : this(new FileStream(zipname, FileMode.Open, FileAccess.Read)) {}

		/// <summary>
		/// Copies every entry whose name is not in todelete into a new archive written to outstm.
		/// </summary>
		public void DeleteAndSave(List<string> todelete, Stream outstm)
		{
			using(var zip = new ZIPWriter(outstm))
			foreach (var file in GetFileNames())
			if (!todelete.Contains(file))
				using (var stm = GetStream(file))
					zip.AddFile(file, stm.ReadAll());
		}

		/// <summary>
		/// Copies all entries except newstream, then adds data under that name, so an existing
		/// entry is replaced and a missing one is added.
		/// </summary>
		public void UpdateAndSave(string newstream, byte[] data, Stream outstm)
		{
			using(var zip = new ZIPWriter(outstm))
			{
				foreach (var file in GetFileNames())
				if (file != newstream)
					using (var stm = GetStream(file))
						zip.AddFile(file, stm.ReadAll());
				zip.AddFile(newstream, data);
			}
		}

		byte[] mBuffer = new byte[256];
		Dictionary<string, Entry> mEntries = new Dictionary<string, Entry>();
		public ZIPReader(Stream stm)
		{
			mStream = stm;
			int offset = 0;
			var br = new BinaryReader(mStream);
			while (true)
			{
				mStream.Position = offset;
				br.Read(mBuffer, 0, Marshal.SizeOf(typeof(Header)));
				offset += Marshal.SizeOf(typeof(Header));
				var header = new Header(mBuffer);
				if (header.Sign != SIGN) break;

				// offset now points at the entry's data, past the 30-byte header, the name and the
				// extra field.
				offset += header.FileNameLen + header.ExtraLen;
				// Grown so the name plus a terminating zero byte fits; the zero lets the sbyte*
				// string constructor find the end.
				if (mBuffer.Length < header.FileNameLen + 1)
					mBuffer = new byte[header.FileNameLen + 1];
				br.Read(mBuffer, 0, header.FileNameLen);
				mBuffer[header.FileNameLen] = 0;
				unsafe { fixed (byte* p = mBuffer) {
					var filename = new string((sbyte*)p);
					var ent = new Entry(header.Size, header.CompressedSize, offset, header.Compression);
					// A duplicate name makes Dictionary.Add throw.
					mEntries.Add(filename, ent);
				}}
				// Skips the compressed data to reach the next header.
				offset += (int)header.CompressedSize;
			}
		}

		public void Dispose()
		{
			if (mStream != null) mStream.Close();
		}
		public IEnumerable<string> GetFileNames()
		{
			foreach (var a in mEntries)
				yield return a.Key;
		}

		public bool HasStream(string name)
		{
			return mEntries.ContainsKey(name);
		}

		public Stream GetStream(string name)
		{
			var ent = mEntries[name];
			return new SubStream(mStream, ent.Offset, (int)ent.Size, ent.Compression);
		}

		struct Entry
		{
			public uint Size; public uint CompressedSize; public int Offset; public ushort Compression;
			public Entry(uint s, uint c, int o, ushort co)
			{
				Size = s; CompressedSize = c; Offset = o; Compression = co;
			}
		}

		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		struct Header
		{
			public uint Sign;
			public ushort Version;
			public ushort Flags;
			public ushort Compression;
			public ushort ModTime;
			public ushort ModDate;
			public uint CRC32;
			public uint CompressedSize;
			public uint Size;
			public ushort FileNameLen;
			public ushort ExtraLen;
			public unsafe Header(byte[] data)
			{
				// Copies the first 30 bytes of data straight into the packed struct.
				fixed (byte* p = data) { this = *(Header*)p; }
			}
		};


		const uint SIGN = 0x04034b50;
		Stream mStream;
	}
}
