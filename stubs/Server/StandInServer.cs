// Stands in for the vendor's API server and log server, which can't be had here: the version
// query, the package download and the Thrift log service, on 127.0.0.1.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using LogServerRealize;
using Newtonsoft.Json;
using Thrift.Protocol;
using Thrift.Transport;

namespace Installer.StandIn
{
    public class StandInServer : IDisposable
    {
        private const string VersionPath = "/api/soho/appVersion/latest";
        private const string FilesPath = "/files/";

        private readonly string folder;
        private readonly int httpPort;
        private readonly HttpListener http = new HttpListener();
        private readonly TcpListener log;

        public StandInServer(string folder, int httpPort, int logPort)
        {
            this.folder = folder;
            this.httpPort = httpPort;
            http.Prefixes.Add("http://127.0.0.1:" + httpPort + "/");
            http.Start();
            log = new TcpListener(IPAddress.Loopback, logPort);
            log.Start();
            new Thread(ServeHttp) { IsBackground = true }.Start();
            new Thread(ServeLog) { IsBackground = true }.Start();
        }

        public static void Main(string[] args)
        {
            if (args.Length != 3)
            {
                Console.Error.WriteLine("usage: Installer.StandInServer.exe <packages folder> <http port> <log port>");
                Environment.Exit(2);
            }
            new StandInServer(args[0], int.Parse(args[1]), int.Parse(args[2]));
            Console.WriteLine("API: http://127.0.0.1:" + args[1] + "/api/soho/  log: 127.0.0.1:" + args[2] + "  packages: " + args[0]);
            Thread.Sleep(Timeout.Infinite);
        }

        public void Dispose()
        {
            http.Close();
            log.Stop();
        }

        private void ServeHttp()
        {
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    context = http.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                ThreadPool.QueueUserWorkItem(_ => Answer(context));
            }
        }

        private void Answer(HttpListenerContext context)
        {
            using (HttpListenerResponse response = context.Response)
            {
                string path = context.Request.Url.AbsolutePath;
                if (path == VersionPath)
                {
                    byte[] body = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(Latest(context.Request)));
                    response.ContentType = "application/json; charset=utf-8";
                    response.OutputStream.Write(body, 0, body.Length);
                    return;
                }
                string file = path.StartsWith(FilesPath) ? Path.Combine(folder, Path.GetFileName(Uri.UnescapeDataString(path.Substring(FilesPath.Length)))) : null;
                if (file == null || !File.Exists(file))
                {
                    response.StatusCode = 404;
                    return;
                }
                byte[] data = File.ReadAllBytes(file);
                response.ContentType = "application/zip";
                response.OutputStream.Write(data, 0, data.Length);
            }
        }

        /// <summary>
        /// The version query: the signature as appVersion_latest builds it, then the newest
        /// &lt;version&gt;.zip of the folder.
        /// </summary>
        private HTTPRESULT Latest(HttpListenerRequest request)
        {
            HTTPRESULT result = new HTTPRESULT();
            string signSource = "";
            foreach (string key in new[] { "app_id", "app_security", "private_key", "timestamp" })
            {
                signSource += key + "=" + request.Headers[key] + "&";
            }
            if (FileHelper.GetMd5Hash(signSource) != request.Headers["signature"])
            {
                result.code = 401;
                result.msg = "signature mismatch";
                return result;
            }
            string newest = Directory.GetFiles(folder, "*.zip")
                .Where(f => Version.TryParse(Path.GetFileNameWithoutExtension(f), out _))
                .OrderByDescending(f => Version.Parse(Path.GetFileNameWithoutExtension(f)))
                .FirstOrDefault();
            if (newest == null)
            {
                result.code = 404;
                result.msg = "no package in " + folder;
                return result;
            }
            result.code = 200;
            result.data = new APPDETAIL();
            result.data.version = Path.GetFileNameWithoutExtension(newest);
            result.data.platform = request.QueryString["platform"];
            result.data.tenantId = int.Parse(request.QueryString["tenantId"] ?? "0");
            result.data.downloadPath = "http://127.0.0.1:" + httpPort + FilesPath + Path.GetFileName(newest);
            result.data.platMd5 = FileHelper.GetMD5HashFromFile(newest);
            result.data.updateDate = File.GetLastWriteTime(newest).ToString("yyyy-MM-dd HH:mm:ss");
            return result;
        }

        private void ServeLog()
        {
            WriteLogService.Processor processor = new WriteLogService.Processor(new LogHandler(Path.Combine(folder, "logs.txt")));
            while (true)
            {
                TcpClient client;
                try
                {
                    client = log.AcceptTcpClient();
                }
                catch (Exception)
                {
                    return;
                }
                new Thread(() =>
                {
                    using (TCompactProtocol protocol = new TCompactProtocol(new TSocket(client)))
                    {
                        while (processor.Process(protocol, protocol))
                        {
                        }
                    }
                }) { IsBackground = true }.Start();
            }
        }

        /// <summary>
        /// Appends each JSON it receives as a line to logs.txt and prints it.
        /// </summary>
        private class LogHandler : WriteLogService.Iface
        {
            private readonly string logFile;

            public LogHandler(string logFile)
            {
                this.logFile = logFile;
            }

            public void WriteLog(string json)
            {
                lock (this)
                {
                    File.AppendAllText(logFile, json + Environment.NewLine);
                }
                Console.WriteLine(json);
            }
        }
    }
}
