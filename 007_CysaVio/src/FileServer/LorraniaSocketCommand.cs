/*
 * The commands of the file-server protocol. Each message begins with one of them as a 4-byte
 * int (BitConverter), followed by the fields that DorteTiaystemClient writes for it. The server
 * is not part of this product, so the numbers are fixed here, in this order.
 */
namespace CysaVio.FileServer
{
    public enum LorraniaSocketCommand
    {
        // sent by the client
        AddFile,
        DeleteFile,
        DeleteVersion,
        GetFile,
        TestConnection,
        // answered by the server
        ConnectionOK,
        ServerGetFile,
        SendingFileToClient,
        FileNotFound,
        OperationFailed,
        OperationSuccessful,
        CloseConnection
    }
}
