using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using BraviRex;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The update check (issue 16): the feed's host is pointed at this machine by a hosts entry
    /// and answered by a local server, so no other address is contacted.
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
                + "<Application_Info_URL>http://" + FeedHost + "/download.html</Application_Info_URL></Application_URLs></Web_Info></XML_DIZ_INFO>");

            string hosts = File.ReadAllText("/etc/hosts");
            bool mapped = hosts.Split('\n').Any(l => l.Split((char[])null, StringSplitOptions.RemoveEmptyEntries)
                .SequenceEqual(new[] { "127.0.0.1", FeedHost }));
            IWebProxy proxy = WebRequest.DefaultWebProxy;
            HttpListener server = new HttpListener();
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
                server.Prefixes.Add("http://" + FeedHost + ":80/");
                server.Start();
                Thread serve = new Thread(delegate ()
                {
                    try
                    {
                        while (true)
                        {
                            HttpListenerContext c = server.GetContext();
                            c.Response.ContentType = "text/xml";
                            c.Response.OutputStream.Write(feed, 0, feed.Length);
                            c.Response.Close();
                            Interlocked.Increment(ref served);
                        }
                    }
                    catch (Exception)
                    {
                        // Close ends the wait for the next request.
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
                server.Close();
                WebRequest.DefaultWebProxy = proxy;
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
