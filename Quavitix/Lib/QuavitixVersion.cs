namespace Quavitix.Lib
{
    /// <summary>
    /// Names the product and its version for titles, messages and the update check.
    /// </summary>
    public class QuavitixVersion
    {
        /// <summary>
        /// The product's name, without the company name before it.
        /// </summary>
        public string ProductName()
        {
            return "Rank Reporter";
        }

        /// <summary>
        /// The version of the program's assembly, such as "1.0.0.0".
        /// </summary>
        public string Version
        {
            get { return typeof(QuavitixVersion).Assembly.GetName().Version.ToString(); }
        }
    }
}
