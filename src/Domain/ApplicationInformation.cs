using System.Collections.Generic;

namespace Brimerel.MIP.Platform.Domain
{
    /// <summary>
    /// What every container knows of the application.
    /// </summary>
    public class ApplicationInformation
    {
        /// <summary>
        /// Gets or sets the application version.
        /// </summary>
        public ApplicationVersion ApplicationVersion { get; set; }

        /// <summary>
        /// Gets or sets the file versions of the product families.
        /// </summary>
        public Dictionary<string, string> VersionInfos { get; set; }

        /// <summary>
        /// Gets or sets the instrument family type.
        /// </summary>
        public string FamilyType { get; set; }

        /// <summary>
        /// Gets or sets the application settings.
        /// </summary>
        public Dictionary<string, string> AppSettings { get; set; }
    }
}
