/*
 * Rewrites a log entity's slash-separated FileName into a local path. A leading "C/" or "D/"
 * header gains the volume separator, so "C/log/a.txt" becomes "C:/log/a.txt" on Windows, and
 * slashes can be swapped for the platform directory separator. The overloads that take a flag
 * chain these two steps.
 */
using System.Linq;

namespace Midarel.SFC.Extensions
{
    public static class LogEntityExtensions
    {
        public static bool StartWithFileName(this Midarel.Entity.LogEntity self, string targetPath)
        {
            return self.FileName.IsKeyStart(targetPath);
        }

        public static string FileNameAddVolumeSeparator(this Midarel.Entity.LogEntity self)
        {
            var verticalPathHeaders = new[] { "C/", "D/" };
            var targetFileName = self.FileName;
            var verticalPathHeader = verticalPathHeaders.FirstOrDefault(x => targetFileName.IsKeyStart(x));
            // When no header matches, the name is returned unchanged.
            if (!verticalPathHeader.IsNotEmpty()) return targetFileName;
            return verticalPathHeader.Insert(1, System.IO.Path.VolumeSeparatorChar.ToString()) + targetFileName.Substring(verticalPathHeader.Length);
        }

        public static string FileNameAddVolumeSeparator(this Midarel.Entity.LogEntity self, bool replaceDirectorySeparator)
        {
            // With true, the volume separator is added first and then the slashes are replaced.
            return replaceDirectorySeparator ? self.FileNameReplaceDirectorySeparator(true) : self.FileNameAddVolumeSeparator();
        }

        public static string FileNameReplaceDirectorySeparator(this Midarel.Entity.LogEntity self, bool addVolumeSeparator = false)
        {
            return (addVolumeSeparator ? self.FileNameAddVolumeSeparator() : self.FileName).Replace('/', System.IO.Path.DirectorySeparatorChar);
        }
    }
}
