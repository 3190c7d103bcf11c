/*
 * Checks a server's version strings against client or package versions. It signals a mismatch by
 * throwing VersionMismatchException and returns normally on success. The public methods differ in
 * which server fields they test and in how many dotted parts must match. They all pass through the
 * ValidateVersionString overload that takes an int position, where a non-negative position means
 * that many leading parts must match and -1 means exact equality. Multi-version methods split
 * ";"-separated candidates and accept the first one that matches.
 */
using System;
using System.Linq;
using Midarel.Entity;
using Midarel.SFC.Extensions;

namespace Midarel.SFC.Manager
{
    public static partial class VersionValidator
    {
        /// <summary>
        /// MajorOnly fixes the match at the first part; FormatPattern matches the parts before the
        /// first "*".
        /// </summary>
        private enum ValidateVersionType
        {
            MajorOnly = 0,
            FormatPattern
        }

        public static void Validate(ServerEntity server, string clientVersion, bool singleOnly = false)
        {
            // Defaults to matching only the first dotted part.
            Validate(server, clientVersion, 1, singleOnly);
        }

        public static void Validate(ServerEntity server, string clientVersion, int targetPosition, bool singleOnly = false)
        {
            if (server == null) throw new ArgumentNullException("server");

            ValidateVersionString(server.Version, clientVersion, targetPosition);

            // With singleOnly, only the main version is checked; otherwise the UI, Web and EM
            // versions must match as well.
            if (singleOnly) return;

            ValidateVersionString(server.UIVersion, clientVersion, targetPosition);
            ValidateVersionString(server.WebVersion, clientVersion, targetPosition);
            ValidateVersionString(server.EMVersion, clientVersion, targetPosition);
        }

        /// <summary>
        /// Compares a package's versions field by field after the ValidateLanguage call; with
        /// majorOnly false, each pair must be exactly equal.
        /// </summary>
        public static void Validate(ServerEntity server, ServerEntity zipVersion, bool majorOnly = true)
        {
            ValidateLanguage(server, zipVersion);

            ValidateVersionString(server.Version, zipVersion.Version, majorOnly);
            ValidateVersionString(server.UIVersion, zipVersion.UIVersion, majorOnly);
            ValidateVersionString(server.WebVersion, zipVersion.WebVersion, majorOnly);
            ValidateVersionString(server.EMVersion, zipVersion.EMVersion, majorOnly);
        }

        public static void ValidateMultiVersion(ServerEntity server, string clientVersion, bool singleOnly = false)
        {
            if (server == null) throw new ArgumentNullException("server");
            
            // Each candidate is tried against the main version, and a mismatch moves on to the
            // next candidate. Once the main version matches, a UI, Web or EM mismatch throws
            // instead of trying further candidates.
            foreach (var version in clientVersion.Split(';'))
            {
                try
                {
                    ValidateVersionString(server.Version, version, ValidateVersionType.FormatPattern);
                }
                catch (VersionMismatchException)
                {
                    continue;
                }

                if (singleOnly) return;

                ValidateVersionString(server.UIVersion, version, ValidateVersionType.FormatPattern);
                ValidateVersionString(server.WebVersion, version, ValidateVersionType.FormatPattern);
                ValidateVersionString(server.EMVersion, version, ValidateVersionType.FormatPattern);
                return;
            }
            throw new VersionMismatchException(server.Version, clientVersion);
        }

        public static void ValidateRomAndWeb(ServerEntity server, string clientRomVersion, string clientWebVersion)
        {
            // A null or empty client list passes. Otherwise at least one ";"-separated candidate
            // must share the server's first part: server 2.3.1 with "1.0;2.0" passes on the second
            // candidate.
            void checker(string serverVersion, string clientVersion)
            {
                var clientVersionList = (clientVersion ?? string.Empty).Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                var result = string.IsNullOrEmpty(clientVersion);
                foreach (var version in clientVersionList)
                {
                    try
                    {
                        ValidateVersionString(serverVersion, version, true);
                        result = true;
                    }
                    catch (VersionMismatchException)
                    {
                        continue;
                    }
                    break;
                }

                if (!result)
                {
                    throw new VersionMismatchException(serverVersion, clientVersion);
                }
            }

            if (server == null) throw new ArgumentNullException("server");
            checker(server.Version, clientRomVersion);
            checker(server.WebVersion, clientWebVersion);
        }

