using System;

namespace Brimerel.MIP.Platform.Domain
{
    /// <summary>
    /// A facade through which an application reaches the platform.
    /// </summary>
    public interface IFacade : IDisposable
    {
    }
}
