/*
 * Opens the Advanced Project Settings dialog through the main form's own click handlers and fills
 * its controls from a ModalAnswerer. The tests then check what reaches the current project, its
 * saved file, the master project file and new projects made from it. TestForm subclasses the main
 * form to reach its protected handlers and current project. FillAndOK only touches the Advanced
 * dialog and cancels any other window that opens.
 */
using System;
using System.IO;
using System.Windows.Forms;
using ObneNex;
using Quavitix.SERPSpy.Lib;
using Xunit;

namespace SERPSpy.Tests
{
    /// <summary>
    /// Advanced Project Settings and Default Project Settings, through the product form's
    /// handlers and the dialog's own controls.
    /// </summary>
    public class ProjectSettingsTests : DataFolderTest
    {
        /// <summary>
        /// The product form with its protected handlers opened up.
        /// </summary>
        private sealed class TestForm : SERPSpyMainForm
        {
            /// <summary>
            /// The form's current project, cast to SERPSpyProject to reach its settings.
            /// </summary>
            public SERPSpyProject Current { get { return (SERPSpyProject)currentProject; } }
            public void Advanced() { bAdvancedProjectSettings_Click(this, null); }
            public void EditMaster() { bEditMasterProject_Click(this, null); }
            public SERPSpyProject NewProject() { return (SERPSpyProject)GetNewProject(); }
            public void Save() { Save_Click(this, null); }
        }

        private static T Find<T>(Form form, string name) where T : Control
        {
            // Searches all nested controls and takes the first match; a missing name throws
            // because the array is empty.
            return (T)form.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// Fills the Advanced dialog and presses OK; other windows are closed with Cancel.
        /// </summary>
        private static ModalAnswerer FillAndOK(Action<Form> fill)
        {
            return new ModalAnswerer(form =>
            {
                if (form is AdvancedProjectSettings)
                {
                    fill(form);
                    // OK is pressed through the button itself, so the dialog's own OK handling
                    // runs.
                    Find<Button>(form, "bOK").PerformClick();
                }
                else
                {
                    // Any other window is closed with Cancel so the run isn't held up.
                    form.DialogResult = DialogResult.Cancel;
                }
                return true;
            });
        }

        private static string ProjectFile(string name)
        {
            return Path.Combine(Globals.COMMON_APP_DIR, "Projects", name + ".proj");
        }

        [Fact]
        public void DialogValuesReachTheSavedProjectFile()
        {
            using (TestForm form = new TestForm())
            {
                using (FillAndOK(dlg =>
                {
                    Find<NumericUpDown>(dlg, "nudSearchLimit").Value = 30;
                    Find<NumericUpDown>(dlg, "nudInterpageDelay").Value = 2;
                    Find<NumericUpDown>(dlg, "nudCrawlerDelay").Value = 1.5m;
                    // As typed: one key stroke into the box's own text box (Mono missed these).
                    foreach (Control edit in Find<NumericUpDown>(dlg, "nudCrawlerTimeout").Controls)
                        if (edit is TextBox) edit.Text = "9";
                    Find<TextBox>(dlg, "tbUserAgent").Text = "TestAgent/1.0";
                    // The blank line between the two addresses is dropped when saved.
                    Find<TextBox>(dlg, "tbAlternateURLs").Text = "http://www.example.org/\r\n\r\nhttp://shop.example.org/";
                    // Leading and trailing blank lines are dropped as well.
                    Find<TextBox>(dlg, "tbDomainAliases").Text = "\r\nexample.net\r\n";
                }))
                {
                    form.Advanced();
                }
                // OK with changed values marks the project modified; Save then writes it to
                // Default.proj, the project the form starts on.
                Assert.True(form.Current.Modified);
                form.Save();
            }

            SERPSpyProject saved = new SERPSpyProject();
            Assert.True(saved.ReadProject(ProjectFile("Default")));
            Assert.Equal(30, saved.SearchLimit);
            Assert.Equal(2, saved.InterpageDelay);
            Assert.Equal(1.5m, saved.CrawlerDelay);
            Assert.Equal(9, saved.CrawlerTimeout);
            Assert.Equal("TestAgent/1.0", saved.UserAgent);
            Assert.Equal(new[] { "http://www.example.org/", "http://shop.example.org/" }, saved.AdditionalRootURLs);
            Assert.Equal(new[] { "example.net" }, saved.DomainAliases);
        }

        [Fact]
        public void OKWithoutChangesAndCancelLeaveTheProject()
        {
            using (TestForm form = new TestForm())
            {
                using (FillAndOK(dlg => { }))
                {
                    form.Advanced();
                }
                // OK with nothing changed leaves the project unmodified.
                Assert.False(form.Current.Modified);

                using (new ModalAnswerer(dlg =>
                {
                    Find<NumericUpDown>(dlg, "nudSearchLimit").Value = 10;
                    Find<TextBox>(dlg, "tbDomainAliases").Text = "example.net";
                    Find<Button>(dlg, "bCancel").PerformClick();
                    return true;
                }))
                {
                    form.Advanced();
                }
                // Cancel discards the edits: the search limit stays at its default of 100 and no
                // alias is added.
                Assert.False(form.Current.Modified);
                Assert.Equal(100, form.Current.SearchLimit);
                Assert.Empty(form.Current.DomainAliases);
            }
        }

        [Fact]
        public void NewProjectTakesTheMastersValues()
        {
            using (TestForm form = new TestForm())
            {
                using (FillAndOK(dlg =>
                {
                    Find<NumericUpDown>(dlg, "nudSearchLimit").Value = 50;
                    Find<TextBox>(dlg, "tbUserAgent").Text = "MasterAgent/2.0";
                    Find<TextBox>(dlg, "tbDomainAliases").Text = "example.com";
                }))
                {
                    form.EditMaster();
                }
                // Editing the master writes the master project file into the data folder.
                Assert.True(File.Exists(Path.Combine(Globals.COMMON_APP_DIR, Globals.MASTER_PROJ)));

                // A new project starts from the master's saved values.
                SERPSpyProject project = form.NewProject();
                Assert.Equal(50, project.SearchLimit);
                Assert.Equal("MasterAgent/2.0", project.UserAgent);
                Assert.Equal(new[] { "example.com" }, project.DomainAliases);

                string shownAgent = null;
                using (new ModalAnswerer(dlg =>
                {
                    shownAgent = Find<TextBox>(dlg, "tbUserAgent").Text;
                    dlg.DialogResult = DialogResult.Cancel;
                    return true;
                }))
                {
                    // The dialog opened on that project shows the master's user agent, so it reads
                    // its fields from the project it is given.
                    new AdvancedProjectSettings(project).ShowDialog();
                }
                Assert.Equal("MasterAgent/2.0", shownAgent);
            }
        }
    }
}
