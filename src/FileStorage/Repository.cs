using System;
using System.Collections.Specialized;
using System.Configuration;
using System.Globalization;
using Brimerel.MIP.Platform.Domain;

namespace Brimerel.MIP.Platform.FileStorage
{
    /// <summary>
    /// Gives the application version, family and settings from the local configuration.
    /// </summary>
    public class Repository
    {
        private static Lazy<Repository> _lazyInstance = new Lazy<Repository>(() => new Repository());

        /// <summary>
        /// Reads the "version" section once; a missing section leaves the version string and the type null.
        /// </summary>
        private Repository()
        {
            NameValueCollection versionInfo = ConfigurationManager.GetSection("version") as NameValueCollection;
            this.ApplicationVersion = new ApplicationVersion(versionInfo?["version"]);
            this.InstrumentFamilyType = versionInfo?["type"];
            this.UILanguage = CultureInfo.CurrentUICulture.Name;
            this.StoredApplicationSettings = new StoredApplicationSettings();
        }

        /// <summary>
        /// Gets the only instance.
        /// </summary>
        public static Repository Instance
        {
            get { return _lazyInstance.Value; }
        }

        /// <summary>
        /// Gets the application version.
        /// </summary>
        public ApplicationVersion ApplicationVersion { get; private set; }

        /// <summary>
        /// Gets the instrument family type.
        /// </summary>
        public string InstrumentFamilyType { get; private set; }

        /// <summary>
        /// Gets the language of the UI.
        /// </summary>
        public string UILanguage { get; private set; }

        /// <summary>
        /// Gets the stored application settings.
        /// </summary>
        public StoredApplicationSettings StoredApplicationSettings { get; private set; }
    }
}
