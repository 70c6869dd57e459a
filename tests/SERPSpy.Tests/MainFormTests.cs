/*
 * Drives the main window through its named controls, menu captions and modal dialogs, with
 * ModalAnswerer answering each dialog the window opens and recording its caption for later
 * asserts. The tests check the project list against the files in the Projects folder, and the
 * trial's two-project limit. They also cover switching, renaming, deleting and saving projects,
 * and the unsaved-changes prompt on Exit and on close. Finally they check that the window's place
 * and size survive a restart once the settings are reloaded.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ObneNex;
using Quavitix.SERPSpy.Lib;
using Xunit;

namespace SERPSpy.Tests
{
    /// <summary>
    /// The product window's project jobs, through its own menus and dialogs.
    /// </summary>
    public class MainFormTests : DataFolderTest
    {
        private static string ProjectDir
        {
            get { return Path.Combine(Globals.COMMON_APP_DIR, "Projects"); }
        }

        /// <summary>
        /// The names the project list box shows, in its order.
        /// </summary>
        private static string[] Listed(SERPSpyMainForm form)
        {
            return Ui.Get<ListBoxControl>(form, "lbProjects").Items.Cast<string>().ToArray();
        }

        [Fact]
        public void StartMakesDefaultProjectAndListsTheTrialsTwo()
        {
            // With no project files yet, opening the window makes Default and writes its file.
            using (SERPSpyMainForm form = new SERPSpyMainForm())
            {
                Assert.Equal(new[] { "Default" }, Listed(form));
                Assert.True(File.Exists(Path.Combine(ProjectDir, "Default.proj")));
            }
            new SERPSpyProject().WriteProject(Path.Combine(ProjectDir, "b.proj"));
            new SERPSpyProject().WriteProject(Path.Combine(ProjectDir, "c.proj"));
            // Three files now exist, but only two are listed.
            using (SERPSpyMainForm form = new SERPSpyMainForm())
            {
                Assert.Equal(2, Listed(form).Length);
            }
        }

        [Fact]
        public void NewSaveSwitchRenameDeleteAndExitPrompt()
        {
            using (SERPSpyMainForm form = new SERPSpyMainForm())
            {
                form.Show();
                ListBoxControl list = Ui.Get<ListBoxControl>(form, "lbProjects");
                string name = "";
                // Name dialogs get the value of name at the time they open. The first gets the
                // empty name, after which name becomes Second for every later one until the test
                // changes it. The answer counts as accepted only when a non-empty name was typed.
                using (ModalAnswerer answerer = new ModalAnswerer(dialog =>
                    {
                        if (dialog is NewProject || dialog is RenameDialog)
                        {
                            string typed = name;
                            name = name == "" ? "Second" : name;
                            return Ui.TypeAndAccept(dialog, typed) && typed != "";
                        }
                        // Every other dialog is answered Yes, except the unsaved-changes prompt,
                        // which is cancelled.
                        dialog.DialogResult = dialog.Text == "Unsaved Changes" ? DialogResult.Cancel : DialogResult.Yes;
                        return true;
                    }))
                {
                    TextBox url = Ui.Get<TextBox>(form, "tbURL");
                    TextBox keywords = Ui.Get<TextBox>(form, "tbKeywords");
                    url.Text = "http://www.alpha-shoes.example/";
                    keywords.Text = "running shoes\r\nleather boots";
                    // Saving Default here means the later New Project finds nothing unsaved to ask
                    // about.
                    Ui.Click(form, "Save");

                    // An empty name is refused, then the second project is made blank, written and
                    // selected with no question; a third is not made.
                    Ui.Click(form, "New Project");
                    Assert.Equal(new[] { "Default", "Second" }, Listed(form));
                    Assert.Equal("Second", list.SelectedItem);
                    Assert.Equal("", url.Text + keywords.Text);
                    SERPSpyProject second = new SERPSpyProject();
                    Assert.True(second.ReadProject(Path.Combine(ProjectDir, "Second.proj")));
                    Assert.Equal("", second.RootURL + string.Join("", second.Keywords));
                    Assert.DoesNotContain("Unsaved Changes", answerer.Captions);
                    Ui.Click(form, "New Project");
                    Assert.Contains("No Name", answerer.Captions);
                    Assert.Contains("Rank Reporter Trial", answerer.Captions);
                    Assert.Equal(2, Listed(form).Length);

                    list.SelectedItem = "Default";
                    // Switching the selection loads that project's keywords, one line per keyword.
                    Assert.Equal(new[] { "running shoes", "leather boots" }, keywords.Lines);
                    list.SelectedItem = "Second";
                    Assert.Equal("", keywords.Text);

                    name = "Renamed";
                    // Rename acts on the selected project, Second, and renames its file.
                    Ui.Click(form, "Rename Current Project");
                    Assert.Equal(new[] { "Default", "Renamed" }, Listed(form));
                    Assert.True(File.Exists(Path.Combine(ProjectDir, "Renamed.proj")));

                    Ui.Click(form, "Delete Current Project");
                    Assert.Equal(new[] { "Default" }, Listed(form));
                    // Only Default is left, and the last project can't be deleted.
                    Ui.Click(form, "Delete Current Project");
                    Assert.Contains("Cannot Delete", answerer.Captions);

                    // Save As writes the keywords on screen under the new name.
                    name = "Shoes Copy";
                    keywords.Text = "sandals";
                    Ui.Click(form, "Save Project As...");
                    Assert.Equal("Shoes Copy", list.SelectedItem);
                    Assert.True(second.ReadProject(Path.Combine(ProjectDir, "Shoes Copy.proj")));
                    Assert.Equal(new[] { "sandals" }, second.Keywords);

                    // Exit with unsaved changes asks first; Cancel keeps the window.
                    keywords.Text = "changed";
                    Ui.Click(form, "Exit");
                    Assert.Contains("Unsaved Changes", answerer.Captions);
                    Assert.True(form.Visible);
                }
            }
        }

        [Fact]
        public void WindowSizeAndPlaceAreSavedOnExitOrCloseAndRestored()
        {
            string updateAddress = ObneNex.Properties.Settings.Default.UpdateURL;
            // Every dialog, including any unsaved-changes prompt, is answered No.
            using (SERPSpyMainForm form = new SERPSpyMainForm())
            using (ModalAnswerer answerer = ModalAnswerer.Always(DialogResult.No))
            {
                form.Show();
                form.Location = new Point(60, 40);
                form.Size = new Size(820, 680);
                Ui.Click(form, "Exit");
                Assert.False(form.Visible);
            }
            // Each next start reads what the last one saved.
            ObneNex.Properties.Settings.Default.Reload();
            using (SERPSpyMainForm form = new SERPSpyMainForm())
            using (ModalAnswerer answerer = ModalAnswerer.Always(DialogResult.No))
            {
                form.Show();
                Assert.Equal(new Point(60, 40), form.Location);
                Assert.Equal(new Size(820, 680), form.Size);
                // The title bar's close button, with unsaved changes not saved.
                form.Location = new Point(90, 70);
                Ui.Get<TextBox>(form, "tbKeywords").Text = "changed";
                // Closing with unsaved keywords asks first; No closes without saving, and the new
                // place is still saved.
                form.Close();
                Assert.Contains("Unsaved Changes", answerer.Captions);
                Assert.False(form.Visible);
            }
            // Reload reads the settings back from storage, so the next window sees only what was
            // saved, not values still held in memory.
            ObneNex.Properties.Settings.Default.Reload();
            using (SERPSpyMainForm form = new SERPSpyMainForm())
            {
                form.Show();
                Assert.Equal(new Point(90, 70), form.Location);
            }
            // The update check's address is not saved over with the window's place.
            Assert.Equal(updateAddress, ObneNex.Properties.Settings.Default.UpdateURL);
        }
    }
}
