/*
 * Returns the result of the first matching entry in a condition string made of ";"-separated
 * "version/position/result" entries. Each entry is checked against the server's main version only,
 * and if no entry matches the method throws.
 */
using System;
using System.Globalization;
using Midarel.Entity;
using Midarel.SFC.Extensions;

namespace Midarel.SFC.Manager
{
    public static class UploadFileValidator
    {
        public static string ValidateCopyFile(ServerEntity server, string conditions)
        {
            if (server == null) throw new ArgumentNullException("server");
            if (string.IsNullOrEmpty(conditions)) throw new ArgumentNullException("conditions");

            foreach (var line in conditions.Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries))
            {
                var subset = line.Split(new[] { '/' });
                // For example, "3.1/2/fileA" requires the first two dotted parts to match 3.1 and
                // yields "fileA"; an entry with too few parts or a non-numeric position throws
                // instead of being skipped.
                var version = subset[0]; var position = int.Parse(subset[1], NumberStyles.Integer, CultureInfo.InvariantCulture); var result = subset[2];
                try
                {
                    VersionValidator.Validate(server, version, position, true);
                    return result;
                }
                catch (VersionMismatchException)
                {
                    continue;
                }
            }
            throw new VersionMismatchException("一致するバージョンが存在しない：" + server.Version);
        }
    }
}
