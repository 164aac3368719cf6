/*
 * These tests run the built programs as child processes under Mono and check what they print,
 * serve or write. SunucuTests starts Sunucu.exe, waits for its listening line, fetches paths over
 * HTTP from localhost:65001 and parses the replies with the syndication formatters. A finally
 * block then sends a blank line on standard input to stop the server. SyndicationFormatlamaTests
 * runs SyndicationFormatlama.exe in a fresh temporary folder and reads back the Atom and RSS files
 * it writes there.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.ServiceModel.Syndication;
using System.Text;
using System.Xml;
using Xunit;

namespace Tests
{
    /// <summary>The jobs that need the server; it listens on the fixed port 65001, so they run one at a time.</summary>
    public class SunucuTests
    {
        /// <summary>Runs a built program under Mono; the build copies each one to the test output folder.</summary>
        internal static Process Start(string exe, string calismaKlasoru = null)
        {
            string klasor = AppDomain.CurrentDomain.BaseDirectory;
            ProcessStartInfo psi = new ProcessStartInfo("mono", Path.Combine(klasor, exe))
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                StandardOutputEncoding = Encoding.UTF8,
                WorkingDirectory = calismaKlasoru ?? klasor
            };
            // Sets the child's locale to UTF-8 to match the UTF-8 decoding of its output, which
            // holds Turkish letters such as ş.
            psi.EnvironmentVariables["LANG"] = "C.UTF-8";
            return Process.Start(psi);
        }

        /// <summary>Starts Sunucu.exe as a user would and waits for its "Host dinlemede" line.</summary>
        static Process Sunucu()
        {
            Process sunucu = Start("Sunucu.exe");
            string satir;
            // Skips output lines until one begins with "Host dinlemede"; if the process ends
            // first, satir is null and the assert below fails instead of hanging.
            while ((satir = sunucu.StandardOutput.ReadLine()) != null && !satir.StartsWith("Host dinlemede")) { }
            Assert.NotNull(satir);
            return sunucu;
        }

        static bool Kapat(Process sunucu)
        {
            // An empty line on standard input makes the server stop; false means it had not exited
            // within 30 seconds.
            sunucu.StandardInput.WriteLine();
            return sunucu.WaitForExit(30000);
        }

        static string Get(string yol)
        {
            using (WebClient client = new WebClient { Encoding = Encoding.UTF8 })
                return client.DownloadString("http://localhost:65001/MakalePaylasimServisi/" + yol);
        }

        static SyndicationFeed Get(string yol, SyndicationFeedFormatter formatter)
        {
            // The whole reply is downloaded as text first and then parsed by the given formatter,
            // so a reply in the other feed format makes ReadFrom throw.
            formatter.ReadFrom(XmlReader.Create(new StringReader(Get(yol))));
            return formatter.Feed;
        }

        [Fact]
        public void RssCiktisi_ServesTheRss20FeedUntilEnter()
        {
            Process sunucu = Sunucu();
            try
            {
                SyndicationFeed feed = Get("RssCiktisi", new Rss20FeedFormatter());
                Assert.Equal(".Net ile ilgili Herşey", feed.Title.Text);
                Assert.Equal(new[] { "Ahmet Demir", "Mehmet Kaya" }, feed.Authors.Select(a => a.Name));
                Assert.Equal(new[] {
                    "1 WCF - Front End Service Geliştirmek http://www.makaleler.example/MakaleGoster.aspx?ID=241",
                    "2 Adım Adım State Machine Worflow Geliştirmek http://www.makaleler.example/MakaleGoster.aspx?ID=240"
                }, feed.Items.Select(i => i.Id + " " + i.Title.Text + " " + i.Links[0].Uri));
            }
            finally { Assert.True(Kapat(sunucu)); }
        }

        [Fact]
        public void Istemci_PrintsTheFeedAfterEnter()
        {
            Process sunucu = Sunucu();
            try
            {
                Process istemci = Start("Istemci.exe");
                // Istemci waits for a key before fetching; this newline answers its prompt, and
                // ReadToEnd returns only once Istemci closes its output.
                istemci.StandardInput.WriteLine();
                // The trailing empty string makes the expected text end with a newline after the
                // last item.
                Assert.Equal(string.Join(Environment.NewLine,
                    "RSS içeriğini çekmek için bir tuşa basınız",
                    ".Net ile ilgili Herşey",
                    "\tAhmet Demir \t ahmet@makaleler.example",
                    "\tMehmet Kaya \t mehmet@makaleler.example",
                    "1 : WCF - Front End Service Geliştirmek http://www.makaleler.example/MakaleGoster.aspx?ID=241",
                    "2 : Adım Adım State Machine Worflow Geliştirmek http://www.makaleler.example/MakaleGoster.aspx?ID=240",
                    ""), istemci.StandardOutput.ReadToEnd());
            }
            finally { Kapat(sunucu); }
        }

        [Fact]
        public void IcerikOzeti_GivesAtomOrRssAndNoFeedForOtherValues()
        {
            Process sunucu = Sunucu();
            try
            {
                Assert.Equal(new[] { "1", "2" }, Get("IcerikOzeti?icerikTipi=atom", new Atom10FeedFormatter()).Items.Select(i => i.Id));
                Assert.Equal(new[] { "1", "2" }, Get("IcerikOzeti?icerikTipi=rss", new Rss20FeedFormatter()).Items.Select(i => i.Id));
                // "RSS" in capitals is neither accepted value, so the operation returns null and
                // the standard formatter writes it as a nil element.
                Assert.Contains("nil=\"true\"", Get("IcerikOzeti?icerikTipi=RSS"));
                // The server must still answer normally after the null reply.
                Assert.Equal(".Net ile ilgili Herşey", Get("RssCiktisi", new Rss20FeedFormatter()).Title.Text);
            }
            finally { Assert.True(Kapat(sunucu)); }
        }
    }

    public class SyndicationFormatlamaTests
    {
        [Fact]
        public void WritesTheFeedAsAtomAndRssFiles()
        {
            // A random folder name keeps runs apart, and the program writes its two files into its
            // working directory.
            string klasor = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(klasor);
            Process program = SunucuTests.Start("SyndicationFormatlama.exe", klasor);
            program.WaitForExit();
            Assert.Equal(0, program.ExitCode);
            SyndicationFeedFormatter atom = new Atom10FeedFormatter(), rss = new Rss20FeedFormatter();
            atom.ReadFrom(XmlReader.Create(Path.Combine(klasor, "MakalelerAtom.xml")));
            rss.ReadFrom(XmlReader.Create(Path.Combine(klasor, "MakalelerRss.xml")));
            foreach (SyndicationFeed feed in new[] { atom.Feed, rss.Feed })
            {
                Assert.Equal("Makaleler", feed.Title.Text);
                Assert.Equal(new[] { "1", "2" }, feed.Items.Select(i => i.Id));
            }
            // The folder is removed only when every assert above has passed.
            Directory.Delete(klasor, true);
        }
    }
}
