/*
 * Defines a session-based duplex WCF service contract for a document store and a compact binary
 * encoding that carries a DataTable inside a query response. For a query, the DataTable is passed
 * to QueryResponse.Serialize, which sets the RowCount and ColumnCount headers and fills the Data
 * stream. The receiver calls Deserialize, which uses those headers to rebuild the table. The
 * stream does not contain the row or column counts, so the headers and the body must travel
 * together. The StreamingExtensions switches define how each column type maps to bytes, and the
 * writing and reading sides must agree exactly.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.IO;
using System.Data;
using System.Diagnostics;

namespace DMSLib
{
    /// <summary>
    /// Message contract for the Query operation; the query text is the only body member.
    /// </summary>
    [MessageContract]
    public class QueryRequest
    {
        public QueryRequest() { }
        public QueryRequest(string query) { Query = query; }

        [MessageBodyMember]
        public string Query
        { get; set; }
    }

    /// <summary>
    /// The Stream body must be the only body member of a streamed message contract, so the counts
    /// and format fields are carried as SOAP headers instead.
    /// </summary>
    [MessageContract]
    public class QueryResponse
    {
        /// <summary>
        /// Version is 1 and Compression is 0 by default; nothing in this class reads either field,
        /// and Deserialize always expects the uncompressed layout that Serialize writes.
        /// </summary>
        public QueryResponse()
        {
            this.Version = 1;
            this.Compression = 0;
        }

        [MessageHeader]
        public short Version
        { get; set; }

        [MessageHeader]
        public int RowCount
        { get; set; }

        [MessageHeader]
        public short ColumnCount
        { get; set; }

        [MessageHeader]
        public short Compression
        { get; set; }

        [MessageBodyMember]
        public Stream Data
        { get; set; }

        /// <summary>
        /// Layout: for each column, a type-code byte and a length-prefixed name. Next, a signed
        /// mask count and, if any cell is null, that many Int32 mask words. Last, the bytes of
        /// every non-null cell in row-major order.
        /// </summary>
        public void Serialize(DataTable dt)
        {
            // A null table leaves Data null and both counts at zero.
            if (dt == null)
                return;

            RowCount = dt.Rows.Count;
            ColumnCount = (short)dt.Columns.Count;

            // The writer is left undisposed on purpose, because disposing a BinaryWriter also
            // closes the MemoryStream that Data exposes.
            Stream stream = this.Data = new MemoryStream();
            try
            {
                // The type codes are kept so that the value pass uses the same code as the header
                // for each column.
                List<TypeCode> cols = new List<TypeCode>(ColumnCount);
                BinaryWriter writer = new BinaryWriter(stream);
                for (int i = 0; i < ColumnCount; i++)
                {
                    DataColumn col = dt.Columns[i];
                    TypeCode code = Type.GetTypeCode(col.DataType);
                    cols.Add(code);
                    writer.Write((byte)code);
                    writer.Write(col.ColumnName);
                }

                // One bit per cell in row-major order, set when the value is present. For example,
                // with 3 rows by 2 columns, if only cell (1,0) is null then bit 1*2+0=2 is clear
                // and the single word is 1+2+8+16+32=59.
                List<int> nullFlags = new List<int>();
                int nIndex = 0, nBit = 0;
                bool bHasNulls = false;
                for (int row = 0; row < RowCount; row++)
                {
                    DataRow dataRow = dt.Rows[row];
                    for (int col = 0; col < ColumnCount; col++)
                    {
                        // A new word is started only when the previous one has filled its 32 bits,
                        // so the count is the number of cells divided by 32, rounded up; 40 cells
                        // use 2 words.
                        if (nullFlags.Count == nIndex)
                            nullFlags.Add(0);

                        if (dataRow[col] != DBNull.Value)
                            nullFlags[nIndex] = nullFlags[nIndex] | (1 << nBit);
                        else
                            bHasNulls = true;

                        nBit++;
                        if (nBit >= 32)
                        {
                            nIndex++;
                            nBit = 0;
                        }
                    }
                }

                // The sign of the count tells the reader whether the mask follows. If no cell is
                // null, the count is written negated and the words are omitted. An empty table
                // gives 0, which the reader also treats as having no mask.
                writer.Write(bHasNulls ? nullFlags.Count : -nullFlags.Count);
                if (bHasNulls)
                {
                    for (int i = 0; i < nullFlags.Count; i++)
                        writer.Write(nullFlags[i]);
                }

                // Null cells write no bytes, so the reader must use the mask to know which cells
                // to skip.
                for (int row = 0; row < RowCount; row++)
                {
                    DataRow dataRow = dt.Rows[row];
                    for (int col = 0; col < ColumnCount; col++)
                    {
                        object value = dataRow[col];
                        if (value == DBNull.Value)
                            continue;

                        writer.Write(cols[col], dataRow[col]);
                    }
                }
            }
            finally
            {
                // The stream is rewound even if writing throws, so that a reader starts at the
                // first byte.
                Data.Seek(0, SeekOrigin.Begin);
            }
        }

        /// <summary>
        /// The RowCount and ColumnCount headers must already be set, and Data must be positioned at
        /// the start of the Serialize layout.
        /// </summary>
        public DataTable Deserialize()
        {
            DataTable dt = new DataTable("Data");
            try
            {
                Stream stream = this.Data;

                List<TypeCode> cols = new List<TypeCode>(ColumnCount);
                // Disposing the reader closes Data, so a response can be deserialized only once.
                using (BinaryReader reader = new BinaryReader(stream))
                {
                    for (int i = 0; i < ColumnCount; i++)
                    {
                        TypeCode code = (TypeCode)reader.ReadByte();
                        cols.Add(code);

                        string name = reader.ReadString();
                        // Type codes that GetCorrespondingType does not list produce an object
                        // column.
                        dt.Columns.Add(new DataColumn(name, code.GetCorrespondingType()));
                    }

                    List<int> nullFlags = new List<int>();
                    int i32 = reader.ReadInt32();
                    // Only a positive count means mask words follow; zero or a negative count
                    // means every cell has a value.
                    bool hasNulls = i32 > 0;
                    if (hasNulls)
                    {
                        for (int i = 0; i < i32; i++)
                            nullFlags.Add(reader.ReadInt32());
                    }

                    // The bits are walked in the same row-major order that Serialize used, and a
                    // clear bit means the cell had no bytes in the stream.
                    int nIndex = 0, nBit = 0;
                    for (int row = 0; row < RowCount; row++)
                    {
                        DataRow dataRow = dt.NewRow();
                        for (int col = 0; col < ColumnCount; col++)
                        {
                            if (hasNulls)
                            {
                                if (((nullFlags[nIndex] >> nBit) & 1) == 1)
                                    dataRow[col] = reader.Read(cols[col]);
                                else
                                    dataRow[col] = DBNull.Value;

                                nBit++;
                                if (nBit >= 32)
                                {
                                    nIndex++;
                                    nBit = 0;
                                }
                            }
                            else
                                dataRow[col] = reader.Read(cols[col]);
                        }

                        dt.Rows.Add(dataRow);
                    }
                }
            }
            catch { throw; }

            return dt;
        }
    }

    /// <summary>
    /// Read, Write and GetCorrespondingType must list the same type codes with matching byte
    /// formats, or the reader falls out of step with the stream.
    /// </summary>
    static class StreamingExtensions
    {
        /// <summary>
        /// For an unlisted type code, Read returns null without consuming any bytes; this mirrors
        /// Write, which writes nothing for such codes.
        /// </summary>
        public static object Read(this BinaryReader reader, TypeCode code)
        {
            switch (code)
            {
                case TypeCode.Boolean: return reader.ReadBoolean();
                case TypeCode.Byte: return reader.ReadByte();
                case TypeCode.Char: return reader.ReadChar();
                // Only the ticks are stored, so the rebuilt DateTime has Kind Unspecified.
                case TypeCode.DateTime:
                    return new DateTime(reader.ReadInt64());
                case TypeCode.DBNull:
                    Debug.Assert(reader.ReadByte() == 0);
                    return DBNull.Value;
                case TypeCode.Decimal: return reader.ReadDecimal();
                case TypeCode.Double: return reader.ReadDouble();
                case TypeCode.Int16: return reader.ReadInt16();
                case TypeCode.Int32: return reader.ReadInt32();
                case TypeCode.Int64: return reader.ReadInt64();
                case TypeCode.SByte: return reader.ReadSByte();
                case TypeCode.Single: return reader.ReadSingle();
                case TypeCode.String: return reader.ReadString();
                case TypeCode.UInt16: return reader.ReadUInt16();
                case TypeCode.UInt32: return reader.ReadUInt32();
                case TypeCode.UInt64: return reader.ReadUInt64();
                default: return null;
            }
        }

        /// <summary>
        /// Each cast unboxes, so a value must be of the exact type its code names; for example, an
        /// Int32 column must hold a boxed int.
        /// </summary>
        public static void Write(this BinaryWriter writer, TypeCode code, object data)
        {
            switch (code)
            {
                case TypeCode.Boolean:
                    writer.Write((bool)data);
                    break;
                case TypeCode.Byte:
                    writer.Write((byte)data);
                    break;
                case TypeCode.Char:
                    writer.Write((char)data);
                    break;
                case TypeCode.DateTime:
                    writer.Write(((DateTime)data).Ticks);
                    break;
                case TypeCode.DBNull:
                    writer.Write((byte)0);
                    break;
                case TypeCode.Decimal:
                    writer.Write((Decimal)data);
                    break;
                case TypeCode.Double:
                    writer.Write((double)data);
                    break;
                case TypeCode.Int16:
                    writer.Write((short)data);
                    break;
                case TypeCode.Int32:
                    writer.Write((int)data);
                    break;
                case TypeCode.Int64:
                    writer.Write((long)data);
                    break;
                case TypeCode.SByte:
                    writer.Write((sbyte)data);
                    break;
                case TypeCode.Single:
                    writer.Write((float)data);
                    break;
                case TypeCode.String:
                    writer.Write((string)data);
                    break;
                case TypeCode.UInt16:
                    writer.Write((UInt16)data);
                    break;
                case TypeCode.UInt32:
                    writer.Write((UInt32)data);
                    break;
                case TypeCode.UInt64:
                    writer.Write((UInt64)data);
                    break;
            }
        }

        /// <summary>
        /// For the listed codes, this reverses Type.GetTypeCode; any other code maps to object.
        /// </summary>
        public static Type GetCorrespondingType(this TypeCode code)
        {
            switch (code)
            {
                case TypeCode.Boolean: return typeof(bool);
                case TypeCode.Byte: return typeof(byte);
                case TypeCode.Char: return typeof(char);
                case TypeCode.DateTime: return typeof(DateTime);
                case TypeCode.DBNull: return typeof(DBNull);
                case TypeCode.Decimal: return typeof(decimal);
                case TypeCode.Double: return typeof(double);
                case TypeCode.Int16: return typeof(short);
                case TypeCode.Int32: return typeof(int);
                case TypeCode.Int64: return typeof(long);
                case TypeCode.SByte: return typeof(sbyte);
                case TypeCode.Single: return typeof(float);
                case TypeCode.String: return typeof(string);
                case TypeCode.UInt16: return typeof(ushort);
                case TypeCode.UInt32: return typeof(uint);
                case TypeCode.UInt64: return typeof(ulong);
            }

            return typeof(object);
        }
    }
    
    /// <summary>
    /// SessionMode.Required needs a binding that supports sessions. The callback contract makes the
    /// service duplex, so a client must supply an IDMSCoreCallback implementation.
    /// </summary>
    [ServiceContractAttribute(Namespace="Lanmetec", SessionMode=SessionMode.Required, CallbackContract=typeof(IDMSCoreCallback))]
	public interface IDMSCore
	{
		/// <summary>
		/// Basic document methods
		/// </summary>

		[OperationContract]
		int RawUpload(Stream data);

		[OperationContract]
		int ImportDocument(int idFolder, string name, int idProfile, int idState, short errorcode, int idRawData);

		[OperationContract]
		void UpdateDocumentContent(int idDoc, int idRawData);

		[OperationContract]
		void InsertThumbnail(int idDoc, short format, byte[] data);

		/// <summary>
		/// Returning a Stream lets document content be sent as a stream rather than as one buffered
		/// array.
		/// </summary>
		[OperationContract]
		Stream Download(int idDocument, short nRevision);

		[OperationContract]
		byte[] GetThumbnail(out short format, int idDoc);

		/// <summary>
		/// Uses the message contracts above, so the table arrives as header counts plus a binary
		/// stream that Deserialize decodes.
		/// </summary>
		[OperationContract]
		QueryResponse Query(QueryRequest request);

		[OperationContract]
		object QueryOne(string text);

		[OperationContract]
		List<object> QueryList(string text, int flag);

		[OperationContract]
		int Exec(string text);

		[OperationContract]
		int ExecInsert(string text);

		/// <summary>
		/// Miscellaneous
		/// </summary>

		[OperationContract]
		int EventID(string text);

		[OperationContract]
		void RegisterForEvent(int idEvent, string dataFilter);

		[OperationContract]
		void UnregisterForEvent(int idEvent, string dataFilter);

		[OperationContract]
		void FireEvent(int idEvent, string data);

		[OperationContract]
		short SetCurrentUser(string username, string password);

		[OperationContract]
		string SetClientName(string name);

		[OperationContract]
		int GetDMSCoreVersion();

		[OperationContract]
		int GetCurrentTime();

		[OperationContract]
		void SetDateTimeCorrection(int ticks);

		/// <summary>
		/// Blob
		/// </summary>

		[OperationContract]
		void WriteBlob(int idDoc, string strBlob, int idRaw);

		[OperationContract]
		byte[] ReadBlob(int idDoc, string strBlob, int offset, int count);

		[OperationContract]
		int GetBlobSize(int idDoc, string strBlob);
    }

    /// <summary>
    /// Contract that the service calls on the connected client.
    /// </summary>
    public interface IDMSCoreCallback
    {
        /// <summary>
        /// This operation is one-way, so the service sends the call without waiting for the client
        /// to finish handling it.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void OnDMSEvent(int n, string data);
    }
}
