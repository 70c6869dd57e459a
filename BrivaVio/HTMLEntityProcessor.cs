using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;

namespace BrivaVio
{

	/// <summary>
	/// Quavitix's tool for converting character escapes into their
	/// Unicode equivilents.
	/// </summary>
	public class HTMLEntityProcessor
	{
		//we use a tiny bit of memory and save ourselves a lot of time by storing
		//the control map array.  Turns out that C# doesn't let us treat ints and chars
		//very interchangable.  Arg.
		private static int[] CtrlMap = {8364, 129, 8218, 402, 8222, 8230, 8224,
									 8225, 710, 8240, 352, 8249, 338, 141, 381, 143,	
									 144, 8216, 8217, 8220, 8221, 8226, 8211, 8212, 
									 732, 8482, 353, 8250, 339, 157, 382, 376};

		//String constants
		private const string SPACE = " ";
		private static string ESC_GROUP = "ESC";

		private char[] ESCAPE_FILE_DELIMITER = "=".ToCharArray();

		//a RegEx object that grabs the entire escape - we'll do RegEx
		//manipulation on the escape within the callback.
		private static Regex ESC_REGEX = new Regex("&(?<" + ESC_GROUP + ">[#A-Za-z0-9]*?);", RegexOptions.Compiled | RegexOptions.IgnoreCase);
		private SortedList escapeSequences;

		public HTMLEntityProcessor()
		{
			try
			{
				this.escapeSequences = LoadHtmlEscapeFile();
			}
			catch(Exception)
			{
				throw new Exception("Unable to load HTML escape sequence file.");
			}
		}

		/// <summary>
		/// Processes the HTML escapes - converting character escapes into their
		/// unicode representation (the framework converts unicode -> UTF-8, at
		/// least by default e.g.
		/// </summary>
		/// <param name="body"></param>
		/// <returns></returns>
		public string ProcessHTMLEscapes(string body, Encoding enc)
		{
			//Simplest way to handle this, given that we need some RegEx manipulation, and
			//unless the user specifies a non-default set of input/output encodings,
			//we'll assume HTML sequences for UTF-7 & 8 are compatible
			StringBuilder retVal = new StringBuilder(body.Length);

			int processUpTo = 0;
			Match outer = ESC_REGEX.Match(body);
			
			while( outer.Success )
			{
				//append the stuff up to the match to the return value
				retVal.Append( body.Substring(processUpTo, outer.Index - processUpTo) );

				//move processUpTo to the end of the Match
				processUpTo = outer.Index + outer.Length;

				//do the escape, via a function.  We've got the correct Match object in
				//Outer, so we don't need to worry about IndexOf nonsense.
				try
				{
					// Only a numeric reference is read as hex, so a name such as "exist" is looked
					// up below.
					if (outer.Groups[ESC_GROUP].Value[0] == '#' && (outer.Groups[ESC_GROUP].Value[1] == 'x' || outer.Groups[ESC_GROUP].Value[1] == 'X'))
					{
						// "#xHH" gives one byte, decoded with the caller's encoding; longer hex
						// forms are a code point, and above FFFF come out as a question mark.
						if (outer.Groups[ESC_GROUP].Value.Length == 4)
						{
							retVal.Append( enc.GetChars( 
								new byte[] { byte.Parse(outer.Groups[ESC_GROUP].Value.Substring(2,2), NumberStyles.HexNumber)}
								));
						}
						else
						{
							retVal.Append( System.Convert.ToChar( int.Parse(outer.Groups[ESC_GROUP].Value.Substring(2), NumberStyles.HexNumber) ) );
						}
					}
					else if (outer.Groups[ESC_GROUP].Value[0] == '#')
					{
						int ch = int.Parse( outer.Groups[ESC_GROUP].Value.Substring(1) );
						string chStr;
						// Numeric references 128 to 159 are mapped through CtrlMap instead of used
						// as control characters; for example 150 reads index 22, giving 8211.
						if (ch >= 128 && ch <= 159)
						{
							chStr = Convert.ToChar(CtrlMap[ch - 128]).ToString();
						}
						else
						{
							// Values above 65535 make Convert.ToChar throw, so they come out as a
							// question mark.
							chStr = System.Convert.ToChar( ch ).ToString();
						}
						retVal.Append( chStr );
					}
					else if ( escapeSequences.IndexOfKey( outer.Groups[ESC_GROUP].Value ) != -1 )
					{
						retVal.Append(escapeSequences[outer.Groups[ESC_GROUP].Value]);
					}
					else
					{
						// Unknown named escapes are copied through unchanged.
						retVal.Append( outer.Value );
					}
				}
				catch(Exception)
				{
					// Any escape that fails to parse becomes a single question mark.
					retVal.Append( '?' );
				}
				finally
				{
					// NextMatch runs in finally so that a failed escape never stops the loop.
					outer = outer.NextMatch();
				}
			}

			//add the remaining stuff
			retVal.Append( body.Substring(processUpTo) );
			return retVal.ToString();
		}

		private SortedList LoadHtmlEscapeFile()
		{
			SortedList retVal = new SortedList();
			
			//load the assembly and open a file
			Stream input = Assembly.GetExecutingAssembly().GetManifestResourceStream("BrivaVio.htmlescape.esc");
			StreamReader escapeFile = new StreamReader(input, System.Text.Encoding.UTF8);
			string line;
			// Each line holds a value, an equals sign, then a key, and lines with any other number
			// of parts are skipped.
			while( (line = escapeFile.ReadLine()) != null )
			{
				string[] lineParts = line.Split(ESCAPE_FILE_DELIMITER);
				if ( lineParts.Length == 2)
				{
					try
					{
						// Keys are escape names; only the first value for a repeated name is kept.
						retVal.Add(lineParts[1], lineParts[0]);
					}
					catch(ArgumentException)
					{ } //duplicate entry
				}
			}

			escapeFile.Close();
			return retVal;
		}
	}
}
