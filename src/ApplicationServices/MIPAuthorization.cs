using Brimerel.MIP.Platform.Domain;

namespace Brimerel.MIP.Platform.ApplicationServices
{
    /// <summary>
    /// The authorization of the application.
    /// </summary>
    public class MIPAuthorization : IAuthorization
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MIPAuthorization"/> class.
        /// </summary>
        /// <param name="applicationVersion">The application version.</param>
        public MIPAuthorization(ApplicationVersion applicationVersion)
        {
        }
    }
}
