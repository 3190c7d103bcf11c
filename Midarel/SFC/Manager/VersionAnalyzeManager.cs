/*
 * Pulls a version string out of response text by plain index searches, without using a parser.
 */
using System;
using Midarel.Entity;

namespace Midarel.SFC.Manager
{
    public class VersionAnalyzeManager
    {
        /// <summary>
        /// Finds key, then the first "version" after it, and returns the next quoted text: for key
        /// ctrl in "ctrl":{"version":"1.2"} it returns 1.2.
        /// </summary>
        public string GetVersionTsc128FromResponse(string key, string response)
        {
            var index = response.IndexOf(key);
            if (index < 0) throw new ApplicationException("バージョン情報が見つからない。");
            var value = response.Substring(index + key.Length);

            var targetKey = "\"version\"";
            var keyIndex = value.IndexOf(targetKey);
            if (keyIndex < 0) throw new ApplicationException("バージョン情報が見つからない。");
            value = value.Substring(keyIndex + targetKey.Length);

            value = value.Substring(value.IndexOf("\"") + 1);
            return value.Substring(0, value.IndexOf("\""));
        }

        public void AnalyzeForWifiControl(ServerEntity server, string response)
        {
            var key = @"""version"":";
            int index = response.IndexOf(key);
            // The value ends at the next comma or, if there is none, at a closing brace, and
            // surrounding quotes are trimmed, so both "version":"2.0" and "version":3 work. The
            // release time is set to the current time.
            var separatorIndex = response.Substring(index + key.Length).IndexOf(",");
            if (separatorIndex < 0) separatorIndex = response.Substring(index + key.Length).IndexOf(@"}");
            if (index < 0) throw new ApplicationException("バージョン情報が見つからない。");
            server.Version = response.Substring(index + key.Length).Substring(0, separatorIndex).Trim('"');
            server.Release = DateTime.Now;
        }
    }
}
