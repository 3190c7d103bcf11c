/*
 * Exercises FtpClient against two peers: the FtpServerFixture, which serves a folder on disk, and,
 * in one test, a bare TcpListener that sends scripted control-channel replies. Most tests build a
 * client with NewClient, drive it through commands and batch calls, and check the results both
 * through the client and by reading the fixture's Root folder directly. xUnit shares one fixture
 * across every test in the class, so files and folders made by one test stay on the server, and
 * the tests work in separate folders ("upload", "root").
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Tests.Device;
using VALRIVIA.Framework.Net.Ftp;
using Xunit;

namespace Tests.Framework
{
    /// <summary>
    /// VALRIVIA.Framework.Net.Ftp の FtpClient を、コントローラーの FTP の代役を相手に確かめます。
    /// </summary>
    public class FtpClientTests : IClassFixture<FtpServerFixture>
    {
        /// <summary>
        /// A single instance for the whole class, so the server's folder keeps what earlier tests
        /// wrote.
        /// </summary>
        private readonly FtpServerFixture _server;

        public FtpClientTests(FtpServerFixture server)
        {
            this._server = server;
        }

        /// <summary>
        /// Takes the fixture's password by default; RefusesAWrongPassword passes another one to
        /// provoke a failed login.
        /// </summary>
        private FtpClient NewClient(string password = FtpServerFixture.Password)
        {
            return new FtpClient
            {
                Server = FtpServerFixture.Address,
                ServerPort = this._server.Port,
                Username = FtpServerFixture.UserName,
                Password = password,
                Timeout = 5000,
            };
        }

        [Fact]
        public void PutsFilesIntoAFolderListsThemAndGetsThemBack()
        {
            var client = this.NewClient();
            try
            {
                // The folder must exist before Put can write into it.
                client.Invoke(FtpCommand.MKD, "upload");
                byte[] data = Encoding.ASCII.GetBytes("DEF,1,2,3\r\n");
                client.Put(new MemoryStream(data), "upload/a.def");
                // The 70000 zero bytes give a size far larger than the first file, so the
                // listing's Size is checked beyond a single short line.
                client.Put(new MemoryStream(new byte[70000]), "upload/b.bin");

                // Entries come back by bare name, without the "upload/" prefix, which is why
                // Single matches "a.def".
                var listing = client.List(string.Empty, "upload/", true);
                var a = listing.Single(e => e.Name == "a.def");
                Assert.Equal(EntryType.File, a.Type);
                Assert.Equal(data.Length, a.Size);
                Assert.Equal(70000, listing.Single(e => e.Name == "b.bin").Size);
                // Reads the server's copy straight from disk to show the upload stored the bytes
                // unchanged.
                Assert.Equal(data, File.ReadAllBytes(Path.Combine(this._server.Root, "upload", "a.def")));

                var back = new MemoryStream();
                client.Get("upload/a.def", back);
                Assert.Equal(data, back.ToArray());
                // Both files put above match "*", giving 2.
                Assert.Equal(2, client.Get("upload", "*", false).Length);
            }
            finally
            {
                client.Close();
            }
        }

        [Fact]
        public void BatchCallsKeepToTheirRootsAndOptions()
        {
            var client = this.NewClient();
            // The local source folder sits under the fixture's Base, not under the served Root.
            string local = Path.Combine(this._server.Base, "batch");
            Directory.CreateDirectory(local);
            File.WriteAllText(Path.Combine(local, "c.def"), "C");
            try
            {
                client.Invoke(FtpCommand.MKD, "root");
                client.Invoke(FtpCommand.MKD, "root/batch");
                // Made only so that the Delete calls below have an empty folder to keep or remove.
                client.Invoke(FtpCommand.MKD, "root/empty");

                // 配列の送信はリモートのルートへ、サブディレクトリ付きの送信はその下のフォルダーへ置く
                client.Put(new[] { new FtpFile(new MemoryStream(Encoding.ASCII.GetBytes("A")), "a.def", 0, FtpFileStatus.TransferCompleted) }, "root", false);
                // c.def ends up in root/batch, the folder made at the second MKD.
                client.Put(local, "*.def", "root", true, false);
                Assert.Equal("A", File.ReadAllText(Path.Combine(this._server.Root, "root", "a.def")));
                Assert.Equal("C", File.ReadAllText(Path.Combine(this._server.Root, "root", "batch", "c.def")));

                // ローカルのルートが空でも（カレントディレクトリ）失敗しない
                Assert.Null(Record.Exception(() => client.Get("root", "*.def", string.Empty, false, false)));

                // 空のフォルダーを消さない指定ではフォルダーを残し、消す指定でも空でないフォルダーは失敗として残りを続ける
                Assert.Equal(new[] { "a.def" }, client.Delete("root", "*", false, false).Select(f => f.RemoteFileName));
                Assert.True(Directory.Exists(Path.Combine(this._server.Root, "root", "empty")));
                var deleted = client.Delete("root", "*", false, true);
                // Sorted so that the check does not depend on result order; batch still holds
                // c.def and cannot be removed, while empty can.
                Assert.Equal(new[] { "batch:DeleteFailed", "empty:DeleteCompleted" }, deleted.Select(f => f.RemoteFileName + ":" + f.Status).OrderBy(f => f));
                Assert.False(Directory.Exists(Path.Combine(this._server.Root, "root", "empty")));
            }
            finally
            {
                client.Close();
            }
        }

        [Fact]
        public void AsyncCallsHandTheCallersStateToTheirEvent()
        {
            var client = this.NewClient();
            var ended = new TaskCompletionSource<object>();
            // TrySetResult keeps a second raise of the event from throwing; the handler passes on
            // e.State.
            client.EndList += (s, e) => ended.TrySetResult(e.State);
            try
            {
                client.BeginList("*", true, "state");
                // The 10000 bound stops the test from hanging if EndList is never raised.
                Assert.True(ended.Task.Wait(10000));
                Assert.Equal("state", ended.Task.Result);
            }
            finally
            {
                client.Close();
            }
        }

        [Fact]
        public void ReadsAMultiLineReplyThatArrivesInOneSegment()
        {
            // FEAT の応答を一度に送る相手でも、機能の一覧を読んで UTF-8 に切り替える
            var replies = new Dictionary<string, string>
            {
                ["USER"] = "331 Password required\r\n",
                ["PASS"] = "230 Logged in\r\n",
                ["FEAT"] = "211-Features:\r\n SIZE\r\n UTF8\r\n211 End\r\n",
                ["OPTS"] = "200 Always in UTF8 mode.\r\n",
            };
            // Port 0 lets the system pick a free port, which is read back from LocalEndpoint when
            // the client is built.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            // Sends the 220 greeting, then answers each line by its first word; an unknown command
            // or a closed connection ends the loop and closes the socket.
            Task peer = Task.Run(() =>
            {
                using (var socket = listener.AcceptTcpClient())
                using (var reader = new StreamReader(socket.GetStream(), Encoding.ASCII))
                {
                    var stream = socket.GetStream();
                    byte[] hello = Encoding.ASCII.GetBytes("220 ready\r\n");
                    stream.Write(hello, 0, hello.Length);
                    string line;
                    // For example "USER u" splits to "USER" and gets "331 Password required".
                    while ((line = reader.ReadLine()) != null && replies.TryGetValue(line.Split(' ')[0], out string reply))
                    {
                        byte[] data = Encoding.ASCII.GetBytes(reply);
                        stream.Write(data, 0, data.Length);
                    }
                }
            });
            var client = new FtpClient { Server = "127.0.0.1", ServerPort = ((IPEndPoint)listener.LocalEndpoint).Port, Username = "u", Password = "p", Timeout = 3000 };
            try
            {
                // The peer answers this command from its OPTS entry, since its first word is OPTS.
                client.Invoke(FtpCommand.Null, "OPTS MODE");
                client.ApplyExtension();
                // "utf-8" can only come from the UTF8 line inside the multi-line FEAT reply, which
                // the peer sends in one write.
                Assert.Equal("utf-8", client.Charset);
            }
            finally
            {
                // Stopping the listener frees the port; the client itself is not closed here.
                listener.Stop();
            }
        }

        [Fact]
        public void RefusesAWrongPassword()
        {
            var client = this.NewClient("wrong");
            // The failed login must raise ProtocolException carrying the 530 reply and leave the
            // client disconnected.
            var error = Assert.Throws<ProtocolException>(() => client.GetDirectory());
            Assert.Contains("530", error.Message);
            Assert.False(client.Connected);
        }
    }
}