        public static void ValidateMatchVersionFormat(string serverVersion, string formatVersion)
        {
            ValidateVersionString(serverVersion, formatVersion, ValidateVersionType.FormatPattern);
        }

        public static void ValidateWithInVersion(string serverVersion, string baseVersion)
        {
            // Blank input is accepted without checking.
            if (string.IsNullOrEmpty(serverVersion) || string.IsNullOrEmpty(baseVersion)) return;

            var baseFormat = baseVersion.Split(new char[] { '.' });
            var serverFormat = serverVersion.Split(new char[] { '.' });

            // The parts before the first all-"*" part are compared; with no "*", every part is
            // compared. For example, base 2.5.* against server 2.6.0 finds 2 equal to 2, then 5
            // below 6 ends the check as newer, while server 2.4.9 throws as older.
            var targetPosition = baseFormat.Select((x, i) => new { item = x, pos = i }).FirstOrDefault(x => x.item.All(t => t == '*')).GetOrDefault(x => x.pos, baseFormat.Length);
            for (int i = 0; i < targetPosition; i++)
            {
                int bFormat, sFormat;
                // A non-numeric part throws a mismatch instead of being compared as text.
                if (!int.TryParse(baseFormat[i], out bFormat) || !int.TryParse(serverFormat[i], out sFormat))
                {
                    throw new VersionMismatchException("Not Number Version. [Server:" + serverVersion + " / Base:" + baseVersion + "]");
                }

                if (bFormat > sFormat)
                {
                    throw new VersionMismatchException(serverVersion, baseVersion, "Older version than the specified version. [Server:" + serverVersion + " / Base:" + baseVersion + "]");
                }
                else if (bFormat < sFormat)
                {
                    break;
                }
            }
        }

        private static void ValidateVersionString(string serverVersion, string clientVersion, ValidateVersionType type)
        {
            // With no "*" the position is -1, so the client version must equal the server version
            // exactly; "3.*" gives position 1.
            var targetPosition = (type == ValidateVersionType.MajorOnly) ? 1 : clientVersion.Split('.').Select((x, i) => new { item = x, pos = i }).FirstOrDefault(x => x.item.IsKeyword("*")).GetOrDefault(x => x.pos, -1);
            ValidateVersionString(serverVersion, clientVersion, targetPosition);
        }

        private static void ValidateVersionString(string serverVersion, string clientVersion, bool majorOnly = true)
        {
            ValidateVersionString(serverVersion, clientVersion, majorOnly ? 1 : -1);
        }

        private static void ValidateVersionString(string serverVersion, string clientVersion, int targetPosition)
        {
            // A blank value on either side passes.
            if (string.IsNullOrEmpty(serverVersion) || string.IsNullOrEmpty(clientVersion)) return;
            if (targetPosition < 0)
            {
                if (!string.Equals(serverVersion, clientVersion, StringComparison.Ordinal)) throw new VersionMismatchException(serverVersion, clientVersion);
                return;
            }

            // For a dotted server version, the first targetPosition parts are compared
            // case-insensitively; a version too short to have that many parts throws.
            if (serverVersion.Contains("."))
            {
                var sourceVersions = serverVersion.Split(new char[] { '.' });
                var clientVersions = clientVersion.Split(new char[] { '.' });
                for (int i = 0; i <= targetPosition - 1; i++)
                {
                    if (i >= sourceVersions.Length || i >= clientVersions.Length || !string.Equals(sourceVersions[i], clientVersions[i], StringComparison.OrdinalIgnoreCase))
                    {
                        throw new VersionMismatchException(serverVersion, clientVersion);
                    }
                }
            }
            else
            {
                // A server version without dots only needs to start with the client's first
                // character, whatever the non-negative position.
                if (!serverVersion.IsKeyStart(clientVersion.Substring(0, 1)))
                {
                    throw new VersionMismatchException(serverVersion, clientVersion);
                }
            }
        }
    }
}
