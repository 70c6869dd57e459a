/*
 * Drives CommandLineRun.Run with argument arrays, as a scheduled task would, and checks its exit
 * codes and what it leaves behind: the report file and its zip, the ranks saved back into the
 * project file, and the messages a loopback SMTP receiver collects. Each test first writes what
 * the run reads from the data folder, namely a project file under Projects and, for mail, the
 * settings file. It then starts the local search engine and mail receiver the run will talk to,
 * and only then calls Run.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using ObneNex;
using Quavitix.SERPSpy;
using Quavitix.SERPSpy.Lib;
using Xunit;

namespace SERPSpy.Tests
{
    /// <summary>
    /// The command-line run a scheduled task starts, against a search engine and a mail server
    /// that the test serves itself on 127.0.0.1.
    /// </summary>
    public class CommandLineTests : DataFolderTest
    {
        /// <summary>
        /// Message bodies the SMTP receiver has taken, in arrival order; every add is made under a
        /// lock on the list.
        /// </summary>
        private readonly List<string> messages = new List<string>();
        /// <summary>
        /// A fresh folder per test instance, so report files from different runs never meet; the
        /// report test deletes it when done.
        /// </summary>
        private readonly string reportDir = Path.Combine(Path.GetTempPath(), "cli-test-" + Guid.NewGuid().ToString("N"));

        /// <summary>
        /// Writes the project "Shop" (keyword "shoes", no delays) and the template "Local" of a
        /// search engine whose every page ranks the project's site first.
        /// </summary>
        private void WriteProjectAndEngine()
        {
            // Every query gets the same page, so the shop's site ranks first whatever keyword is
            // searched; the name matches the project's SearchEngines entry and the -searchengines
            // argument.
            LocalEngine.Start("Local", query => LocalEngine.Page("http://www.shop.example/"));

            SERPSpyProject project = new SERPSpyProject();
            project.RootURL = "http://www.shop.example/";
            project.Keywords = new[] { "shoes" };
            project.SearchEngines = new[] { "Local" };
            project.SearchLimit = 10;
            project.InterpageDelay = 0;
            project.CrawlerDelay = 0;
            Directory.CreateDirectory(Path.Combine(Globals.COMMON_APP_DIR, "Projects"));
            project.WriteProject(Path.Combine(Globals.COMMON_APP_DIR, "Projects", "Shop.proj"));
        }

        /// <summary>
        /// Sets the mail server to an SMTP receiver that keeps each message it gets in messages.
        /// </summary>
        private void StartMailServer()
        {
            // Port 0 lets the system pick a free port; the port actually taken is read back from
            // LocalEndpoint when the mail setting is written.
            TcpListener smtp = new TcpListener(IPAddress.Loopback, 0);
            smtp.Start();
            LocalEngine.Serve(delegate
            {
                using (TcpClient client = smtp.AcceptTcpClient())
                {
                    StreamReader reader = new StreamReader(client.GetStream());
                    StreamWriter writer = new StreamWriter(client.GetStream()) { NewLine = "\r\n", AutoFlush = true };
                    // The server speaks first in SMTP, so the greeting goes out before any command
                    // is read.
                    writer.WriteLine("220 test");
                    string line;
                    // Every command but DATA, and the end of each DATA body, gets 250; the loop
                    // ends on QUIT or when the client closes the stream.
                    while ((line = reader.ReadLine()) != null && !line.StartsWith("QUIT"))
                    {
                        if (line == "DATA")
                        {
                            writer.WriteLine("354 go on");
                            // Body lines are kept up to the lone dot that ends the message,
                            // without the dot itself.
                            StringBuilder message = new StringBuilder();
                            while ((line = reader.ReadLine()) != ".") message.AppendLine(line);
                            lock (messages) messages.Add(message.ToString());
                        }
                        writer.WriteLine("250 ok");
                    }
                    writer.WriteLine("221 bye");
                }
            });
            SERPSpyConfig config = new SERPSpyConfig();
            config.EmailServer = "127.0.0.1:" + ((IPEndPoint)smtp.LocalEndpoint).Port;
            config.EmailSender = "ranks@test.example";
            // The run reads the mail server from this file, so it must be saved before Run is
            // called.
            Assert.True(config.SaveSettings(Globals.CONFIG_FILENAME));
        }

        [Fact]
        public void MissingOrUnlistedProjectIsRefused()
        {
            // No Nowhere.proj exists, so the run stops with the bad-project code.
            Assert.Equal(Globals.E_BADPROJ, CommandLineRun.Run(new[] { "-project=Nowhere" }));

            // The trial window lists two projects; the run takes no third.
            string dir = Path.Combine(Globals.COMMON_APP_DIR, "Projects");
            Directory.CreateDirectory(dir);
            foreach (string name in new[] { "a", "b", "c" }) new SERPSpyProject().WriteProject(Path.Combine(dir, name + ".proj"));
            // The name of whichever file the directory listing returns third; that one is taken to
            // be outside the two the trial lists.
            string third = Path.GetFileNameWithoutExtension(new DirectoryInfo(dir).GetFiles()[2].Name);
            Assert.Equal(Globals.E_NOT_REGISTERED, CommandLineRun.Run(new[] { "-project=" + third }));
        }

        [Fact]
        public void RunWithFilenameWritesTheReportAndItsZip()
        {
            WriteProjectAndEngine();
            string report = Path.Combine(reportDir, "r.csv");
            Directory.CreateDirectory(reportDir);
            try
            {
                // -zip makes a zip next to the report with the report's base name, r.zip here; 0
                // is the success code.
                Assert.Equal(0, CommandLineRun.Run(new[] { "-project=Shop", "-searchengines=Local", "-format=CSV",
                    "-filename=" + report, "-zip" }));

                Assert.Contains("shoes", File.ReadAllText(report));
                Assert.True(File.Exists(Path.Combine(reportDir, "r.zip")));
                SERPSpyProject saved = new SERPSpyProject();
                saved.ReadProject(Path.Combine(Globals.COMMON_APP_DIR, "Projects", "Shop.proj"));
                // The run saves its result into the project file, so a fresh read shows the
                // position 1 the local engine gives.
                Assert.Equal(1, saved.Results[0].Position);
            }
            finally
            {
                Directory.Delete(reportDir, true);
            }
        }

        [Fact]
        public void ChangesOnlySendsNothingWhenNoRankMoved()
        {
            WriteProjectAndEngine();
            StartMailServer();
            string[] args = { "-project=Shop", "-email=me@test.example", "-changes" };

            Assert.Equal(0, CommandLineRun.Run(args));
            Assert.Single(messages);
            // The first run has no earlier rank, shown as -, so the move to 1 counts as a change
            // and one message is sent.
            Assert.Contains("shoes (Local): - -> 1", messages[0]);

            // The rank is 1 again, so with -changes nothing new arrives and the list still holds
            // one message.
            Assert.Equal(0, CommandLineRun.Run(args));
            Assert.Single(messages);
        }
    }
}
