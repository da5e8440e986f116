/*
 * Runs xUnit checks of the ObviNix common helpers: Excel export and import, XML, JSON and
 * fixed-width text, zip files, FTP, SFTP, HTTP, mail attachments, sockets, barcodes, colours,
 * string encodings, dates and the event log. The network tests connect to loopback servers at the
 * fixed host, ports and credentials in Servers, so those servers must be running. Tests write to
 * folders from Servers.Temp, so they do not share local files. Person and SiteVerify are the
 * payload types. EchoChannel and OneWayChannel bind the generic socket templates to the library's
 * sender and listener sockets.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.Serialization;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using ObviNix.Common;
using ObviNix.Common.Export;
using ObviNix.Common.Export.EntityToDT;
using ObviNix.Common.Extensions;
using ObviNix.Common.FTP;
using ObviNix.Common.Helpers;
using ObviNix.Common.Images;
using ObviNix.Common.Serializers;
using ObviNix.Common.Sockets;
using ObviNix.Common.Web;
using Xunit;

namespace ObviNix.Tests.Common
{
    /// <summary>The loopback servers that .ci/run starts (README: common jobs).</summary>
    internal static class Servers
    {
        public const string Host = "127.0.0.1", User = "obvinix", Password = "obvinix-test";
        public const int Ftp = 2121, Ssh = 2222, Http = 8086;

        /// <summary>
        /// Each call creates a new folder named by a fresh GUID and returns the given name joined
        /// to that folder, without creating the file. Because two calls never share a folder, tests
        /// that need a folder take the directory of Temp("x").
        /// </summary>
        public static string Temp(string name)
        {
            var dir = Path.Combine(Path.GetTempPath(), "ObviNixCommonTests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return Path.Combine(dir, name);
        }
    }

    public class Person
    {
        public string Name { get; set; }
        public decimal Amount { get; set; }
    }

    /// <summary>
    /// The members are lower-case, so the serialized JSON names are exactly success and hostname.
    /// </summary>
    [DataContract]
    public class SiteVerify
    {
        [DataMember] public bool success { get; set; }
        [DataMember] public string hostname { get; set; }
    }

    public class EchoChannel : TemplateSocket<SenderSocket, ListenerSocket>
    {
        public EchoChannel(OnRecieveEventHandler handler, SocketConnectionValue sender, SocketConnectionValue listener)
            : base(handler, sender, listener) { }
    }

    public class OneWayChannel : TemplateSocket<SenderSocket>
    {
        public OneWayChannel(SocketConnectionValue sender) : base(sender) { }
    }

    public class CommonJobTests
    {
        [Fact]
        public void F9_entities_to_xlsx_and_back_to_a_table()
        {
            var people = new List<EntityToDTTestEntity>
            {
                new EntityToDTTestEntity { Name = "Ñandú", Surname = "Pérez", Amount = 12.5m, BirthDate = new DateTime(1990, 5, 6) },
                new EntityToDTTestEntity { Name = "Ana", Surname = "Gil", Amount = 3m, BirthDate = new DateTime(2001, 1, 2) }
            };
            // The expected header row uses Spanish captions rather than the property names Name,
            // Surname, Amount and BirthDate. Values are expected back as text: 12.5m as "12.5" and
            // the birth date with the day before the month.
            var bytes = ExcelManager.ExportDataTableToExcelStream(EntityToDTProcessor.Process(people, "Personas"));

            var table = ExcelManager.GetDataTableFromExcel("personas.xlsx", new MemoryStream(bytes), true, 0);

            Assert.Equal(new[] { "Nombre", "Apellido", "Importe", "Fecha nacimiento" }, table.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
            Assert.Equal(2, table.Rows.Count);
            Assert.Equal(new object[] { "Ñandú", "Pérez", "12.5", "06/05/1990" }, table.Rows[0].ItemArray);
        }

        [Fact]
        public void F9_typed_list_through_excel_reads_back()
        {
            var manager = new ExcelExportManager<Person>();
            manager.BuildField("name", "Nombre", p => p.Name);
            manager.BuildField("amount", "Importe", p => p.Amount);
            var path = Servers.Temp("export.xlsx");

            // Mono has no COM objects: the ReleaseComObject calls after SaveAs and Quit throw there.
            var error = Record.Exception(() => manager.Export(path, new List<Person> { new Person { Name = "Ñandú", Amount = 1.5m }, new Person { Name = "Gil", Amount = 2m } }));
            // Any exception other than ArgumentException fails the test and prints the exception.
            // The file must still have been saved before such a throw, because the next assertion
            // reads it.
            Assert.True(error == null || error is ArgumentException, error?.ToString());

            // The expected text has a | after each cell and rows separated by Environment.NewLine,
            // with 1.5m read back as 1.5 and 2m as 2.
            Assert.Equal("Nombre|Importe|\r\nÑandú|1.5|\r\nGil|2|".Replace("\r\n", Environment.NewLine), ExcelExportManager<Person>.GetExcelString(path));
        }

        [Fact]
        public void F10_xml_json_and_fixed_width_round_trips()
        {
            var person = new Person { Name = "Ñandú <&>", Amount = 2.5m };
            var xml = ObviNix.Common.Export.XmlManager.Export(person);
            // The markup characters in the name must come out escaped in the UTF-8 bytes, and the
            // helper must deserialize from both the byte array and a plain string.
            Assert.Contains("<Name>Ñandú &lt;&amp;&gt;</Name>", Encoding.UTF8.GetString(xml));
            Assert.Equal(person.Name, new XmlSerializerHelper().Deserialize<Person>(xml).Name);
            Assert.Equal("Ñandú", new XmlSerializerHelper().Deserialize<Person>("<Person><Name>Ñandú</Name></Person>").Name);

            var json = JSONSerializerHelper<SiteVerify>.Serialize(new SiteVerify { success = true, hostname = "ñ.example" }, Encoding.UTF8);
            Assert.Equal("ñ.example", JSONSerializerHelper<SiteVerify>.Deserialize(json, Encoding.UTF8).hostname);

            // The expected reading is a code of 42 taken from "100042" and the name "Ana" without
            // its trailing spaces. Setting the shorter name "Bo" must pad it back so the record
            // keeps its 12-character width.
            var record = new FixedRecord("100042Ana   ");
            Assert.Equal(42, record.Code);
            Assert.Equal("Ana", record.Name);
            record.Name = "Bo";
            Assert.Equal("100042Bo    ", record.ToString());
        }

        [Fact]
        public void F11_zip_and_unzip_keep_folders()
        {
            // An entry name with a slash must come back as a subfolder. The archive and the unzip
            // target are in different folders, because each Temp call makes a new one.
            var zip = ZipHelper.ZipFile(new Dictionary<string, byte[]>
            {
                { "a.txt", Encoding.UTF8.GetBytes("uno") },
                { "sub/b.txt", Encoding.UTF8.GetBytes("dos") }
            }, Path.GetDirectoryName(Servers.Temp("x")), "pack");
            var target = Path.GetDirectoryName(Servers.Temp("x"));

            ZipHelper.UnZip(zip, target);

            Assert.Equal("uno", File.ReadAllText(Path.Combine(target, "a.txt")));
            Assert.Equal("dos", File.ReadAllText(Path.Combine(target, "sub", "b.txt")));
        }

        [Fact]
        public void F11_zip_overloads_leave_only_the_archive_with_files_under_their_folder()
        {
            var dir = Path.GetDirectoryName(Servers.Temp("x"));
            Directory.CreateDirectory(Path.Combine(dir, "sub"));
            File.WriteAllText(Path.Combine(dir, "sub", "b(1).txt"), "tres");

            // GetFiles lists only the files directly in dir, so sub/b(1).txt is not counted. The
            // assertion therefore means that no top-level file other than the three archives, such
            // as a loose a.txt, may be left.
            ZipHelper.ZipFile(Encoding.UTF8.GetBytes("uno"), dir + "/", "a", "txt");
            ZipHelper.ZipFile("dos", dir + "/", "b", "txt");
            // The file path is written with backslashes and dir is passed as the last argument.
            // The single entry in c.zip must still be sub/b(1).txt, with a forward slash and
            // relative to dir.
            ZipHelper.ZipFile(new List<string> { dir + @"\sub\b(1).txt" }, dir + "/", "c", "", dir);

            Assert.Equal(new[] { "a.zip", "b.zip", "c.zip" }, Directory.GetFiles(dir).Select(Path.GetFileName).OrderBy(n => n, StringComparer.Ordinal));
            using (var zip = Ionic.Zip.ZipFile.Read(Path.Combine(dir, "c.zip")))
                Assert.Equal("sub/b(1).txt", zip.Entries.Single().FileName);
        }

        /// <summary>
        /// Both cases upload the same bytes: a UTF-8 byte order mark followed by the two bytes of
        /// ñ. Sent as a zip, they must arrive byte for byte; sent as text, the byte order mark must
        /// be dropped.
        /// </summary>
        [Theory]
        [InlineData(true, new byte[] { 0xEF, 0xBB, 0xBF, 0xC3, 0xB1 }, new byte[] { 0xEF, 0xBB, 0xBF, 0xC3, 0xB1 })]
        [InlineData(false, new byte[] { 0xEF, 0xBB, 0xBF, 0xC3, 0xB1 }, new byte[] { 0xC3, 0xB1 })]
        public void F11_ftp_upload_sends_zips_as_is_and_text_as_utf8(bool isZip, byte[] content, byte[] uploaded)
        {
            var path = Servers.Temp("up.bin");
            File.WriteAllBytes(path, content);
            var name = Guid.NewGuid().ToString("N") + ".bin";

            new FtpClient(Servers.Host + ":" + Servers.Ftp, Servers.User, Servers.Password).Upload(path, name, "", true, isZip);

            using (var client = new WebClient { Credentials = new NetworkCredential(Servers.User, Servers.Password) })
                Assert.Equal(uploaded, client.DownloadData($"ftp://{Servers.Host}:{Servers.Ftp}/{name}"));
        }

        [Fact]
        public void F11_ssh_sftp_upload_download_by_date_and_delete()
        {
            var name = Guid.NewGuid().ToString("N") + ".txt";
            var local = Path.GetDirectoryName(Servers.Temp("x"));
            var sftp = new SSHSftpClient(Servers.Host, Servers.Ssh, Servers.User, Servers.Password);

            sftp.Upload(new MemoryStream(Encoding.UTF8.GetBytes("hola")), name);
            using (var ssh = new Renci.SshNet.SftpClient(Servers.Host, Servers.Ssh, Servers.User, Servers.Password))
            {
                // A folder of the same date is not a file to download.
                ssh.Connect();
                ssh.CreateDirectory(name + ".d");
                // Where keeps only names that start with the GUID, so other files of the same day
                // on the server do not affect the check. The finally block removes the folder even
                // when the assertion fails.
                try { Assert.Equal(new[] { name }, sftp.DownloadFileByFileDate(DateTime.Now, ".", local).Where(n => n.StartsWith(name))); }
                finally { ssh.DeleteDirectory(name + ".d"); }
            }
            // The test expects no file in the server folder dated three days back. The earlier
            // call in this test has already written the file to the local folder.
            Assert.Empty(sftp.DownloadFileByFileDate(DateTime.Now.AddDays(-3), ".", local));
            Assert.Equal("hola", File.ReadAllText(Path.Combine(local, name)));

            sftp.Delete(name);
            Assert.DoesNotContain(name, sftp.DownloadFileByFileDate(DateTime.Now, ".", local));
        }

        [Fact]
        public void F11_sharpssh_sftp_uploads_lists_and_finds_by_prefix()
        {
            var name = Guid.NewGuid().ToString("N");
            var path = Servers.Temp("local.txt");
            File.WriteAllText(path, "hola");
            // This client takes the port last, after the password, whereas SSHSftpClient above
            // takes it second.
            var sftp = new ObviNix.Common.FTP.SftpClient(Servers.Host, Servers.User, Servers.Password, Servers.Ssh);

            sftp.UploadFile(path, name + "_1.txt");

            var files = sftp.GetFilesListByPath(".");
            Assert.Contains(name + "_1.txt", files);
            Assert.DoesNotContain(".", files);
            // The GUID alone is found because the uploaded name_1.txt starts with it, while name_2
            // must not match anything.
            Assert.True(sftp.ExistInSFTPFolder(".", name));
            Assert.False(sftp.ExistInSFTPFolder(".", name + "_2"));
        }

        [Fact]
        public void F11_http_json_get_and_mail_attachment()
        {
            // The HTTP server must serve siteverify.json with success set to true and hostname set
            // to localhost.
            var reply = WebRequestHelper.MakeRequest<SiteVerify>($"http://{Servers.Host}:{Servers.Http}/siteverify.json");
            Assert.True(reply.success);
            Assert.Equal("localhost", reply.hostname);

            var path = Servers.Temp("adjunto.txt");
            File.WriteAllText(path, "x");
            // The single attachment must be named by the file name alone, without its folder.
            Assert.Equal("adjunto.txt", ObviNix.Common.Email.Helpers.AttachFile(path).Single().Name);
        }

        [Fact]
        public void F12_two_way_socket_message_and_reply_on_loopback()
        {
            // The peer reads the message and sends its reply to the channel's listener on a new connection,
            // trying again until that listener is up.
            var peer = new TcpListener(IPAddress.Loopback, 47311);
            // The channel sends to port 47311, where the peer listens, and the channel's listener
            // waits on 47312 for the reply. The peer runs as a long-running task because it blocks
            // on accept and on its retries.
            peer.Start();
            var peerTask = Task.Factory.StartNew(() =>
            {
                using (var incoming = peer.AcceptTcpClient())
                {
                    var buffer = new byte[64];
                    var message = Encoding.ASCII.GetString(buffer, 0, incoming.GetStream().Read(buffer, 0, buffer.Length));
                    // The filter catches the exception only while tries is below 50, so there are
                    // 51 attempts with 100 ms pauses between them, about 5 seconds in all. After
                    // that the SocketException escapes and the peer task fails.
                    for (int tries = 0; ; tries++)
                    {
                        try
                        {
                            using (var reply = new TcpClient("127.0.0.1", 47312))
                                reply.GetStream().Write(Encoding.ASCII.GetBytes(message + "|OK"), 0, message.Length + 3);
                            break;
                        }
                        catch (SocketException) when (tries < 50)
                        {
                            Thread.Sleep(100);
                        }
                    }
                }
                peer.Stop();
            }, TaskCreationOptions.LongRunning);
            var received = new TaskCompletionSource<string>();
            EchoChannel channel = null;
            // channel is declared first and assigned here so that the handler can call
            // GetMessageData on it. TrySetResult keeps only the first message received.
            channel = new EchoChannel(ar => received.TrySetResult(channel.GetMessageData(ar)),
                new SocketConnectionValue { IP_Address = 0x0100007F, Port = 47311 },
                new SocketConnectionValue { IP_Address = 0x0100007F, Port = 47312 });

            channel.Send(Encoding.ASCII.GetBytes("0200|PING"));

            // Each wait gives up after 5 seconds, so a missing reply fails the test instead of
            // hanging it. Because of &&, the second wait is skipped if the peer task has not
            // finished.
            Assert.True(peerTask.Wait(5000) && received.Task.Wait(5000));
            Assert.Equal("0200|PING|OK", received.Task.Result);
        }

        [Fact]
        public void F12_one_way_socket_returns_the_reply_and_listening_on_a_taken_port_throws()
        {
            var peer = new TcpListener(IPAddress.Loopback, 47313);
            peer.Start();
            Task.Run(() =>
            {
                using (var incoming = peer.AcceptTcpClient())
                {
                    var buffer = new byte[64];
                    // The peer echoes back exactly the bytes it read, so Send must return the same
                    // string it sent.
                    incoming.GetStream().Write(buffer, 0, incoming.GetStream().Read(buffer, 0, buffer.Length));
                }
            });
            var connection = new SocketConnectionValue { IP_Address = 0x0100007F, Port = 47313 };

            Assert.Equal("0200|PING", new OneWayChannel(connection).Send(Encoding.ASCII.GetBytes("0200|PING")));

            var listener = new ListenerSocket();
            // The peer still holds port 47313, so listening there must throw. The peer is stopped
            // only after this check.
            listener.Initialize(null, connection);
            Assert.Throws<SocketException>(() => listener.Listen());
            peer.Stop();
        }

        [Fact]
        public void F13_barcode_image_colours_and_square_pad()
        {
            // Encodes "ABC-123" as Code 128 in a 300 by 100 image, gets it as base64 PNG text and
            // decodes it back into a bitmap.
            var base64 = BarcodeHelper.GetBarcodeBase64(BarcodeLib.TYPE.CODE128, "ABC-123", 300, 100, ImageFormat.Png);
            using (var image = (Bitmap)ImagesConvertor.GetFromBase64(base64))
            using (var square = ImagesConvertor.PadImage(image))
            {
                Assert.Equal(new Size(300, 100), image.Size);
                Assert.Equal(new Size(300, 300), square.Size);
                // Scans row 10 across all 300 columns, and between 50 and 250 of those pixels must
                // be black. The first black column must be as far from the left edge as the last
                // is from the right, for example columns 30 and 269, so the bars are centred.
                var black = Enumerable.Range(0, 300).Where(x => ColorHelper.HexConverter(image.GetPixel(x, 10)) == "#000000").ToList();
                Assert.InRange(black.Count, 50, 250);
                Assert.Equal(black.First(), 299 - black.Last());
            }
            // Of the ten colours, the first and the ninth must be equal, and the second must
            // differ from them.
            Assert.Equal(new[] { "#f16f55", "#f1e455", "#f16f55" }, ColorHelper.GetColors(10).Where((c, i) => i == 0 || i == 1 || i == 8));
        }

        [Fact]
        public void F14_encodings_compression_and_dates()
        {
            var encoded = Encoding.UTF8.EncodeMoonWalkBase64("clave ñ");
            // The moon-walk encoding must differ from plain base64 of the same text and still
            // decode back to that text.
            Assert.NotEqual(Encoding.UTF8.EncodeBase64("clave ñ"), encoded);
            Assert.Equal("clave ñ", Encoding.UTF8.DecodeMoonWalkBase64(encoded));
            Assert.Equal("texto ñ", StringCompressHelper.Decompress(StringCompressHelper.Compress("texto ñ")));
            // Starting from a Wednesday at 10:30, the next Monday is five days later, at the same
            // time of day.
            Assert.Equal(new DateTime(2024, 1, 8, 10, 30, 0), DateTimeHelpers.GetNext(new DateTime(2024, 1, 3, 10, 30, 0), DayOfWeek.Monday));
        }

        [Fact]
        public void F18_event_log_entry_is_written_to_the_local_store()
        {
            var message = "ObviNix " + Guid.NewGuid();

            new SydenoEventLog("ObviNixTests", "ObviNixTestSource").WriteEntry(message, EventLogEntryType.Warning);

            // The entry is found by its GUID message, so Single fails if that message is missing
            // or was written twice.
            var entry = new EventLog("ObviNixTests").Entries.Cast<EventLogEntry>().Single(e => e.Message == message);
            Assert.Equal(EventLogEntryType.Warning, entry.EntryType);
            Assert.Equal("ObviNixTestSource", entry.Source);
        }
    }
}
