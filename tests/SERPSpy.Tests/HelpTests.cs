/*
 * Checks the Help menu's version comparison and the update check, which reads the latest version
 * from an address in the settings, pointed here at a temporary file.
 */
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using ObneNex;
using Quavitix.Lib;
using Xunit;

namespace SERPSpy.Tests
{
    /// <summary>
    /// The Help menu's update check.
    /// </summary>
    public class HelpTests
    {
        [Theory]
        [InlineData("1.2", "1.1.9.9", true)]
        [InlineData("1.0", "1.0.0.0", false)]
        [InlineData("0.9.5", "1.0.0.0", false)]
        public void IsNewerComparesVersionsNumerically(string latest, string current, bool newer)
        {
            Assert.Equal(newer, About.IsNewer(latest, current));
        }

        [Fact]
        public void CheckForUpdatesSaysNewerUpToDateOrUnreachable()
        {
            string file = Path.GetTempFileName();
            string saved = ObneNex.Properties.Settings.Default.UpdateURL;
            List<string> said = new List<string>();
            QuavitixVersion version = new QuavitixVersion();
            try
            {
                ObneNex.Properties.Settings.Default["UpdateURL"] = new System.Uri(file).AbsoluteUri;
                // Every message box is recorded and closed with OK.
                using (new ModalAnswerer(box => { said.Add(Ui.MessageText(box)); box.DialogResult = DialogResult.OK; return true; }))
                {
                    File.WriteAllText(file, "99.0\n");
                    About.CheckForUpdates(version);
                    File.WriteAllText(file, version.Version);
                    About.CheckForUpdates(version);
                    About.CheckForUpdates(version, true);
                    File.Delete(file);
                    About.CheckForUpdates(version);
                    About.CheckForUpdates(version, true);
                }
            }
            finally
            {
                ObneNex.Properties.Settings.Default["UpdateURL"] = saved;
                File.Delete(file);
            }
            // Three boxes come from five checks: without true only a newer version is reported,
            // while with true the up-to-date and unreachable results are shown as well.
            Assert.Equal(3, said.Count);
            Assert.Contains("A newer version", said[0]);
            Assert.Contains("is up to date", said[1]);
            Assert.Contains("Unable to check for updates", said[2]);
        }
    }
}
