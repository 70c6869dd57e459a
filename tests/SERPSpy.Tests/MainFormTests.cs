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

        private static string[] Listed(SERPSpyMainForm form)
        {
            return Ui.Get<ListBoxControl>(form, "lbProjects").Items.Cast<string>().ToArray();
        }

        [Fact]
        public void StartMakesDefaultProjectAndListsTheTrialsTwo()
        {
            using (SERPSpyMainForm form = new SERPSpyMainForm())
            {
                Assert.Equal(new[] { "Default" }, Listed(form));
                Assert.True(File.Exists(Path.Combine(ProjectDir, "Default.proj")));
            }
            new SERPSpyProject().WriteProject(Path.Combine(ProjectDir, "b.proj"));
            new SERPSpyProject().WriteProject(Path.Combine(ProjectDir, "c.proj"));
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
                using (ModalAnswerer answerer = new ModalAnswerer(dialog =>
                    {
                        if (dialog is NewProject || dialog is RenameDialog)
                        {
                            string typed = name;
                            name = name == "" ? "Second" : name;
                            return Ui.TypeAndAccept(dialog, typed) && typed != "";
                        }
                        dialog.DialogResult = dialog.Text == "Unsaved Changes" ? DialogResult.Cancel : DialogResult.Yes;
                        return true;
                    }))
                {
                    // An empty name is refused, then the second project is made; a third is not.
                    Ui.Click(form, "New Project");
                    Assert.Equal(new[] { "Default", "Second" }, Listed(form));
                    Ui.Click(form, "New Project");
                    Assert.Contains("No Name", answerer.Captions);
                    Assert.Contains("Rank Reporter Trial", answerer.Captions);
                    Assert.Equal(2, Listed(form).Length);

                    Ui.Get<TextBox>(form, "tbURL").Text = "http://www.alpha-shoes.example/";
                    Ui.Get<TextBox>(form, "tbKeywords").Text = "running shoes\r\nleather boots";
                    Ui.Click(form, "Save");
                    list.SelectedItem = "Default";
                    Assert.Equal("", Ui.Get<TextBox>(form, "tbKeywords").Text);
                    list.SelectedItem = "Second";
                    Assert.Equal(new[] { "running shoes", "leather boots" }, Ui.Get<TextBox>(form, "tbKeywords").Lines);

                    name = "Renamed";
                    Ui.Click(form, "Rename Current Project");
                    Assert.Equal(new[] { "Default", "Renamed" }, Listed(form));
                    Assert.True(File.Exists(Path.Combine(ProjectDir, "Renamed.proj")));

                    Ui.Click(form, "Delete Current Project");
                    Assert.Equal(new[] { "Default" }, Listed(form));
                    Ui.Click(form, "Delete Current Project");
                    Assert.Contains("Cannot Delete", answerer.Captions);

                    // Exit with unsaved changes asks first; Cancel keeps the window.
                    Ui.Get<TextBox>(form, "tbKeywords").Text = "changed";
                    Ui.Click(form, "Exit");
                    Assert.Contains("Unsaved Changes", answerer.Captions);
                    Assert.True(form.Visible);
                }
            }
        }

        [Fact]
        public void WindowSizeAndPlaceAreSavedOnCloseAndRestored()
        {
            using (SERPSpyMainForm form = new SERPSpyMainForm())
            using (ModalAnswerer answerer = ModalAnswerer.Always(DialogResult.No))
            {
                form.Show();
                form.Location = new Point(60, 40);
                form.Size = new Size(820, 680);
                Ui.Click(form, "Exit");
                Assert.False(form.Visible);
            }
            using (SERPSpyMainForm form = new SERPSpyMainForm())
            {
                form.Show();
                Assert.Equal(new Point(60, 40), form.Location);
                Assert.Equal(new Size(820, 680), form.Size);
            }
        }
    }
}
