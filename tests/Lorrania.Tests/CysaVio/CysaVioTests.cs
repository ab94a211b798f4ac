/*
 * Tests DorteTiaystemUtil's file-server client against a TcpListener on loopback whose background
 * task plays the server's part. Each test checks the bytes the client sends: 4-byte command
 * numbers and a 24-byte header, followed for files by a UTF-8 name and the content. It also checks
 * how the client answers the server's replies, including a connection that closes early. Further
 * classes test LicenseUtility's licence parsing, NamingUtil's working-copy names, FileUtil's
 * settings lines, and LorraniaFileIntegration when no database is named.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using CysaVio.FileServer;
using CysaVio.Utilities;
using LorraniaDashboardIntegration;
using Xunit;

namespace Lorrania.Tests.CysaVio
{
    /// <summary>
    /// The file-server client against a listener on loopback that plays the server's part.
    /// </summary>
    public class FileServerClientTests
    {
        /// <summary>
        /// Read can return fewer bytes than asked, so it loops until count bytes have arrived. A
        /// return of 0 means the peer closed, and the IOException then fails the server task
        /// instead of leaving it waiting.
        /// </summary>
        private static byte[] ReadExactly(NetworkStream stream, int count)
        {
            byte[] data = new byte[count];
            int read = 0;
            while (read < count)
            {
                int n = stream.Read(data, read, count - read);
                if (n == 0) throw new IOException("closed");
                read += n;
            }
            return data;
        }

        /// <summary>
        /// A command goes out as its int value in four bytes, in BitConverter's byte order.
        /// </summary>
        private static void Send(NetworkStream stream, LorraniaSocketCommand command)
        {
            stream.Write(BitConverter.GetBytes((int)command), 0, 4);
        }

        /// <summary>
        /// Accepts exactly one connection on a pool thread and returns what the server function
        /// returns. The 10-second read timeout makes a silent client fail the task instead of
        /// blocking it. Disposing the TcpClient closes the connection once the function returns.
        /// </summary>
        private static Task<T> Serve<T>(TcpListener listener, Func<NetworkStream, T> server)
        {
            return Task.Run(() =>
            {
                using (TcpClient client = listener.AcceptTcpClient())
                {
                    NetworkStream stream = client.GetStream();
                    stream.ReadTimeout = 10000;
                    return server(stream);
                }
            });
        }

        [Fact]
        public async Task AddFileSendsHeaderThenContent()
        {
            string file = Path.GetTempFileName();
            // 3000 bytes counting 0 to 255 over and over, so a misplaced chunk would show up in
            // the comparison.
            File.WriteAllBytes(file, Enumerable.Range(0, 3000).Select(i => (byte)i).ToArray());
            // Port 0 lets the system choose a free port, which is read back from LocalEndpoint.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            try
            {
                int port = ((IPEndPoint)listener.LocalEndpoint).Port;
                var server = Serve(listener, stream =>
                {
                    // The server greets first. The header then holds the command at offset 0, the
                    // name length at 4, the content length as a long at 8, and two ints at 16 and
                    // 20.
                    Send(stream, LorraniaSocketCommand.ConnectionOK);
                    byte[] header = ReadExactly(stream, 24);
                    int nameLength = BitConverter.ToInt32(header, 4);
                    string name = System.Text.Encoding.UTF8.GetString(ReadExactly(stream, nameLength));
                    // ServerGetFile asks for the content. The server then reads exactly the
                    // announced length and confirms with OperationSuccessful.
                    Send(stream, LorraniaSocketCommand.ServerGetFile);
                    byte[] content = ReadExactly(stream, (int)BitConverter.ToInt64(header, 8));
                    Send(stream, LorraniaSocketCommand.OperationSuccessful);
                    return Tuple.Create(header, name, content);
                });

                // The arguments 11 and 22 land at header offsets 16 and 20. The arguments 5, 6 and
                // 7 make up the name "File_5_Version_6_Content_7".
                Assert.True(DorteTiaystemUtil.AddFileToServer("127.0.0.1", port.ToString(), 11, 22, 5, 6, 7, file));
                var got = await server;
                Assert.Equal((int)LorraniaSocketCommand.AddFile, BitConverter.ToInt32(got.Item1, 0));
                Assert.Equal(3000L, BitConverter.ToInt64(got.Item1, 8));
                Assert.Equal(11, BitConverter.ToInt32(got.Item1, 16));
                Assert.Equal(22, BitConverter.ToInt32(got.Item1, 20));
                Assert.Equal("File_5_Version_6_Content_7", got.Item2);
                Assert.Equal(File.ReadAllBytes(file), got.Item3);
            }
            finally
            {
                listener.Stop();
                File.Delete(file);
            }
        }

        [Fact]
        public async Task GetFileEndsWhenTheServerClosesBeforeTheAnnouncedSize()
        {
            string target = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".bin");
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            try
            {
                int port = ((IPEndPoint)listener.LocalEndpoint).Port;
                var server = Serve(listener, stream =>
                {
                    Send(stream, LorraniaSocketCommand.ConnectionOK);
                    // A GetFile request has the same 24-byte header, followed by a name whose
                    // length is taken from offset 4.
                    byte[] header = ReadExactly(stream, 24);
                    ReadExactly(stream, BitConverter.ToInt32(header, 4));
                    // 3000 bytes are announced, then the connection closes with none of them sent.
                    byte[] answer = new byte[12];
                    BitConverter.GetBytes((int)LorraniaSocketCommand.SendingFileToClient).CopyTo(answer, 0);
                    BitConverter.GetBytes(3000L).CopyTo(answer, 4);
                    stream.Write(answer, 0, answer.Length);
                    // Returning ends the using block in Serve, which closes the connection before
                    // any content is sent.
                    return true;
                });

                // The client runs on its own task so that a hang is caught. WhenAny against a
                // 15-second delay must finish with the client's task.
                var get = Task.Run(() => DorteTiaystemUtil.GetFileFromServer("127.0.0.1", port.ToString(), 1, 2, 5, 6, 7, target));
                Assert.Same(get, await Task.WhenAny(get, Task.Delay(15000)));
                // The client reports failure and leaves no target file behind.
                Assert.False(await get);
                await server;
                Assert.False(File.Exists(target));
            }
            finally
            {
                listener.Stop();
                if (File.Exists(target)) File.Delete(target);
            }
        }

        [Fact]
        public async Task DeleteVersionFramesKeysAndReportsTheServersAnswer()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            try
            {
                int port = ((IPEndPoint)listener.LocalEndpoint).Port;
                var server = Serve(listener, stream =>
                {
                    Send(stream, LorraniaSocketCommand.ConnectionOK);
                    // A version delete is the command followed by five ints, 24 bytes with no name
                    // after it. OperationFailed makes the client return false.
                    byte[] request = ReadExactly(stream, 24);
                    Send(stream, LorraniaSocketCommand.OperationFailed);
                    return request;
                });

                Assert.False(DorteTiaystemUtil.DeleteFileVersionFromServer("127.0.0.1", port.ToString(), 1, 2, 3, 4, 5));
                byte[] got = await server;
                Assert.Equal(new[] { (int)LorraniaSocketCommand.DeleteVersion, 1, 2, 3, 4, 5 },
                    Enumerable.Range(0, 6).Select(i => BitConverter.ToInt32(got, i * 4)).ToArray());
            }
            finally
            {
                listener.Stop();
            }
        }

        [Fact]
        public async Task TestConnectionSendsTheBareCommand()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            try
            {
                int port = ((IPEndPoint)listener.LocalEndpoint).Port;
                var server = Serve(listener, stream =>
                {
                    // Here the server reads first without greeting. Echoing TestConnection makes
                    // the check return true.
                    int command = BitConverter.ToInt32(ReadExactly(stream, 4), 0);
                    Send(stream, LorraniaSocketCommand.TestConnection);
                    return command;
                });

                Assert.True(DorteTiaystemUtil.TestFileServerConnection("127.0.0.1", port, false));
                Assert.Equal((int)LorraniaSocketCommand.TestConnection, await server);
            }
            finally
            {
                listener.Stop();
            }
            // Nobody listening: the connection fails and the test reports false.
            Assert.False(DorteTiaystemUtil.TestFileServerConnection("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port, false));
        }
    }

    public class LicenseUtilityTests
    {
        [Fact]
        public void LoadLicenseParsesKeyValueLines()
        {
            // Each line is "License_" plus a name, "=" and a value, separated by CRLF.
            string text = "License_Project=1\r\nLicense_Version=2010.5\r\nLicense_Customer=ACME Tools\r\n" +
                "License_AdminEmail=admin@acme.example\r\nLicense_RegistrationDate=2011-02-03\r\n" +
                "License_Files=500\r\nLicense_Users=12\r\nLicense_TrialDays=30";

            // An empty return means the text was read. The registration date stays the text as
            // written.
            Assert.Equal("", LicenseUtility.LoadLicense(text));
            Assert.Equal(1, LicenseUtility.LIC_PROJECT);
            Assert.Equal(2010.5, LicenseUtility.LIC_VERSION);
            Assert.Equal("ACME Tools", LicenseUtility.LIC_CUSTOMER);
            Assert.Equal("admin@acme.example", LicenseUtility.LIC_ADMIN_EMAIL);
            Assert.Equal("2011-02-03", LicenseUtility.LIC_REG_DATE);
            Assert.Equal(500, LicenseUtility.LIC_FILES_LIMIT);
            Assert.Equal(12, LicenseUtility.LIC_USERS_LIMIT);
            Assert.Equal(30, LicenseUtility.LIC_TRIAL_DAYS);
        }

        [Fact]
        public void LoadLicenseRefusesOtherText()
        {
            // Lines without the "License_" prefix give this message, while a non-numeric user
            // count throws FormatException.
            Assert.Equal("Invalid License data!", LicenseUtility.LoadLicense("Project=1\nFiles=500"));
            Assert.Throws<FormatException>(() => LicenseUtility.LoadLicense("License_Users=many"));
        }
    }

    public class NamingUtilTests
    {
        [Fact]
        public void WorkingCopyNamesAndExtensions()
        {
            // Working copies get the id in parentheses after a "checkout" or "readonly" prefix.
            Assert.Equal("checkout(42)a.doc", NamingUtil.FileNameForCheckOut(42, "a.doc"));
            Assert.Equal("readonly(42)a.doc", NamingUtil.FileNameForReadOnly(42, "a.doc"));
            // Only a leading underscore in the file name part marks a checked-out file. An
            // underscore inside the name does not.
            Assert.True(NamingUtil.IsCheckedOutFileName(@"C:\temp\_a.doc"));
            Assert.False(NamingUtil.IsCheckedOutFileName(@"C:\temp\a_b.doc"));
            // Only the last extension is returned. A name that is only an extension gives this
            // marker text.
            Assert.Equal(".txt", NamingUtil.GetFileExtension("a.b.txt"));
            Assert.Equal("filetypenotfoundgiveblank", NamingUtil.GetFileExtension(".profile"));
        }
    }

    public class FileUtilTests
    {
        [Fact]
        public void ReplaceLinesMakesTheFolderAndKeepsOtherLines()
        {
            // The folder does not exist. ReplaceLines creates "sub" before writing the file.
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            string file = Path.Combine(Path.Combine(dir, "sub"), "settings.ini");
            try
            {
                Assert.True(FileUtil.ReplaceLines(new[] { "Server=" }, new[] { "a" }, file));
                File.AppendAllText(file, "Name=b" + Environment.NewLine);
                // An existing "Server=" line is rewritten in place, "Port=" is appended at the
                // end, and the "Name=" line is kept.
                Assert.True(FileUtil.ReplaceLines(new[] { "Server=", "Port=" }, new[] { "x", "y" }, file));

                Assert.Equal(new[] { "Server=x", "Name=b", "Port=y" }, File.ReadAllLines(file));
                // Values come back in the order the prefixes are asked for, with null for a prefix
                // that has no line.
                Assert.Equal(new[] { "y", "x", null }, FileUtil.ReadSettings(new[] { "Port=", "Server=", "Missing=" }, file));
                // Fewer values than prefixes makes ReplaceLines return false.
                Assert.False(FileUtil.ReplaceLines(new[] { "Server=" }, new string[0], file));
            }
            finally
            {
                if (Directory.Exists(dir)) Directory.Delete(dir, true);
            }
        }
    }

    public class LorraniaFileIntegrationTests
    {
        [Fact]
        public void NoDashboardDatabaseListsNoFiles()
        {
            // With no database name, whether empty or null, the lookups return null instead of a
            // list.
            Assert.Null(LorraniaFileIntegration.FindByWorkOrderNumber("1001", ""));
            Assert.Null(LorraniaFileIntegration.FindByInvoiceNumber("1001", null));
        }
    }
}
