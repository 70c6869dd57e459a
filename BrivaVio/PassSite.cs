/*
 * Stores login credentials for a site together with how they are sent, HTTP or POST. It converts
 * to and from a '|'-separated string whose credentials part is encrypted.
 */
using System;


namespace BrivaVio {
	public class PassSite {

		const char SPLITTER = '|';
		public const char CREDENTIAL_SEPERATOR = ':';

		string credentials;
		PasswordMode mode;
		string url;

		public static char Seperator {
			get { return SPLITTER; }
		}

		public PassSite(string credentials, PasswordMode mode, string url) {
			this.url = url;
			this.mode = mode;
			this.credentials = credentials;
		}

		/// <summary>
		/// Expects url|mode|encrypted credentials. Mode text other than "HTTP" is read as POST, and
		/// fewer than three pieces throws IndexOutOfRangeException.
		/// </summary>
		public PassSite(string serialized) {
			string[] pieces = serialized.Split(new char[] { SPLITTER });
			this.url = pieces[0];
			if (pieces[1] == PasswordMode.HTTP.ToString())
				this.mode = PasswordMode.HTTP;
			else
				this.mode = PasswordMode.POST;

			credentials = Quavitix.Crypto.CipherUtil.DecryptString(pieces[2]);
		}


		public string Serialize() {
			return url + SPLITTER + mode.ToString() + SPLITTER + Quavitix.Crypto.CipherUtil.EncryptString(credentials);
		}

		public string Credentials {
			get { return credentials; }
		}


		public PasswordMode Mode {
			get { return mode; }
		}

		public string URL {
			get { return url; }
		}

		public override string ToString() {

			return url + SPLITTER + mode.ToString() + SPLITTER + credentials;
		}
	}
}
