using System;
using System.IO;
using System.Linq;
using System.Reflection;

namespace ALRINOR.Renvirio
{
    /// <summary>
    /// Utility class to retrieve an embedded assembly resource.
    /// </summary>
    public static class EmbeddedResource
    {
        private static readonly Assembly assembly = typeof(EmbeddedResource).GetTypeInfo().Assembly;
        private static readonly string[] resources = assembly.GetManifestResourceNames();

        /// <summary>
        /// Loads the embedded resource as a stream.
        /// </summary>
        /// <param name="name">The resource name.</param>
        /// <returns>An instance of <see cref="Stream"/> containing the resource, or <c>null</c> if no such resource exists.</returns>
        public static Stream Load(string name)
        {
            name = name ?? "";
            name = resources.FirstOrDefault(n => n.EndsWith(name));
            Stream result = null;
            if (name != null)
            {
                result = assembly.GetManifestResourceStream(name);
            }
            return result;
        }
    }
}
