/*
 * Runs the installer's version query, package download and error logging against an in-process
 * StandInServer that serves HTTP and the Thrift log service on loopback. xUnit builds a new
 * instance for each test, so every test gets its own temporary folder holding two version zips,
 * two newly chosen ports and a fresh server. The installer's settings object is static and shared,
 * so the constructor rewrites ApiUrl, LogServerHost and LogServerPort on every run, undoing any
 * test that pointed them at a dead port. Dispose stops the server before the folder is deleted.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.Sockets;
using Installer.StandIn;
using LogServerRealize;
using Newtonsoft.Json;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;
using Xunit;

namespace Installer.Tests
{
    /// <summary>
    /// The version query, the download and the error log against the stand-in server on
    /// 127.0.0.1; one class, so the tests that change the settings run one after another.
    /// </summary>
    public class StandInServerTests : IDisposable
    {
        // The installer's Settings.Default; its assembly carries WPF's ThemeInfo attribute, which
        // Mono can't resolve when it checks friend access to an internal type, so it is reached
        // by reflection.
        private static readonly SettingsBase Settings = (SettingsBase)typeof(ThriftHelper).Assembly
            .GetType("Installer.Properties.Settings").GetProperty("Default").GetValue(null);

        /// <summary>
        /// A random folder name keeps the zips, the download target and logs.txt apart from any
        /// other run.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        /// <summary>
        /// Each field calls FreePort separately, so the HTTP and log services listen on different
        /// ports.
        /// </summary>
        private readonly int httpPort = FreePort();
        private readonly int logPort = FreePort();
        private readonly StandInServer server;

        public StandInServerTests()
        {
            Directory.CreateDirectory(folder);
            // Together with 1.0.10 this makes a trap for string ordering: compared as text,
            // "1.0.9" sorts after "1.0.10", while the version test expects 1.0.10 as the newest.
            MakeZip("1.0.9");
            MakeZip("1.0.10");
            server = new StandInServer(folder, httpPort, logPort);
            Settings["ApiUrl"] = "http://127.0.0.1:" + httpPort + "/api/soho/";
            Settings["LogServerHost"] = "127.0.0.1";
            Settings["LogServerPort"] = logPort;
        }

        public void Dispose()
        {
            server.Dispose();
            Directory.Delete(folder, true);
        }

        [Fact]
        public void VersionQueryAnswersTheNewestPackageAndMinusOneWithoutAnswer()
        {
            // the signed headers carry the private key: the shipped address must be HTTPS
            Assert.StartsWith("https://", (string)Settings.Properties["ApiUrl"].DefaultValue);
            HTTPRESULT result = QueryLatest();
            Assert.Equal(200, result.code);
            Assert.Equal("1.0.10", result.data.version);
            Assert.Equal("windows", result.data.platform);
            Assert.Equal(5, result.data.tenantId);
            // The server's platMd5 must equal the MD5 of the zip on disk, computed with the same
            // helper the download check uses.
            Assert.Equal(FileHelper.GetMD5HashFromFile(Path.Combine(folder, "1.0.10.zip")), result.data.platMd5);

            // A port that was just freed has no listener, so the request fails and the query
            // reports code -1 instead of throwing.
            Settings["ApiUrl"] = "http://127.0.0.1:" + FreePort() + "/api/soho/";
            Assert.Equal(-1, QueryLatest().code);
        }

        [Fact]
        public void DownloadKeepsTheFileWhoseMd5Matches()
        {
            string zip = Path.Combine(folder, "1.0.10.zip");
            DOWNLOADFILE df = Download("1.0.10.zip", FileHelper.GetMD5HashFromFile(zip));
            Assert.True(new DownloadHelper().DownLoadFile(df));
            Assert.True(df.DownLoadResult);
            Assert.Equal(File.ReadAllBytes(zip), File.ReadAllBytes(df.SavePath));
            Assert.Equal(new FileInfo(zip).Length, df.DownloadSize);
        }

        [Fact]
        public void DownloadGivesUpOnAWrongMd5AndOnAMissingFile()
        {
            string md5 = FileHelper.GetMD5HashFromFile(Path.Combine(folder, "1.0.10.zip"));
            // One request has an all-zero hash that cannot match the real file, and the other
            // names a zip the server does not have. In both cases the counters must stay at 0.
            foreach (DOWNLOADFILE df in new[] { Download("1.0.10.zip", "00000000000000000000000000000000"), Download("9.9.9.zip", md5) })
            {
                Assert.False(new DownloadHelper().DownLoadFile(df));
                Assert.False(df.DownLoadResult);
                Assert.Equal(0, df.DownLoadCount);
                Assert.Equal(0, df.DownloadSize);
            }
        }

        [Fact]
        public void WriteLogLandsInTheLogAndAMissingServerIsIgnored()
        {
            ThriftHelper.WriteLog("acct", 20, "boom");
            string[] lines = File.ReadAllLines(Path.Combine(folder, "logs.txt"));
            Dictionary<string, string> log = JsonConvert.DeserializeObject<Dictionary<string, string>>(Assert.Single(lines));
            Assert.Equal("acct", log["account"]);
            // The level is compared as the string "20" because the line is read back as a string
            // dictionary.
            Assert.Equal("20", log["errorLevel"]);
            Assert.Equal("boom", log["errorInfo"]);

            Settings["LogServerPort"] = FreePort();
            // Nothing is asserted here: the test passes as long as logging to a port with no
            // server does not throw.
            ThriftHelper.WriteLog("acct", 20, "boom");
        }

        [Fact]
        public void LogServiceAnswersAnUnknownMethodWithAnException()
        {
            TSocket socket = new TSocket("127.0.0.1", logPort, 3000);
            socket.Open();
            using (TCompactProtocol protocol = new TCompactProtocol(socket))
            {
                // ReadLog is a method name the service does not serve, and the body reuses
                // WriteLog_args only so that a well-formed struct follows. Sequence id 7 is
                // checked below to prove the reply echoes it.
                protocol.WriteMessageBegin(new TMessage("ReadLog", TMessageType.Call, 7));
                WriteLogService.WriteLog_args args = new WriteLogService.WriteLog_args();
                args.Json = "{}";
                args.Write(protocol);
                protocol.WriteMessageEnd();
                // TSocket holds writes in memory until Flush, so without this the server would
                // receive nothing and the read below would wait out the 3000 ms receive timeout.
                socket.Flush();

                TMessage reply = protocol.ReadMessageBegin();
                Assert.Equal(TMessageType.Exception, reply.Type);
                Assert.Equal(7, reply.SeqID);
                Assert.Equal(TApplicationException.ExceptionType.UnknownMethod, TApplicationException.Read(protocol).Type);
            }
            // An unknown method must not produce a log file.
            Assert.False(File.Exists(Path.Combine(folder, "logs.txt")));
        }

        private static HTTPRESULT QueryLatest()
        {
            appVersion_latest latest = new appVersion_latest();
            latest.platform = "windows";
            latest.tenantId = 5;
            HTTPRESULT result = null;
            // The result is read as soon as this call returns, so the test relies on the callback
            // having already run by then.
            latest.GetDownloadDetail(r => result = r);
            return result;
        }

        private DOWNLOADFILE Download(string name, string md5)
        {
            DOWNLOADFILE df = new DOWNLOADFILE();
            df.DownLoadUrl = "http://127.0.0.1:" + httpPort + "/files/" + name;
            df.FileMd5 = md5;
            df.SavePath = Path.Combine(folder, "download.tmp");
            return df;
        }

        private void MakeZip(string version)
        {
            // The nested usings dispose the entry writer first, then the archive, which is when
            // the zip is completed on disk. Each zip holds one entry, version.txt, containing its
            // version.
            using (ZipArchive zip = new ZipArchive(File.Create(Path.Combine(folder, version + ".zip")), ZipArchiveMode.Create))
            using (StreamWriter writer = new StreamWriter(zip.CreateEntry("version.txt").Open()))
            {
                writer.Write(version);
            }
        }

        private static int FreePort()
        {
            // Port 0 lets the operating system choose a free port. The listener is stopped
            // straight away so that the server can bind the returned number.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }
    }
}
