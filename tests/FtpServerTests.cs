using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using Node;
using Xunit;

namespace Tests
{
    public class FtpServerTests
    {
        class Files : FtpServer
        {
            public readonly Dictionary<string, string> All = new Dictionary<string, string> { { "a.xml", "<a/>" } };

            protected override bool Login(string username, string password) { return username == "u" && password == "p"; }
            protected override void List(string pathname, TextWriter output)
            {
                foreach (var f in All)
                    WriteFileInfo(output, f.Value.Length, new DateTime(2020, 1, 2), f.Key);
            }
            protected override void Retreive(string pathname, Stream output)
            {
                byte[] b = Encoding.UTF8.GetBytes(All[pathname.TrimStart('/')]);
                output.Write(b, 0, b.Length);
            }
            protected override void Store(string pathname, Stream input) { All[pathname.TrimStart('/')] = new StreamReader(input).ReadToEnd(); }
            protected override void Delete(string pathname) { All.Remove(pathname.TrimStart('/')); }
        }

        static string Url(int port, string file) { return "ftp://127.0.0.1:" + port + "/" + file; }

        static string Ask(string url, string method, string password = "p", string upload = null)
        {
            FtpWebRequest request = (FtpWebRequest)WebRequest.Create(url);
            request.Method = method;
            request.Credentials = new NetworkCredential("u", password);
            if (upload != null)
                using (Stream s = request.GetRequestStream())
                    s.Write(Encoding.UTF8.GetBytes(upload), 0, upload.Length);
            using (WebResponse response = request.GetResponse())
                return new StreamReader(response.GetResponseStream()).ReadToEnd();
        }

        [Fact]
        public void ClientLogsInListsFetchesStoresAndDeletes()
        {
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            Files server = new Files();
            server.Listen(port);
            try
            {
                Assert.Throws<WebException>(() => Ask(Url(port, ""), WebRequestMethods.Ftp.ListDirectory, "wrong"));
                Assert.Matches(@"^-rw-r--r-- 1 ftp ftp +4 Jan 02  2020 a\.xml\r\n$", Ask(Url(port, ""), WebRequestMethods.Ftp.ListDirectoryDetails));
                Assert.Equal("<a/>", Ask(Url(port, "a.xml"), WebRequestMethods.Ftp.DownloadFile));
                Ask(Url(port, "b.xml"), WebRequestMethods.Ftp.UploadFile, upload: "<b/>");
                Ask(Url(port, "a.xml"), WebRequestMethods.Ftp.DeleteFile);
                Assert.Equal("b.xml\r\n", Ask(Url(port, ""), WebRequestMethods.Ftp.ListDirectory));
                Assert.Equal("<b/>", server.All["b.xml"]);
            }
            finally
            {
                server.Close();
            }
        }
    }
}
