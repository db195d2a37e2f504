using System.Collections.Generic;

namespace Brimerel.MIP.Platform.Domain
{
    /// <summary>
    /// What the back end tells an application of itself.
    /// </summary>
    public class BackEndInformation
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
        /// Gets or sets the language of the UI.
        /// </summary>
        public string UILanguage { get; set; }
    }
}
