using System;
using Midarel.Entity;

namespace Midarel.SFC.Manager
{
    public static partial class VersionValidator
    {
        /// <summary>
        /// The language of the server and of the package must be the same, ignoring case. An empty
        /// language on either side passes, as an empty version does.
        /// </summary>
        private static void ValidateLanguage(ServerEntity server, ServerEntity zipVersion)
        {
            if (server == null) throw new ArgumentNullException("server");
            if (zipVersion == null) throw new ArgumentNullException("zipVersion");
            if (string.IsNullOrEmpty(server.Language) || string.IsNullOrEmpty(zipVersion.Language)) return;

            if (!string.Equals(server.Language, zipVersion.Language, StringComparison.OrdinalIgnoreCase))
            {
                throw new VersionMismatchException(server.Language, zipVersion.Language, "言語が一致しませんでした。Server:" + server.Language + " Zip:" + zipVersion.Language);
            }
        }
    }
}
