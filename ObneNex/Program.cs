using System;
using System.Windows.Forms;

namespace ObneNex
{
	static class Program
		{
		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static int Main(string[] args)
			{
			if (args.Length > 0)
				return CommandLineRun.Run(args);
			Application.EnableVisualStyles();
			Application.Run(new SERPSpyMainForm());
			return 0;
			}
		}
	}
