/*
 * Stand-in for the TCP socket helper library that 007's file-server client (DorteTiaystemClient)
 * uses: it connects a TCP socket, hands each block of bytes it receives to OnReadBytes, and
 * reports the end of the connection once through OnClose. Only the members the client calls.
 * The next read starts after the handler has returned, so a handler may read further data from
 * the same socket itself (as the client does when a file follows).
 */
using System;
using System.Net;
using System.Net.Sockets;

namespace SocketHelper
{
    public delegate void ConnectionReadBytes(ClientInfo ci, byte[] bytes, int len);

    public delegate void ConnectionClosed(ClientInfo ci);

    public static class Sockets
    {
        /// <summary>A TCP socket connected to the host (name or address) and port.</summary>
        public static Socket CreateTCPSocket(string address, int port)
        {
            Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            socket.Connect(Dns.GetHostAddresses(address)[0], port);
            return socket;
        }
    }

    public class ClientInfo
    {
        private readonly byte[] buffer = new byte[1024];
        private bool closed;

        public Socket Socket { get; private set; }

        public event ConnectionReadBytes OnReadBytes;

        public event ConnectionClosed OnClose;

        public ClientInfo(Socket socket, bool startNow)
        {
            Socket = socket;
            if (startNow)
                BeginReceive();
        }

        public void BeginReceive()
        {
            try
            {
                Socket.BeginReceive(buffer, 0, buffer.Length, SocketFlags.None, Received, null);
            }
            catch (Exception)
            {
                Close();
            }
        }

        private void Received(IAsyncResult result)
        {
            int len;
            try
            {
                len = Socket.EndReceive(result);
            }
            catch (Exception)
            {
                len = 0;
            }
            if (len <= 0)
            {
                Close();
                return;
            }
            byte[] bytes = new byte[len];
            Array.Copy(buffer, bytes, len);
            ConnectionReadBytes handler = OnReadBytes;
            if (handler != null)
                handler(this, bytes, len);
            if (!closed)
                BeginReceive();
        }

        public void Send(byte[] data)
        {
            Socket.Send(data);
        }

        public void Close()
        {
            lock (buffer)
            {
                if (closed)
                    return;
                closed = true;
            }
            try
            {
                Socket.Shutdown(SocketShutdown.Both);
            }
            catch (Exception)
            {
            }
            Socket.Close();
            ConnectionClosed handler = OnClose;
            if (handler != null)
                handler(this);
        }
    }
}
