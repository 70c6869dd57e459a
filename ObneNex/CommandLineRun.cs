using System;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.Mail;
using Quavitix.Lib;
using Quavitix.SERPSpy;
using Quavitix.SERPSpy.Lib;

namespace ObneNex
{
	/// <summary>
	/// The run without a window that a scheduled task starts: checks the ranks of the project
	/// named by -project=, saves them, writes the report when -filename= is given and emails the
	/// changes when -email= is given. Returns 0 or one of the Globals.E_* exit codes.
	/// </summary>
	public static class CommandLineRun
		{
		public static int Run(string[] args)
			{
			string projectName = null, email = null;
			bool changesOnly = false, zip = false, report = false;
			foreach (string arg in args)
				{
				string lower = arg.ToLower();
				if (lower.StartsWith(Globals.CL_PROJECT))
					projectName = arg.Substring(Globals.CL_PROJECT.Length);
				else if (lower.StartsWith(Globals.CL_EMAIL))
					email = arg.Substring(Globals.CL_EMAIL.Length);
				else if (lower == Globals.CL_CHECKCHANGES)
					changesOnly = true;
				else if (lower == Globals.CL_ZIP)
					zip = true;
				else if (lower.StartsWith(Globals.CL_OUTPUTFILE))
					report = true;
				}

			// The project folder and file name of the product form (SERPSpyMainForm.ProjectDir).
			string projectFile = Path.Combine(Globals.COMMON_APP_DIR, "Projects", projectName + ".proj");
			SERPSpyProject project = new SERPSpyProject();
			if (!project.ReadProject(projectFile))
				{
				Console.Error.WriteLine("Unable to read the project \"{0}\".", projectName);
				return Globals.E_BADPROJ;
				}
			// The trial lists only the folder's first projects (QuavitixMainForm.LoadProjects),
			// and runs no other.
			FileInfo[] listed = new DirectoryInfo(Path.GetDirectoryName(projectFile)).GetFiles();
			if (Array.FindIndex(listed, file => file.Name == Path.GetFileName(projectFile)) >= QuavitixMainForm.DEMO_PROJ_LIMIT)
				{
				Console.Error.WriteLine("This trial version runs only the first {0} projects.", QuavitixMainForm.DEMO_PROJ_LIMIT);
				return Globals.E_NOT_REGISTERED;
				}

			// The same check as the window's Go, and the results saved as its Save does.
			RankCheck rankCheck = new RankCheck(project, new RankCheck.StatusHandler(Console.WriteLine));
			try
				{
				project.Results = rankCheck.Run();
				project.ResultsChanged();
				project.WriteProject(projectFile);
				}
			catch (Exception ex)
				{
				Console.Error.WriteLine("The rank check failed: " + ex.Message);
				return Globals.E_CRAWLER;
				}

			QuavitixVersion version = new QuavitixVersion();
			string reportFile = null;
			if (report)
				{
				try
					{
					SERPSpyReportOptions options = SERPSpyReportOptions.FromCommandLineString(args, project.Keywords);
					if (!new ReportEngine(project, options, version).Run())
						throw new Exception("The report was not written.");
					reportFile = options.ExpandedOutputFilename;
					if (zip)
						{
						string zipFile = Path.ChangeExtension(reportFile, "zip");
						File.Delete(zipFile);
						using (ZipArchive archive = ZipFile.Open(zipFile, ZipArchiveMode.Create))
							archive.CreateEntryFromFile(reportFile, Path.GetFileName(reportFile));
						reportFile = zipFile;
						}
					}
				catch (Exception ex)
					{
					Console.Error.WriteLine("The report failed: " + ex.Message);
					return Globals.E_REPORTING;
					}
				}

			string[] changes = rankCheck.Changes;
			if (email != null && (!changesOnly || changes.Length > 0))
				{
				try
					{
					SERPSpyConfig config = new SERPSpyConfig();
					config.LoadSettings(Globals.CONFIG_FILENAME);
					SERPSpyCustomEmail customEmail = new SERPSpyCustomEmail(version);
					customEmail.Load();
					using (MailMessage message = new MailMessage(config.EmailSender, email))
						{
						message.Subject = Fill(customEmail.Subject, project, changes);
						message.Body = Fill(customEmail.Body, project, changes);
						if (reportFile != null)
							message.Attachments.Add(new Attachment(reportFile));
						// The server setting is "host" or "host:port"; port 25 when none is given.
						string[] server = config.EmailServer.Split(':');
						SmtpClient client = new SmtpClient(server[0], server.Length > 1 ? int.Parse(server[1]) : 25);
						client.EnableSsl = config.SecurityMode == CustomEmail.MailSecurityMode.SSL;
						if (config.EmailUsername != string.Empty)
							client.Credentials = new NetworkCredential(config.EmailUsername, config.EmailPassword);
						client.Send(message);
						}
					}
				catch (Exception ex)
					{
					Console.Error.WriteLine("The email failed: " + ex.Message);
					return Globals.E_EMAIL;
					}
				}
			return 0;
			}

		private static string Fill(string text, SERPSpyProject project, string[] changes)
			{
			text = CustomEmail.ReplaceCaseInsensitive(text, "#CHANGES#", string.Join(Environment.NewLine, changes));
			text = CustomEmail.ReplaceCaseInsensitive(text, "#Project#", project.Name);
			return CustomEmail.ReplaceCaseInsensitive(text, "#URL#", project.RootURL);
			}
		}
	}
