/*
 * Sends a bare command to the file server: the command alone, as its 4-byte int.
 */
using System;
using SocketHelper;

namespace CysaVio.FileServer
{
    public static class SocketUtil
    {
        public static void SendCommand(ClientInfo client, LorraniaSocketCommand command)
        {
            client.Send(BitConverter.GetBytes((int)command));
        }
    }
}
