/*
 * Starts the update web server on a free loopback port over a temporary root folder. It downloads
 * one file and checks that the bytes come back unchanged, then checks that an unknown file gives
 * 404.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using iUpdWebSrv;
using Xunit;

public class iUpdWebServerTests
{
    [Fact]
    public void ServesFilesUnderRootAnd404ForUnknown()
    {
        string root = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(root);
        byte[] body = { 0, 1, 2, 250, 13, 10, 65 };
        File.WriteAllBytes(Path.Combine(root, "update.bin"), body);
        // Binding to port 0 lets the OS pick a free port; the listener is stopped at once so the
        // server can bind that port.
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();

        iUpdWebServer server = new iUpdWebServer { Port = port, RootDir = root };
        server.Start();
        try
        {
            using (WebClient client = new WebClient())
            {
                string url = "http://127.0.0.1:" + port + "/";
                byte[] got = null;
                // The server may not accept connections right after Start, so a failed request is
                // retried every 100 ms. On the 21st attempt the filter no longer matches, and the
                // WebException fails the test.
                for (int i = 0; got == null; i++)
                {
                    try { got = client.DownloadData(url + "update.bin"); }
                    catch (WebException) when (i < 20) { System.Threading.Thread.Sleep(100); }
                }
                Assert.Equal(body, got);
                WebException ex = Assert.Throws<WebException>(() => client.DownloadData(url + "missing.bin"));
                Assert.Equal(HttpStatusCode.NotFound, ((HttpWebResponse)ex.Response).StatusCode);
            }
        }
        finally
        {
            server.Stop();
        }
    }
}
