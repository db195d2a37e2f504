using Brimerel.MIP.Platform.Domain;

namespace Brimerel.MIP.Platform.ApplicationServices
{
    /// <summary>
    /// The authorization of the application when it runs as a Windows Service.
    /// </summary>
    public class MIPAuthorizationForService : MIPAuthorization
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MIPAuthorizationForService"/> class.
        /// </summary>
        /// <param name="applicationVersion">The application version.</param>
        public MIPAuthorizationForService(ApplicationVersion applicationVersion)
            : base(applicationVersion)
        {
        }
    }
}
