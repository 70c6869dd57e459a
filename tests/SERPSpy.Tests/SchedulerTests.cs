/*
 * Drives the Scheduled Tasks window. MakeTask opens it, presses New Task, lets the test fill in
 * the task dialog and presses OK. It then reads the tasks stored in Tasks.xml under
 * COMMON_APP_DIR. The tests check the saved task's name, repeat and program, and parse its
 * arguments back into report options. They also check that mail settings reach the configuration
 * file with the password not in plain text, and reach the custom email.
 */
using System;
using System.IO;
using System.Windows.Forms;
using ObneNex;
using Quavitix.Lib;
using Quavitix.SERPSpy.Lib;
using TaskScheduler;
using Xunit;

namespace SERPSpy.Tests
{
    /// <summary>
    /// The Scheduled Tasks window: a new task's arguments and the mail settings it saves.
    /// </summary>
    public class SchedulerTests : DataFolderTest
    {
        private static readonly string TasksFile = Path.Combine(Globals.COMMON_APP_DIR, "Tasks.xml");

        public SchedulerTests()
        {
            // Empty Local and Other templates exist so that report options can name them as
            // engines.
            File.WriteAllText(Path.Combine(Globals.USER_TEMPLATE_DIR, "Local.ist"), "");
            File.WriteAllText(Path.Combine(Globals.USER_TEMPLATE_DIR, "Other.ist"), "");
        }

        private static T Find<T>(Form form, string name) where T : Control
        {
            // Searches nested controls too and takes the first match. Indexing [0] throws if the
            // name is not found.
            return (T)form.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// Opens the window, presses New Task, lets fill change the dialog, presses OK and closes
        /// the window once it lists a task. Returns the stored tasks.
        /// </summary>
        private static ScheduledTask[] MakeTask(SERPSpyProject project, Action<Form> fill)
        {
            // The ScheduledTasks window is answered more than once. The first time presses New;
            // later answers close the window once a task is listed.
            bool pressedNew = false;
            using (new ModalAnswerer(form =>
            {
                if (form is ScheduledTasks)
                {
                    if (!pressedNew)
                    {
                        pressedNew = true;
                        // The click is queued with BeginInvoke and false is returned, so the
                        // window stays open and the New dialog opens from its own message loop.
                        form.BeginInvoke((MethodInvoker)delegate { Find<Button>(form, "bNew").PerformClick(); });
                        return false;
                    }
                    // Returning false while the list is empty keeps the window open until the new
                    // task appears.
                    if (Find<ListView>(form, "lvTasks").Items.Count == 0) return false;
                    form.DialogResult = DialogResult.Cancel;
                    return true;
                }
                // Any other form is taken as the task dialog. fill edits it, and OK is queued the
                // same way so the dialog closes itself.
                fill(form);
                form.BeginInvoke((MethodInvoker)delegate { Find<Button>(form, "bOK").PerformClick(); });
                return true;
            }))
            {
                new ScheduledTasks(project, new QuavitixVersion()).ShowDialog();
            }
            // A fresh TaskStore over the file shows what OK saved.
            return new TaskStore(TasksFile).GetTasks();
        }

        [Fact]
        public void NewTaskArgumentsReadBackToTheReportOptions()
        {
            SERPSpyProject project = new SERPSpyProject();
            project.Name = "My Site";
            project.Keywords = new[] { "red shoes", "blue", "green hats" };
            // #DATE# in the output path must come back unexpanded.
            string file = Path.Combine(Path.GetTempPath(), "sch report #DATE#.csv");
            project.ReportOptions = new SERPSpyReportOptions(file, new[] { "Local" },
                new[] { "red shoes", "green hats" }, 3, ReportInterval.Day, ReportFormat.CSV,
                ReportType.HistoryBySearchEngine, false);

            ScheduledTask[] tasks = MakeTask(project, form =>
            {
                Find<TextBox>(form, "tbEmail").Text = "me@example.com";
                Find<CheckBox>(form, "cbChanges").Checked = true;
            });

            Assert.Single(tasks);
            ScheduledTask task = tasks[0];
            // The task is expected to be named after the project, repeat daily, and run this
            // executable.
            Assert.Equal("Rank Reporter - My Site", task.Name);
            Assert.Equal(TaskRepeat.Daily, task.Repeat);
            Assert.Equal(Application.ExecutablePath, task.Program);
            // Arguments are split on spaces, with double quotes grouping text, so "-project=My
            // Site" stays a single argument.
            string[] args = Utilities.Split(task.Arguments, ' ', '"', true);
            Assert.Contains("-project=My Site", args);
            Assert.Contains("-email=me@example.com", args);
            Assert.Contains("-changes", args);
            // The same argument string parses into report options equal to the project's,
            // including the two-of-three keyword subset.
            SERPSpyReportOptions read = SERPSpyReportOptions.FromCommandLineString(task.Arguments, project.Keywords);
            Assert.Equal(file, read.OutputFilename);
            Assert.Equal(new[] { "Local" }, read.SearchEngines);
            Assert.Equal(new[] { "red shoes", "green hats" }, read.Keywords);
            Assert.Equal(3, read.ReportLength);
            Assert.Equal(ReportInterval.Day, read.Interval);
            Assert.Equal(ReportFormat.CSV, read.Format);
            Assert.Equal(ReportType.HistoryBySearchEngine, read.ReportType);
            Assert.False(read.IncludeGraphs);
        }

        [Fact]
        public void MailSettingsSurviveReloadWithoutPlainPassword()
        {
            SERPSpyProject project = new SERPSpyProject();
            project.Name = "Site";
            project.Keywords = new[] { "a" };
            // A new project already has ReportOptions, so its engines can be set directly.
            project.ReportOptions.SearchEngines = new[] { "Other" };

            ScheduledTask[] tasks = MakeTask(project, form =>
            {
                // The server value carries a port after the colon.
                Find<TextBox>(form, "tbServer").Text = "127.0.0.1:2525";
                Find<TextBox>(form, "tbSender").Text = "ranks@example.com";
                Find<TextBox>(form, "tbUsername").Text = "mailer";
                Find<TextBox>(form, "tbPassword").Text = "s3cret-Pass";
                Find<CheckBox>(form, "cbSSL").Checked = true;
                Find<TextBox>(form, "tbSubject").Text = "Ranks of #Project#";
                Find<TextBox>(form, "tbBody").Text = "Changes:\r\n#CHANGES#";
            });

            Assert.Single(tasks);
            // With no recipient entered, no -email argument is written.
            Assert.DoesNotContain("-email=", tasks[0].Arguments);
            SERPSpyConfig config = new SERPSpyConfig();
            Assert.True(config.LoadSettings(Globals.CONFIG_FILENAME));
            Assert.Equal("127.0.0.1:2525", config.EmailServer);
            Assert.Equal("ranks@example.com", config.EmailSender);
            Assert.Equal("mailer", config.EmailUsername);
            Assert.Equal("s3cret-Pass", config.EmailPassword);
            Assert.Equal(CustomEmail.MailSecurityMode.SSL, config.SecurityMode);
            // The password is recovered by LoadSettings yet absent as plain text from the file.
            Assert.DoesNotContain("s3cret-Pass", File.ReadAllText(Globals.CONFIG_FILENAME));
            SERPSpyCustomEmail email = new SERPSpyCustomEmail(new QuavitixVersion());
            Assert.True(email.Load());
            Assert.Equal("Ranks of #Project#", email.Subject);
            Assert.Equal("Changes:\r\n#CHANGES#", email.Body);
        }
    }
}
