/*
 * Blocking wrappers around DorteTiaystemClient for adding, fetching and deleting file content
 * and versions on the socket file server, and for testing the connection. Each method builds a
 * client from a command plus project, folder, file, version and content keys, and starts it. It
 * then polls every 200 ms until the client reports completion or loses its connection, and returns
 * OperationSuccessful. The calling thread is held for the whole transfer, so a call from the UI
 * thread freezes the window until it ends. The add, get and test methods report failures in
 * message boxes, while the delete methods report them only through a false result.
 */
using System;
using System.Windows.Forms;
using CysaVio.FileServer;

namespace CysaVio.FileServer
{
    public class DorteTiaystemUtil
    {
        /// <summary>
        /// This function will connect to LORRANIA SocketService for gathering data of corresponding equivalent "data.bytes" file.
        /// </summary>
        public static bool AddFileToServer(string serverIP, string serverPort, int parentProjectPK, int parentFolderPK,
            int miefilePK, int lorraniaVersionPK, int lorraniaContentPK, string filelocation)
        {
            // There is no try block here, so a serverPort that int.Parse rejects, or any exception
            // from the client, reaches the caller.
            int serverPortNum = int.Parse(serverPort);
            DorteTiaystemClient socket = new DorteTiaystemClient(LorraniaSocketCommand.AddFile, parentProjectPK, parentFolderPK, miefilePK, lorraniaVersionPK, lorraniaContentPK, filelocation, serverIP, serverPortNum);
            socket.Start();
            // The loop also ends when Connected turns false, so a dropped connection ends the wait
            // with OperationSuccessful as the client left it.
            while (!socket.OperationCompleted && socket.Connected)
            {
                System.Threading.Thread.Sleep(200);//give a litte time for handler to find it. 
            }
            if (!socket.OperationSuccessful)
            {
                MessageBox.Show("Errors With Transfering Data To File Server", "Fail Transfer", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return socket.OperationSuccessful;            
        }

        public static bool GetFileFromServer(string serverIP, string serverPort, int parentProjectPK, int parentFolderPK,
            int miefilePK, int lorraniaVersionPK, int lorraniaContentPK, string writeToLocation)
        {
            try
            {
                int serverPortNum = int.Parse(serverPort);
                DorteTiaystemClient socket = new DorteTiaystemClient(LorraniaSocketCommand.GetFile, parentProjectPK, parentFolderPK, miefilePK, lorraniaVersionPK, lorraniaContentPK, writeToLocation, serverIP, serverPortNum);
                socket.Start();
                while (!socket.OperationCompleted && socket.Connected)
                {
                    System.Threading.Thread.Sleep(200);//give a litte time for handler to find it. 
                }
                // Only the FileNotFound case gets its own message. Other failed transfers return
                // false silently, and exceptions such as a bad port show a connection failure.
                if (!socket.OperationSuccessful && socket.FileNotFound)
                {
                    MessageBox.Show("File Not Found on Server", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                return socket.OperationSuccessful;
            }
            catch (Exception)
            {
                MessageBox.Show("Fail Connecting to File Server", "Connection Failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }            
        }

        public static bool TestFileServerConnection(string serverIP, int port, bool displayMessage)
        {
            try
            {
                // This constructor takes only the address and port, and TestConnection is called
                // in place of Start.
                DorteTiaystemClient socket = new DorteTiaystemClient(serverIP, port);
                socket.TestConnection();
                while (!socket.OperationCompleted && socket.Connected)
                {
                    System.Threading.Thread.Sleep(200);//give a litte time for handler to find it. 
                }
                if (socket.OperationSuccessful)
                {
                    // displayMessage controls only the message boxes; the returned result is the
                    // same either way.
                    if (displayMessage) MessageBox.Show("Connection to File Server Successful", "Connection Successful", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return true;
                }
                else
                {
                    if (displayMessage) MessageBox.Show("Fail Connecting to File Server", "Connection Failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            catch (Exception)
            {
                if (displayMessage) MessageBox.Show("Fail Connecting to File Server", "Connection Failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }


        public static bool DeleteFileFromServer(string serverIP, string serverPort, int parentProjectPK, int parentFolderPK,
            int miefilePK)
        {
            try
            {
                int serverPortNum = int.Parse(serverPort);
                // Version and content keys are -1 and the location is empty, so only the project,
                // folder and file keys are given with DeleteFile.
                DorteTiaystemClient socket = new DorteTiaystemClient(LorraniaSocketCommand.DeleteFile, parentProjectPK, parentFolderPK, miefilePK, -1, -1, "", serverIP, serverPortNum);
                socket.Start();
                while (!socket.OperationCompleted && socket.Connected)
                {
                    System.Threading.Thread.Sleep(200);//give a litte time for handler to find it. 
                }                                
                return socket.OperationSuccessful;
            }
            catch (Exception)
            {                
                // Every failure, including a bad port, returns false without a message.
                return false;
            }
        }

        public static bool DeleteFileVersionFromServer(string serverIP, string serverPort, int parentProjectPK, int parentFolderPK,
            int miefilePK, int mieversionPK, int lorraniaContentPK)
        {
            try
            {
                int serverPortNum = int.Parse(serverPort);
                // DeleteVersion also names the version and content keys, with an empty location.
                DorteTiaystemClient socket = new DorteTiaystemClient(LorraniaSocketCommand.DeleteVersion, parentProjectPK, parentFolderPK, miefilePK, mieversionPK, lorraniaContentPK,"", serverIP, serverPortNum);
                socket.Start();
                while (!socket.OperationCompleted && socket.Connected)
                {
                    System.Threading.Thread.Sleep(200);//give a litte time for handler to find it. 
                }
                return socket.OperationSuccessful;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
