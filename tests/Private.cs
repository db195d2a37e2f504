using System.Reflection;

namespace Brimerel.MIP.Platform.Container.Tests
{
    /// <summary>
    /// Reads the private state that the platform keeps and hands out no other way.
    /// </summary>
    internal static class Private
    {
        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }
    }
}
