using System;
using System.ComponentModel;
using System.Diagnostics;

namespace ObneNex
{
	/// <summary>
	/// Opens a web address in the default browser.
	/// </summary>
	public class URLStarter
		{
		/// <summary>
		/// Throws when nothing can open the address. Mono on Linux does not pass an address on to
		/// the desktop's opener, so xdg-open is then started directly; it tells of a missing
		/// browser only by its exit code. An opener still running after three seconds is taken to
		/// be the browser.
		/// </summary>
		public static void RunURL(string url)
			{
			try
				{
				Process.Start(url);
				}
			catch (Win32Exception)
				{
				Process opener = Process.Start("xdg-open", "\"" + url + "\"");
				if (opener.WaitForExit(3000) && opener.ExitCode != 0)
					{
					throw new Win32Exception(opener.ExitCode, "Unable to start the default browser.");
					}
				}
			}
		}
	}
