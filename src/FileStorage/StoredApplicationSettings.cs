namespace Brimerel.MIP.Platform.FileStorage
{
    /// <summary>
    /// The application settings that the platform keeps while it runs.
    /// </summary>
    public class StoredApplicationSettings
    {
        /// <summary>
        /// Gets or sets whether the instruments log their communication.
        /// </summary>
        public bool GenerateIntrumentCommunicationLog { get; set; }
    }
}
