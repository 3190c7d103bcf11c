/*
 * Checks and reads the fixed-name text entries of an upgrade zip: version.txt, backup.txt, and
 * either upgrade.txt or os_upgrade.txt. The Check methods only test whether entries exist, and the
 * flag chooses the OS or the basic upgrade entry. The Read methods treat a positive return from
 * Read as success.
 */
using Midarel.File;

namespace Midarel.SFC.Extensions
{
    public static class ZipStreamExtensions
    {
        public static void ReadBackupList(this ZipStream self)
        {
            self.Read("backup.txt");
        }

        public static bool ReadVersionFile(this ZipStream self)
        {
            return self.Read("version.txt") > 0;
        }

        public static bool ReadUpgradeFile(this ZipStream self)
        {
            // os_upgrade.txt is tried only when upgrade.txt reads nothing.
            return self.Read("upgrade.txt") > 0 || self.Read("os_upgrade.txt") > 0;
        }

        public static bool CheckUpgradeFile(this ZipStream self, bool enableOsUpgrade)
        {
            return enableOsUpgrade ? self.CheckOsUpgradeFile() : self.CheckBasicUpgradeFile();
        }

        public static bool CheckBasicUpgradeFile(this ZipStream self)
        {
            return self.Exists("version.txt") && self.Exists("backup.txt") && self.Exists("upgrade.txt");
        }

        public static bool CheckOsUpgradeFile(this ZipStream self)
        {
            return self.Exists("version.txt") && self.Exists("backup.txt") && self.Exists("os_upgrade.txt");
        }
    }
}
