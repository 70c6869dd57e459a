/*
 * Clicks through the report wizard on a visible form, then runs ReportProgress on the options the
 * wizard stored in the project. RecordedProject stores ranks under two engines, so a report
 * limited to one engine shows that engine's rows and none of the other's. ModalAnswerer answers
 * the dialogs that open during a test, and each test reads the captions it saw.
 */
using System;
using System.IO;
using System.Windows.Forms;
using ObneNex;
using Quavitix.Lib;
using Quavitix.SERPSpy.Lib;
using SERPSpyControls;
using Xunit;

namespace SERPSpy.Tests
{
    /// <summary>
    /// The Generate Report path as the product form's bExport_Click joins it: the wizard's pages,
    /// then ReportProgress running ReportEngine on the stored options.
    /// </summary>
    public class ReportWizardTests : DataFolderTest
    {
        private static SERPSpyProject RecordedProject(params string[] engines)
        {
            // Empty template files named Alpha and Beta go in the user template folder before the
            // project uses those engine names.
            foreach (string name in new[] { "Alpha", "Beta" })
                File.WriteAllText(Path.Combine(Globals.USER_TEMPLATE_DIR, name + ".ist"), string.Empty);
            SERPSpyProject project = new SERPSpyProject();
            project.Name = "Wizard";
            project.Keywords = new[] { "red shoes", "blue hats" };
            project.SearchEngines = engines;
            KeywordDatabase database = new KeywordDatabase(project);
            // Alpha gets both keywords, while Beta only gets red shoes.
            database.AddEntry(new KeywordDatabaseEntry("red shoes", DateTime.Now, 3, "Alpha"));
            database.AddEntry(new KeywordDatabaseEntry("blue hats", DateTime.Now, 7, "Alpha"));
            database.AddEntry(new KeywordDatabaseEntry("red shoes", DateTime.Now, 5, "Beta"));
            return project;
        }

        /// <summary>
        /// Buttons are looked up by name among the form's direct controls only.
        /// </summary>
        private static void Click(Form wizard, string button)
        {
            ((Button)wizard.Controls[button]).PerformClick();
        }

        [Fact]
        public void FinishStoresTheChoicesAndTheReportHoldsTheRanks()
        {
            SERPSpyProject project = RecordedProject("Alpha");
            string output = Path.Combine(Path.GetTempPath(), "wizard-report.csv");
            File.Delete(output);

            ReportWizard wizard = new ReportWizard(project);
            wizard.Show();
            // Two Next clicks move past the engine and keyword pages to the format control, where
            // the format and output path are set.
            Click(wizard, "bNext");
            Click(wizard, "bNext");
            ReportCtlFormat format = (ReportCtlFormat)wizard.Controls["ctlFormat"];
            format.ReportFormat = ReportFormat.CSV;
            format.OutputFilename = output;
            Click(wizard, "bFinish");
            Assert.Equal(DialogResult.OK, wizard.DialogResult);
            wizard.Close();

            Assert.Equal(new[] { "Alpha" }, project.ReportOptions.SearchEngines);
            // Both keywords stay selected and are stored in sorted order.
            Assert.Equal(new[] { "blue hats", "red shoes" }, project.ReportOptions.Keywords);
            Assert.Equal(ReportFormat.CSV, project.ReportOptions.Format);
            Assert.Equal(output, project.ReportOptions.OutputFilename);

            // ReportProgress itself is left running. Any other dialog, such as the finish message,
            // is closed with OK.
            using (ModalAnswerer answerer = new ModalAnswerer(form =>
            {
                if (form is ReportProgress) return false;
                form.DialogResult = DialogResult.OK;
                return true;
            }))
            {
                new ReportProgress(project, new QuavitixVersion()).ShowDialog();
                Assert.Contains("Report Finished", answerer.Captions);
            }
            string report = File.ReadAllText(output);
            Assert.Contains("Alpha,red shoes,3", report);
            Assert.Contains("Alpha,blue hats,7", report);
            // Beta has a stored rank but does not appear, because only Alpha was chosen.
            Assert.DoesNotContain("Beta", report);
        }

        [Fact]
        public void NextIsRefusedWithNoEngineTicked()
        {
            // A project with no engines leaves none ticked on the first page.
            ReportWizard wizard = new ReportWizard(RecordedProject());
            wizard.Show();
            using (ModalAnswerer answerer = ModalAnswerer.Always(DialogResult.OK))
            {
                Click(wizard, "bNext");
                Assert.Contains("No Search Engines Selected", answerer.Captions);
            }
            // The refused Next leaves the wizard on the engine page.
            Assert.True(wizard.Controls["ctlSearchEngines"].Visible);
            Assert.False(wizard.Controls["ctlKeywords"].Visible);
            wizard.Close();
        }
    }
}
