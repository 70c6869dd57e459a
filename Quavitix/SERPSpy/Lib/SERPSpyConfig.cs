using System;
using System.Text;
using System.IO;
using Quavitix.Lib;

namespace Quavitix.SERPSpy.Lib
{
    /// <summary>
    /// A class for storing SERPSpy configuration...
    /// </summary>
    public class SERPSpyConfig
    {
        /// <summary>
        /// Default Constructor
        /// </summary>
        public SERPSpyConfig()
        {
            // Defaults are set first, so any setting absent from a loaded file keeps its default
            // value.
            LoadDefaults();
        }

        #region Variables and public properties
        #region Variable declarations
        private string emailSender;
        private string emailServer;
        private string emailPassword;
        private string emailUsername;
        private CustomEmail.MailSecurityMode emailSecurity;
        private bool checkforupdates;
        #endregion
        
        #region Variables for the files
        private String UPDATES_AUTOCHECK = "checkforupdates=";
        private const String EM_SERVER = "em_server=";
        private const String EM_SENDER = "em_sender=";
        private const String EM_USERNAME = "em_username=";
        private const String EM_PASSWORD = "em_password=";
        private const String EM_SSL = "em_ssl=";
        private const String EM_SECURITY = "em_security=";
        #endregion
        #endregion
        #region Public Methods
        /// <summary>
        /// Loads the configuration from a file.
        /// </summary>
        public bool LoadSettings(string filename)
        {
            StreamReader rd = null;
            try
            {
                rd = File.OpenText(filename);
                string fileLine;

                // read the file in, line by line to find the
                // stuff we want
                while ((fileLine = rd.ReadLine()) != null)
                {
                    // The keys are lower-case, so comparing against the lowered line makes the key
                    // match ignore case, while the value keeps its original case.
                    if (fileLine.ToLower().StartsWith(EM_SERVER))
                        this.emailServer = fileLine.Substring(EM_SERVER.Length);
                    else if (fileLine.ToLower().StartsWith(EM_SENDER))
                        this.emailSender = fileLine.Substring(EM_SENDER.Length);
                    else if (fileLine.ToLower().StartsWith(EM_USERNAME))
                        this.emailUsername = fileLine.Substring(EM_USERNAME.Length);
                    else if (fileLine.ToLower().StartsWith(EM_PASSWORD))
                        this.emailPassword = Quavitix.Crypto.CipherUtil.DecryptString(fileLine.Substring(EM_PASSWORD.Length));
                    else if (fileLine.ToLower().StartsWith(EM_SSL.ToLower()))
                        if (bool.Parse(fileLine.Substring(EM_SSL.Length)))
                            this.emailSecurity = CustomEmail.MailSecurityMode.SSL;
                        else this.emailSecurity = CustomEmail.MailSecurityMode.None;
                    else if (fileLine.ToLower().StartsWith(EM_SECURITY.ToLower()))
                        this.emailSecurity = (CustomEmail.MailSecurityMode)Enum.Parse(typeof(CustomEmail.MailSecurityMode), fileLine.Substring(EM_SECURITY.Length));
                    else if (fileLine.ToLower().StartsWith(UPDATES_AUTOCHECK))
                        this.checkforupdates = bool.Parse(fileLine.Substring(UPDATES_AUTOCHECK.Length));
                }
                rd.Close();
                return true;
            }
            catch
            {
                // A missing file or a bad value returns false. Fields read before the failure keep
                // their new values.
                return false;
            }
            finally
            {
                if (rd != null)
                    rd.Close();
            }
        }
        /// <summary>
        /// Saves the configuration to a file.
        /// </summary>
        public bool SaveSettings(string filename)
        {
            // Open a stream writer and save everything...
            StreamWriter wr;
            try
            {
                wr = new StreamWriter(filename, false, System.Text.Encoding.UTF8);
                wr.WriteLine(EM_SENDER + this.emailSender);
                wr.WriteLine(EM_SERVER + this.emailServer);
                wr.WriteLine(EM_USERNAME + this.emailUsername);
                wr.WriteLine(EM_PASSWORD + Quavitix.Crypto.CipherUtil.EncryptString(this.emailPassword));
                // Only em_security is written, so a saved file never contains em_ssl.
                wr.WriteLine(EM_SECURITY + this.emailSecurity.ToString());
                wr.WriteLine(UPDATES_AUTOCHECK + this.checkforupdates);
                wr.Close();
                return true;
            }
            catch
            {
                return false;
            }
        }
        #endregion

        /// <summary>
        /// Gets or sets the email server.
        /// </summary>
        /// The email server.
        public string EmailServer
        {
            get { return emailServer; }
            set { emailServer = value; }
        }
        /// <summary>
        /// Gets or sets the email sender.
        /// </summary>
        /// The email sender.
        public string EmailSender
        {
            get { return emailSender; }
            set { emailSender = value; }
        }
        /// <summary>
        /// Gets or sets the username.
        /// </summary>
        /// The email username
        public string EmailUsername
        {
            get { return emailUsername; }
            set { emailUsername = value; }
        }
        /// <summary>
        /// Gets or sets the email password.
        /// </summary>
        /// The email password.
        public string EmailPassword
        {
            get { return emailPassword; }
            set { emailPassword = value; }
        }
        /// <summary>
        /// Gets or sets whether the program will check for updates
        /// automatically.
        /// </summary>
        public bool CheckForUpdates
        {
            get { return checkforupdates; }
            set { checkforupdates = value; }
        }
        
        /// <summary>
        /// Gets or sets the email SSL setting.
        /// </summary>
        /// The SSL setting we should use.
        public CustomEmail.MailSecurityMode SecurityMode
        {
            get { return emailSecurity; }
            set { emailSecurity = value; }
        }
        /// <summary>
        /// Loads the defaults.
        /// </summary>
        public void LoadDefaults()
        {
            emailSender = String.Empty;
            emailServer = String.Empty;
            emailUsername = String.Empty;
            emailPassword=String.Empty;
            checkforupdates=true;
            emailSecurity = CustomEmail.MailSecurityMode.None;
        }
    }
}
