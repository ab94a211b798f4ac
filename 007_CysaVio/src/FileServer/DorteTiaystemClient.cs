/*
 * A TCP client that carries out one file request against a file server: upload (AddFile), download
 * (GetFile), DeleteFile, DeleteVersion or a connection test. The caller constructs it with the
 * operation and keys, then calls Start to open the socket and attach the read and close handlers.
 * From then on, the server's replies drive control through client_OnReadBytes. ConnectionOK makes
 * it send the request header, ServerGetFile makes it stream the local file up, and
 * SendingFileToClient makes it read the file down. Status replies set the public flags, which are
 * the only way a caller learns the outcome.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Net.Sockets;
using System.IO;
using SocketHelper;

namespace CysaVio.FileServer
{
    /// <summary>
    /// Client to communicate with the file server
    /// </summary>
    public class DorteTiaystemClient
    {
        /// <summary>
        /// Both constructors overwrite this host and the port below, so these defaults never reach
        /// a connection.
        /// </summary>
        private String hostName = "127.0.0.1";        
        private int port = 65000;

        /// <summary>
        /// Socket wrapper set by Start or by the two-argument constructor. TestConnection sends
        /// through it, and the handlers act on the ClientInfo passed to them.
        /// </summary>
        private ClientInfo client;
        private String dataString;

        private byte[] Data = null;
        /// <summary>
        /// Local path. An AddFile upload reads this file, and a download overwrites it or deletes
        /// it on failure.
        /// </summary>
        private string fileLocation = null;        

        /// <summary>
        /// Outcome flags, set by client_OnReadBytes and ReceiveFileFromServer. OperationSuccessful
        /// and FileNotFound mean something only once OperationCompleted is true.
        /// </summary>
        public bool OperationCompleted = false;
        public bool OperationSuccessful = false;
        public bool FileNotFound = false;
        /// <summary>
        /// Set true as soon as the socket is opened, and false when the close handler fires.
        /// </summary>
        public bool Connected = false;

        /// <summary>
        /// Keys written into the request header. Project and folder go into all four request
        /// layouts; which of the file, version and content keys are sent depends on the operation.
        /// </summary>
        private int lorraniaProjectPK = 0;
        private int lorraniaFolderPK = 0;
        private int mfPK; //File PK
        private int mvPK; //Version PK
        private int mcPK; // Content PK

        /// <summary>
        /// Byte count of the local file, read in the constructor only for AddFile. It is sent in
        /// the AddFile header and bounds the upload loop; otherwise it stays 0.
        /// </summary>
        private long fileSize = 0;
        private int TimeOutSeconds = 5;

        /// <summary>
        /// Chooses which header layout SendFileOperation builds.
        /// </summary>
        private LorraniaSocketCommand FileOperation;

        private FileInfo fileInfo;

        /// <summary>
        /// Only stores the request; nothing connects until Start. For AddFile the file length is
        /// read here, so the file must already exist, or FileInfo.Length throws.
        /// </summary>
        public DorteTiaystemClient(LorraniaSocketCommand fOperation, 
            int projectPK, 
            int folderPK, 
            int lorraniaFilePK, 
            int lorraniaVersionPK,
            int lorraniaContentPK,
            string filename,
            string hostIP,
            int port)
        {
            this.FileOperation = fOperation;
            this.lorraniaProjectPK = projectPK;
            this.lorraniaFolderPK = folderPK;
            this.mfPK = lorraniaFilePK;
            this.mvPK = lorraniaVersionPK;
            this.mcPK = lorraniaContentPK;
            this.fileLocation = filename;

            if (fOperation == LorraniaSocketCommand.AddFile)
            {
                this.fileInfo = new FileInfo(filename);
                this.fileSize = fileInfo.Length;
            }

            this.hostName = hostIP;
            this.port = port;
        }

        /// <summary>
        /// Connects at once instead of waiting for Start, and leaves the operation, keys and path
        /// unset, so it fits TestConnection. Calling Start afterwards would replace client with a
        /// second socket.
        /// </summary>
        public DorteTiaystemClient(string hostIP, int port)
        {
            this.hostName = hostIP;
            this.port = port;

            Socket socket = Sockets.CreateTCPSocket(this.hostName, this.port);
            client = new ClientInfo(socket, false);//a client
            client.OnReadBytes += new ConnectionReadBytes(client_OnReadBytes);//what to when reading from server
            client.BeginReceive();//let's start reading from server
            client.OnClose += new ConnectionClosed(client_OnClose);//what to when connection closes with server
            client.Socket.ReceiveTimeout = 5000; //5 seconds

            Connected = true;
        }

        /// <summary>
        /// Start communication with the file server
        /// </summary>
        public void Start()
        {
            //Start Client Socket            
            Socket socket = Sockets.CreateTCPSocket(this.hostName, this.port);
            // Same setup as the two-argument constructor. Handlers are attached here, so no server
            // reply is processed before Start runs.
            client = new ClientInfo(socket, false);//a client
            client.OnReadBytes += new ConnectionReadBytes(client_OnReadBytes);//what to when reading from server
            client.BeginReceive();//let's start reading from server
            client.OnClose += new ConnectionClosed(client_OnClose);//what to when connection closes with server
            client.Socket.ReceiveTimeout = 5000; //5 seconds

            Connected = true;
        }

        /// <summary>
        /// Needs an open client from Start or the two-argument constructor. The server's
        /// TestConnection reply then marks the operation completed and successful and closes the
        /// socket.
        /// </summary>
        public void TestConnection()
        {
            SocketUtil.SendCommand(client, LorraniaSocketCommand.TestConnection);
        }

        /// <summary>
        /// Lets callers polling Connected see that the server or this client ended the connection.
        /// </summary>
        private void client_OnClose(ClientInfo ci)
        {
            Connected = false;
        }

        /// <summary>
        /// Each received chunk is dispatched on its first four bytes, read with BitConverter as an
        /// Int32 command. Chunks shorter than four bytes make ToInt32 throw. Commands not listed in
        /// the switch are ignored.
        /// </summary>
        private void client_OnReadBytes(ClientInfo ci, byte[] bytes, int len) //important method for client to process server responses and communication
        {
            LorraniaSocketCommand command = (LorraniaSocketCommand)BitConverter.ToInt32(bytes, 0);//if first 4 are bitConverter.ToInt32, server is processing command

            switch (command)
            {
                case LorraniaSocketCommand.ConnectionOK:
                    // The server is ready, so the header for FileOperation is sent next.
                    SendFileOperation(ci);
                    break;
                case LorraniaSocketCommand.ServerGetFile:
                    // The server asks for the file body after an AddFile header.
                    TransferToServer(ci);
                    break;
                case LorraniaSocketCommand.CloseConnection:
                    ci.Close();                   
                    break;
                case LorraniaSocketCommand.SendingFileToClient:
                    // An Int64 file size follows the command at bytes 4 to 11. For example, a
                    // reply announcing a 5000-byte file yields fSize 5000, and the body is then
                    // read straight from the socket.
                    long fSize = BitConverter.ToInt64(bytes, 4);
                    ReceiveFileFromServer(ci, fSize);
                    // The socket is closed after the download whether or not it succeeded; the
                    // flags carry the result.
                    ci.Close();
                    break;
                // This reply counts as a completed failure and additionally sets FileNotFound.
                case LorraniaSocketCommand.FileNotFound:
                    OperationSuccessful = false;
                    OperationCompleted = true;
                    FileNotFound = true;
                    ci.Close();
                    break;
                case LorraniaSocketCommand.OperationFailed:
                    OperationSuccessful = false;
                    OperationCompleted = true;
                    ci.Close();
                    break;
                case LorraniaSocketCommand.OperationSuccessful:
                    OperationCompleted = true;
                    OperationSuccessful = true;
                    ci.Close();
                    break;
                case LorraniaSocketCommand.TestConnection:
                    // A TestConnection echo from the server counts as a completed success.
                    OperationCompleted = true;
                    OperationSuccessful = true;
                    ci.Close();
                    break;
            }
        }

        /// <summary>
        /// Reads exactly fileSize bytes from a NetworkStream on the socket into fileLocation, then
        /// marks success. Any exception, including the server closing early, removes the partial
        /// file and marks the operation completed but unsuccessful.
        /// </summary>
        private void ReceiveFileFromServer(ClientInfo ci, long fileSize)
        {            
            FileStream fileStream = null;
            Stream stream = null;
            try
            {
                // Clears the read-only attribute so FileMode.Create can overwrite an existing
                // download; a read-only target would make the FileStream constructor throw.
                if (File.Exists(fileLocation))
                {
                    FileInfo file_ = new FileInfo(fileLocation);
                    file_.IsReadOnly = false;
                }

                fileStream = new FileStream(fileLocation, FileMode.Create, FileAccess.ReadWrite);
                stream = new NetworkStream(ci.Socket); //gets info from server to client
                long received = 0;

                // received counts bytes written so far. For example, fileSize 2500 is typically
                // taken in reads of up to 1024, 1024 and 452 bytes; a read may return fewer.
                while (stream.CanRead && received < fileSize)
                {
                    byte[] indata = new byte[1024];
                    int readLength = stream.Read(indata, 0, indata.Length);
                    // A zero-byte read means the peer closed the stream. Throwing routes to the
                    // catch, which deletes the incomplete file.
                    if (readLength == 0)
                        throw new IOException("Connection closed before the whole file was received");

                    fileStream.Write(indata, 0, readLength);                            
                    received += readLength;
                }

                OperationCompleted = true;
                OperationSuccessful = true;
                System.Console.WriteLine("ReceiveFileFromServer: File Received  Bytes: " + received);
            }
            catch (Exception e)
            {
                System.Console.Error.WriteLine("ReceiveFileFromServer FAIL Receive");                
                // The stream is closed before deleting because an open file cannot be deleted. The
                // later Close in finally has no further effect on it.
                if (fileStream != null)
                {
                    fileStream.Close();
                    // A failed delete is ignored so the failure flags are still set.
                    try { File.Delete(fileLocation); } catch (Exception) { }
                }
                OperationSuccessful = false;
                OperationCompleted = true;
            }
            finally
            {
                if (fileStream != null)
                    fileStream.Close();

                if (stream != null)
                    stream.Close();
            }
        }

        /// <summary>
        /// Builds the request header for FileOperation and sends it in one Send; the layout must
        /// match what the server parses. BitConverter writes 4 bytes per int and 8 for the long
        /// file size. Operations other than these four send nothing.
        /// </summary>
        private void SendFileOperation(ClientInfo ci)
        {
            string fileName;
            byte[] sizeData;
            byte[] fileNamedata;
            byte[] fileNameData;
            byte[] opData;
            byte[] lorraniaProjectPKData;
            byte[] lorraniaFolderPKdata;
            byte[] mfIdData;
            byte[] mvIdData;
            byte[] mcIdData;
            byte[] data;

            if (this.FileOperation == LorraniaSocketCommand.AddFile)
            {
                // Server-side name built from the three keys. For example, keys 12, 3 and 7 give
                // "File_12_Version_3_Content_7", which is 27 UTF-8 bytes.
                fileName = "File_" + this.mfPK + "_Version_" + this.mvPK + "_Content_" + this.mcPK;
                sizeData = BitConverter.GetBytes(fileSize);
                fileNameData = Encoding.UTF8.GetBytes(fileName);
                fileNamedata = BitConverter.GetBytes(fileNameData.Length);
                opData = BitConverter.GetBytes((int)this.FileOperation);
                lorraniaProjectPKData = BitConverter.GetBytes(this.lorraniaProjectPK);
                lorraniaFolderPKdata = BitConverter.GetBytes(this.lorraniaFolderPK);
                // AddFile layout: op at 0, name length at 4, size at 8 to 15, project at 16,
                // folder at 20, name from 24. A 27-byte name gives a 51-byte message.
                data = new byte[4 + 4 + 8 + 4 + 4 + fileNameData.Length];
                opData.CopyTo(data, 0);
                fileNamedata.CopyTo(data, 4);
                sizeData.CopyTo(data, 8);
                lorraniaProjectPKData.CopyTo(data, 16);
                lorraniaFolderPKdata.CopyTo(data, 20);
                fileNameData.CopyTo(data, 4 + 4 + 8 + 4 + 4);
                ci.Send(data);                         
            }
            else if (this.FileOperation == LorraniaSocketCommand.DeleteFile)
            {
                opData = BitConverter.GetBytes((int)this.FileOperation);
                lorraniaProjectPKData = BitConverter.GetBytes(this.lorraniaProjectPK);
                lorraniaFolderPKdata = BitConverter.GetBytes(this.lorraniaFolderPK);
                mfIdData = BitConverter.GetBytes(this.mfPK);
                // DeleteFile layout, 16 bytes: op, project, folder and file key at offsets 0, 4, 8
                // and 12.
                data = new byte[4 + 4 + 4 + 4];
                opData.CopyTo(data, 0);
                lorraniaProjectPKData.CopyTo(data, 4);
                lorraniaFolderPKdata.CopyTo(data, 8);
                mfIdData.CopyTo(data, 12);

                ci.Send(data);
            }
            else if (this.FileOperation == LorraniaSocketCommand.DeleteVersion)
            {
                opData = BitConverter.GetBytes((int)this.FileOperation);
                lorraniaProjectPKData = BitConverter.GetBytes(this.lorraniaProjectPK);
                lorraniaFolderPKdata = BitConverter.GetBytes(this.lorraniaFolderPK);
                mfIdData = BitConverter.GetBytes(this.mfPK);
                mvIdData = BitConverter.GetBytes(this.mvPK);
                mcIdData = BitConverter.GetBytes(this.mcPK);
                // DeleteVersion layout, 24 bytes: op, project, folder, file, version and content
                // keys, four bytes each.
                data = new byte[4 + 4 + 4 + 4 + 4+ 4];
                opData.CopyTo(data, 0);
                lorraniaProjectPKData.CopyTo(data, 4);
                lorraniaFolderPKdata.CopyTo(data, 8);
                mfIdData.CopyTo(data, 12);
                mvIdData.CopyTo(data, 16);
                mcIdData.CopyTo(data, 20);

                ci.Send(data);
            }
            else if (this.FileOperation == LorraniaSocketCommand.GetFile)
            {
                opData = BitConverter.GetBytes((int)this.FileOperation);
                fileName = "File_" + this.mfPK + "_Version_" + this.mvPK + "_Content_" + this.mcPK;
                fileNameData = Encoding.UTF8.GetBytes(fileName);
                fileNamedata = BitConverter.GetBytes(fileNameData.Length);
                lorraniaProjectPKData = BitConverter.GetBytes(this.lorraniaProjectPK);
                lorraniaFolderPKdata = BitConverter.GetBytes(this.lorraniaFolderPK);
                // GetFile layout: op at 0, name length at 4, project at 8, folder at 12, name from
                // 16. The buffer is sized at 24 plus the name length, so the 8 bytes after the
                // name stay zero.
                data = new byte[4 + 4 + 8 + 4 + 4 + fileNameData.Length];
                opData.CopyTo(data, 0);
                fileNamedata.CopyTo(data, 4);
                lorraniaProjectPKData.CopyTo(data, 8);
                lorraniaFolderPKdata.CopyTo(data, 12);
                fileNameData.CopyTo(data, 4 + 4 + 4 + 4);

                ci.Send(data);  
            }
            
        }

        /// <summary>
        /// Streams fileSize bytes of the local file to the server in chunks of up to 1024 bytes. It
        /// sets no flags; the outcome comes from the server's later OperationSuccessful or
        /// OperationFailed reply, and errors are only written to stderr.
        /// </summary>
        private void TransferToServer(ClientInfo ci)
        {            
            FileStream fileStream = null;
            NetworkStream stream = null;

            try
            {
                byte[] data = new byte[1024];
                fileStream = new FileStream(this.fileLocation, FileMode.Open, FileAccess.Read);
                stream = new NetworkStream(ci.Socket);
                long sent = 0;
                int total = 0;
                while (sent < fileSize && stream.CanWrite)
                {
                    total = fileStream.Read(data, 0, data.Length);
                    // A zero-byte read means the file ended before the size measured in the
                    // constructor was reached.
                    if (total == 0)
                        throw new IOException("Local file ended before the expected size was sent");
                    stream.Write(data, 0, total);
                    sent += total;
                }
                System.Console.WriteLine("File Sent Complete");
            }
            catch (Exception e)
            {
                System.Console.Error.WriteLine("FAIL: TransferToServer");                
            }
            finally
            {
                if (fileStream != null)
                    fileStream.Close();

                // A NetworkStream built from a socket alone does not own it, so closing it here
                // leaves the socket open for the server's status reply.
                if (stream != null)
                    stream.Close();
            }
        }
    }
}
