using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using BraviRex;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The update check (issue 16): the feed's host is pointed at this machine by a hosts entry
    /// and answered over TLS by a local server, so no other address is contacted.
    /// </summary>
    public class UpdateTests
    {
        /// <summary>The host of the feed address in frmMain.bw_new_version_DoWork.</summary>
        private const string FeedHost = "www.vendor.example";

        [Fact]
        public void ANewerVersionOnTheFeedIsOfferedAfterStartAndNotAgainOnceSkipped()
        {
            // The program's own version, which Application.ProductVersion gives the update check.
            Version current = new Version(typeof(frmMain).Assembly.GetCustomAttribute<AssemblyInformationalVersionAttribute>().InformationalVersion);
            // Same number of minor digits, so "newer" holds whichever decimal mark the culture has.
            string newer = (current.Major + 1) + "." + current.Minor;
            byte[] feed = Encoding.UTF8.GetBytes("<XML_DIZ_INFO><Program_Info><Program_Version>" + newer
                + "</Program_Version><Program_Release_Month>11</Program_Release_Month><Program_Release_Day>30</Program_Release_Day>"
                + "<Program_Release_Year>2026</Program_Release_Year></Program_Info><Web_Info><Application_URLs>"
                + "<Application_Info_URL>https://" + FeedHost + "/download.html</Application_Info_URL></Application_URLs></Web_Info></XML_DIZ_INFO>");

            string hosts = File.ReadAllText("/etc/hosts");
            bool mapped = hosts.Split('\n').Any(l => l.Split((char[])null, StringSplitOptions.RemoveEmptyEntries)
                .SequenceEqual(new[] { "127.0.0.1", FeedHost }));
            // A certificate for the feed's host, made with openssl; the check trusts it alone.
            string dir = TestImages.NewFolder();
            TestImages.Run("openssl", "req -x509 -newkey rsa:2048 -nodes -days 2 -subj /CN=" + FeedHost + " -keyout " + dir + "/key.pem -out " + dir + "/cert.pem");
            TestImages.Run("openssl", "pkcs12 -export -passout pass:feed -certpbe PBE-SHA1-3DES -keypbe PBE-SHA1-3DES -macalg sha1 -inkey " + dir + "/key.pem -in " + dir + "/cert.pem -out " + dir + "/feed.pfx");
            X509Certificate2 cert = new X509Certificate2(dir + "/feed.pfx", "feed");
            IWebProxy proxy = WebRequest.DefaultWebProxy;
            RemoteCertificateValidationCallback check = ServicePointManager.ServerCertificateValidationCallback;
            TcpListener server = new TcpListener(IPAddress.Loopback, 443);
            int served = 0;
            try
            {
                if (!mapped)
                {
                    // Written in place: /etc/hosts may be a mount that cannot be replaced.
                    File.AppendAllText("/etc/hosts", (hosts.EndsWith("\n") ? "" : "\n") + "127.0.0.1 " + FeedHost + "\n");
                }
                // A proxy from the environment would take the request elsewhere.
                WebRequest.DefaultWebProxy = null;
                ServicePointManager.ServerCertificateValidationCallback = (s, c, ch, e) => c.GetCertHashString() == cert.GetCertHashString();
                server.Start();
                Thread serve = new Thread(delegate ()
                {
                    try
                    {
                        while (true)
                        {
                            using (TcpClient client = server.AcceptTcpClient())
                            using (SslStream tls = new SslStream(client.GetStream()))
                            {
                                tls.AuthenticateAsServer(cert);
                                StreamReader request = new StreamReader(tls);
                                while (!string.IsNullOrEmpty(request.ReadLine()))
                                {
                                }
                                byte[] head = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Type: text/xml\r\nContent-Length: " + feed.Length + "\r\nConnection: close\r\n\r\n");
                                tls.Write(head, 0, head.Length);
                                tls.Write(feed, 0, feed.Length);
                            }
                            Interlocked.Increment(ref served);
                        }
                    }
                    catch (Exception)
                    {
                        // Stop ends the wait for the next request.
                    }
                });
                serve.IsBackground = true;
                serve.Start();

                UiThread.Run(delegate
                {
                    frmMain form = ProgramTests.StartMainForm();
                    UiThread.Pump(() => Application.OpenForms.OfType<frmNewVersion>().Any());
                    frmNewVersion offer = Application.OpenForms.OfType<frmNewVersion>().Single();
                    Assert.StartsWith(Constants.Update_NewVersion + " " + newer + Constants.Update_Released, Find(offer, "lblNewVersion").Text);
                    ((Button)Find(offer, "btnSkip")).PerformClick();
                    Assert.Empty(Application.OpenForms.OfType<frmNewVersion>());
                    form.Dispose();

                    // The next start reads the feed again and offers nothing.
                    form = ProgramTests.StartMainForm();
                    UiThread.Pump(() => served >= 2);
                    DateTime end = DateTime.Now.AddSeconds(2);
                    UiThread.Pump(() => DateTime.Now > end || Application.OpenForms.OfType<frmNewVersion>().Any());
                    Assert.Empty(Application.OpenForms.OfType<frmNewVersion>());
                    form.Dispose();
                });
            }
            finally
            {
                server.Stop();
                WebRequest.DefaultWebProxy = proxy;
                ServicePointManager.ServerCertificateValidationCallback = check;
                if (!mapped)
                {
                    File.WriteAllText("/etc/hosts", hosts);
                }
            }
        }

        private static Control Find(Control parent, string name)
        {
            return parent.Controls.Find(name, true).Single();
        }
    }
}
