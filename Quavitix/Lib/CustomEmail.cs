using System.IO;
using System.Text;

namespace Quavitix.Lib
{
    /// <summary>
    /// An email message the user can word: a subject line and a body, kept in a text file. A
    /// product sets the defaults and names the file.
    /// </summary>
    public abstract class CustomEmail
    {
        /// <summary>
        /// How the connection to the mail server is secured.
        /// </summary>
        public enum MailSecurityMode
        {
            None,
            SSL
        }

        #region Variables and Public Properties
        /// <summary>
        /// The subject and body used when no file has been saved.
        /// </summary>
        protected string DEFAULT_SUBJECT;
        protected string DEFAULT_BODY;

        private string subject;
        private string body;

        public string Subject
        {
            get { return subject; }
            set { subject = value; }
        }

        public string Body
        {
            get { return body; }
            set { body = value; }
        }
        #endregion

        #region Public Methods
        public abstract bool Load();

        public abstract bool Save();

        /// <summary>
        /// Reads the subject from the file's first line and the body from the rest. When the file
        /// can't be read, the defaults are used and false is returned.
        /// </summary>
        public bool Load(string filename)
        {
            subject = DEFAULT_SUBJECT;
            body = DEFAULT_BODY;
            try
            {
                using (StreamReader rd = new StreamReader(filename, Encoding.UTF8))
                {
                    subject = rd.ReadLine();
                    body = rd.ReadToEnd();
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Writes the subject on the first line and the body after it. Returns true on success.
        /// </summary>
        public bool Save(string filename)
        {
            try
            {
                using (StreamWriter wr = new StreamWriter(filename, false, Encoding.UTF8))
                {
                    wr.WriteLine(subject);
                    wr.Write(body);
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Replaces every occurrence of pattern in input, ignoring case; see Utilities.
        /// </summary>
        public static string ReplaceCaseInsensitive(string input, string pattern, string replacement)
        {
            return Utilities.ReplaceCaseInsensitive(input, pattern, replacement);
        }
        #endregion
    }
}
