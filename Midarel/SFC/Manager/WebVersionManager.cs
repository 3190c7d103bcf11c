/*
 * Reads a web version file and copies the version and release date it finds onto a ServerEntity.
 * The two fields carry these values from the read to the copy, so if the stream has no non-blank
 * line, values from an earlier call are used.
 */
using System;
using System.Globalization;
using System.IO;

namespace Midarel.SFC.Manager
{
    public class WebVersionManager
    {
        private string _webVersion = string.Empty;
        private DateTime _webRelease = DateTime.MinValue;

        public void SetWebInformation(Midarel.Entity.ServerEntity server, Stream stream)
        {
            GetWebInformation(stream);
            server.WebVersion = this._webVersion;
            server.WebRelease = this._webRelease;
        }

        private void GetWebInformation(Stream stream)
        {
            if (stream == null) throw new ArgumentNullException("stream");

            using (var sr = new StreamReader(stream))
            {
                while (!sr.EndOfStream)
                {
                    var line = sr.ReadLine().Trim();
                    if (!string.IsNullOrEmpty(line))
                    {
                        // The second space-separated token loses its parentheses and gets "20"
                        // prepended to form a four-digit year before parsing. Each non-blank line
                        // overwrites the previous values, so the last one wins.
                        var collection = line.Split(' ');
                        this._webVersion = collection[0].Trim();
                        DateTime.TryParse(collection.Length > 1 ? "20" + collection[1].Trim(new char[] { ' ', '(', ')' }) : string.Empty, CultureInfo.InvariantCulture, DateTimeStyles.None, out this._webRelease);
                    }
                }
            }
        }
    }
}
