namespace Brimerel.MIP.Platform.Domain
{
    /// <summary>
    /// The version of the application.
    /// </summary>
    public class ApplicationVersion
    {
        private string _version;

        /// <summary>
        /// Initializes a new instance of the <see cref="ApplicationVersion"/> class.
        /// </summary>
        /// <param name="version">The version string.</param>
        public ApplicationVersion(string version)
        {
            _version = version;
        }

        /// <summary>
        /// Gets the version string.
        /// </summary>
        /// <returns>The version string.</returns>
        public override string ToString()
        {
            return _version;
        }
    }
}
