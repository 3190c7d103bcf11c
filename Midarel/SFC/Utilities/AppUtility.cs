/*
 * Builds the application's folder paths and short diagnostic strings. The machine-wide, per-user
 * and temp paths each join a base folder, the fixed root name from GetCompanyName and a product
 * name. Only GetAllUsersAppDataPath creates its folder, and GetDefaultBackupPath builds on it.
 * GetLocalizedPath reads a file name from an app setting and puts the current Language key in as a
 * folder just before the file name. The information methods format version, country, language, OS
 * and culture text, and fall back to fixed strings when an exception is thrown.
 */
using System;
using System.Linq;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Resources;
using VALRIVIA.Framework.Util;

namespace Midarel.SFC.Utilities
{
    public class AppUtility
    {
        // All user application data path.
        public static string GetAllUsersAppDataPath()
        {
            var path = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                GetCompanyName(),
                Application.ProductName);

            // The folder is created on every call, so callers can write to the returned path
            // straight away.
            FileUtility.TryCreateDirectory(path);

            return path;
        }

        // Current user local application data path.
        public static string GetLocalUsersAppDataPath()
        {
            // Uses the assembly product attribute rather than Application.ProductName, unlike the
            // other two paths, and does not create the folder.
            return Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                GetCompanyName(),
                GetProductName());
        }

        public static string GetDefaultBackupPath()
        {
            // The call to GetAllUsersAppDataPath creates the parent folder, but the backup folder
            // itself is not created here.
            return Path.Combine(
                AppUtility.GetAllUsersAppDataPath(),
                "backup");
        }

        public static string GetAppTemporaryPath()
        {
            return Path.Combine(
                Path.GetTempPath(),
                GetCompanyName(),
                Application.ProductName);
        }

        // CompanyName.
        // This name is the root directory name in the application setting directory path.
        public static string GetCompanyName()
        {
            return "AirConditioningSystem";
        }

        // Product name.
        // This name is sub directory name in the application setting directory path.
        public static string GetProductName()
        {
            // Get AssemblyProductAttribute from AssemblyInfo.cs file and return a value of AssemblyProductAttribute.
            var attribute = GetCustomAttribute<AssemblyProductAttribute>();
            if (attribute != null)
            {
                return attribute.Product;
            }
            // An empty name makes Path.Combine stop at the company folder, so
            // GetLocalUsersAppDataPath then returns that folder.
            return "";
        }

        // Used for setting file etcetra.
        public static string GetLocalizedPath(string key)
        {
            var name = AppUtils.GetAppSetting(key);
            if (string.IsNullOrEmpty(name))
            {
                // A missing or empty setting gives null rather than a path, so callers must check
                // for it.
                return null;
            }
            // Example: a setting of conf\settings.xml under application path X gives
            // X\conf\settings.xml, split into X\conf and settings.xml, then joined as
            // X\conf\ja\settings.xml while Language.Current is "ja".
            var path = Path.Combine(AppUtils.GetAppPath(), name);
            var directory = Path.GetDirectoryName(path);
            var file = Path.GetFileName(path);
            return Path.Combine(directory, Path.Combine(Language.Current, file));
        }

        // Check if connection log is allowed to view.
        public static bool AllowConnectionLog()
        {
            var active = false;
            // TryParse leaves active false when the setting is missing or not a boolean, so only a
            // value such as "true" in any letter case turns the log on.
            bool.TryParse(AppUtils.GetAppSetting("VisiblyConnectionLog"), out active);
            return active;
        }

        // Get Application Information.
        public static string GetInfomationSoftware()
        {
            try
            {
                Assembly assembly = Assembly.GetExecutingAssembly();

                // Produces text such as "SFC2 Ver.1.2.3.4 [Country:Japan / Language:ja]", using
                // the executing assembly's version and the two static settings.
                return string.Format("SFC2 Ver.{0} [{1}:{2} / {3}:{4}]",
                                     assembly?.GetName()?.Version,
                                     nameof(Country),
                                     Country.Current,
                                     nameof(Language),
                                     Language.Current);
            }
            catch (Exception)
            {
                return "SFC2 Unknown";
            }
        }

        // Get OS Information.
        public static string GetInfomationOS()
        {
            try
            {
                return string.Format("{0} [{1} / UI:{2}]",
                                     OsInformation(),
                                     System.Globalization.CultureInfo.CurrentCulture,
                                     System.Globalization.CultureInfo.CurrentUICulture);
            }
            catch (Exception)
            {
                return "Unknown";
            }
        }

        // Get attribute of application or unit test assembly.
        private static T GetCustomAttribute<T>() where T : Attribute
        {
            // GetEntryAssembly can return null, for example under a test host, so the executing
            // assembly is the fallback. The result is null when the attribute is absent.
            return (T)Attribute.GetCustomAttribute(
                Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly(), typeof(T));
        }

        // Get OS Information.
        private static string OsInformation()
        {
            try
            {
                string WIN_VER_KEY = @"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Windows NT\CurrentVersion";
                // Builds "ProductName(DisplayVersion) Ver.Major.Minor.Build.UBR" from the Windows
                // NT CurrentVersion key. DisplayVersion and its brackets are left out when blank,
                // and other missing values leave empty segments such as "Ver...".
                return GetRegistryValue(WIN_VER_KEY, "ProductName") +
                       (String.IsNullOrWhiteSpace(GetRegistryValue(WIN_VER_KEY, "DisplayVersion")) ? string.Empty : "(" + GetRegistryValue(WIN_VER_KEY, "DisplayVersion") + ")") +
                       " Ver." + GetRegistryValue(WIN_VER_KEY, "CurrentMajorVersionNumber") + "." +
                       GetRegistryValue(WIN_VER_KEY, "CurrentMinorVersionNumber") + "." +
                       GetRegistryValue(WIN_VER_KEY, "CurrentBuildNumber") + "." +
                       GetRegistryValue(WIN_VER_KEY, "UBR");
            }
            catch (Exception)
            {
                // Any registry failure falls back to the runtime's OSVersion text.
                return string.Format("{0}", Environment.OSVersion);
            }
        }

        private static string GetRegistryValue(string keyname, string valuename)
        {
            // GetValue gives null when the key is missing and the "" default when only the value
            // is missing, and both end as an empty string. DWORD values are printed in decimal.
            return Microsoft.Win32.Registry.GetValue(keyname, valuename, "")?.ToString() ?? string.Empty;
        }
    }
}
