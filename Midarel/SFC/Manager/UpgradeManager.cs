/*
 * Parses version text files into key/value dictionaries and compares versions to decide whether an
 * upgrade may go ahead. Each Get...Version method seeds a dictionary with the keys expected for
 * one kind of system, and GetVersionBase fills the values from "key:value" lines.
 * GetServerVersions chooses which seeding to use from the server's SystemType.
 * CompareTargetVersion compares dotted versions part by part, CompareRomVersion and
 * CompareWebVersion compare them as decimals, and ValidateMajorVersion throws when the first
 * dotted parts differ.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using VALRIVIA.Framework.Util;
using Midarel.SFC.Entity;
using Midarel.SFC.Extensions;

namespace Midarel.SFC.Manager
{
    public class UpgradeManager
    {
        // Version情報 Key String
        public string GetRomKey { get; } = "ROM";
        public string GetWebKey { get; } = "WEB";
        // SystemModel
        public string GetBACnetAacKey { get; } = "BACnetAAC";
        public string GetMmsGwKey { get; } = "mmsGW";
        // BAC IF
        public string GetBACnetLibKey { get; } = "BACnetLib";
        public string GetBACnetConfigBuilder { get; } = "ConfigBuilder";
        public string GetBACnetMACS { get; } = "MACS";
        public string GetBACnetSystemManager { get; } = "SystemManager";
        public string GetBACnetPowerOffControl { get { return "PowerOffControl"; } }
        public string GetBACnetFwUpdater { get { return "FwUpdater"; } }
        public string GetBACnetDeviceSearch { get { return "DeviceSearch"; } }
        /// <summary>
        /// Used as a dictionary key like the others, and also singled out in CompareTargetVersion,
        /// where this key always yields -1.
        /// </summary>
        public string GetBACnetFirmware { get { return "128_RIMO"; } }
        // Tsc Ct
        public string GetAmtcServiceKey { get; } = "AMTC_Service";
        public string GetAmtcUiKey { get; } = "AMTC_UI";
        public string GetAmtcWebBaseKey { get; } = "AMTC_WebBase";
        public string GetAmtcEnergyMonitorKey { get; } = "AMTC_EnergyMonitor";
        // Chiller
        public string GetChillerSIRM { get; } = "SIRM";
        /// <summary>
        /// Same text as GetBACnetMACS; the chiller and BACnet dictionaries are built separately, so
        /// the two keys never meet in one dictionary.
        /// </summary>
        public string GetChillerMACS { get; } = "MACS";
        public string GetChillerSystemManager { get; } = "SystemManager";
        // BCP
        public string GetBCP { get; } = "BCP_VERSION";
        // SDCard
        public string GetSDCardReleaseVersionKey { get; } = "Version_txtfile";
        public string GetBACnetVersion { get; } = "BACnetVersion";

        /// <summary>
        /// Both keys are seeded with empty strings, so a key missing from the file stays empty
        /// rather than absent.
        /// </summary>
        public Dictionary<string, string> GetVersion(Stream stream)
        {
            var source = new Dictionary<string, string>
            {
                { GetRomKey                 , "" },
                { GetWebKey                 , "" }
            };
            return GetVersionBase(stream, source);
        }

        public Dictionary<string, string> GetBacVersion(Midarel.ServerTypes serverType, Stream stream)
        {
            var collection = new Dictionary<string, string>();
            // The key set depends on the server type: BNIF servers get eleven keys, local servers
            // four, and every other type three.
            if (serverType.IsBNIF())
            {
                collection.Add(GetBACnetAacKey, "");
                collection.Add(GetBACnetLibKey, "");
                collection.Add(GetBACnetConfigBuilder, "");
                collection.Add(GetBACnetMACS, "");
                collection.Add(GetBACnetSystemManager, "");
                collection.Add(GetBACnetPowerOffControl, "");
                collection.Add(GetBACnetFwUpdater, "");
                collection.Add(GetBACnetDeviceSearch, "");
                collection.Add(GetBACnetFirmware, "");
                collection.Add(GetBCP, "");
                collection.Add(GetSDCardReleaseVersionKey, "");
            }
            else if (serverType.IsLocalServer())
            {
                collection.Add(GetBACnetAacKey, "");
                collection.Add(GetBACnetLibKey, "");
                collection.Add(GetBACnetMACS, "");
                collection.Add(GetBACnetSystemManager, "");
            }
            else
            {
                collection.Add(GetBACnetAacKey, "");
                collection.Add(GetMmsGwKey, "");
                collection.Add(GetBACnetLibKey, "");
            }
            return GetVersionBase(stream, collection);
        }

        public Dictionary<string, string> GetTscCtVersion(Stream stream)
        {
            var collection = new Dictionary<string, string>
            {
                { GetAmtcServiceKey, "" },
                { GetAmtcUiKey, "" },
                { GetAmtcWebBaseKey, "" },
                { GetAmtcEnergyMonitorKey, "" }
            };
            return GetVersionBase(stream, collection);
        }

        public Dictionary<string, string> GetChillerVersion(Stream stream)
        {
            var collection = new Dictionary<string, string>
            {
                { GetChillerSIRM, "" },
                { GetChillerMACS, "" },
                { GetChillerSystemManager, "" }
            };
            return GetVersionBase(stream, collection);
        }

        // サーバのテンプレートバージョンと各バージョンの比較
        public int CompareTargetVersion(string source, string destination)
        {
            // Wraps both strings in one-entry dictionaries under a shared key and lets the
            // dictionary overload compare them; this key is not the firmware key, so the forced -1
            // never applies here.
            var currentKey = "current";
            return CompareTargetVersion(
                currentKey,
                Enumerable.Range(0, 1).ToDictionary(_ => currentKey, _ => source),
                Enumerable.Range(0, 1).ToDictionary(_ => currentKey, _ => destination));
        }

        /// <summary>
        /// Returns a negative number when source is older than destination, zero when they are
        /// equal, and a positive number when source is newer. Dotted parts are compared left to
        /// right and the first unequal part decides.
        /// </summary>
        public int CompareTargetVersion(string key, IReadOnlyDictionary<string, string> source, IReadOnlyDictionary<string, string> destination)
        {
            if (source == null) throw new ArgumentNullException("source");
            if (!source.ContainsKey(key)) throw new ArgumentException("source");
            if (destination == null) throw new ArgumentNullException("destination");
            if (!destination.ContainsKey(key)) throw new ArgumentException("destination");

            var current = source[key].Trim();
            var update = destination[key].Trim();
            // If either side is blank, an ordinal case-insensitive string compare decides, so a
            // blank current version sorts before any non-blank one.
            if (string.IsNullOrEmpty(current) || string.IsNullOrEmpty(update)) return string.Compare(current, update, StringComparison.OrdinalIgnoreCase);

            var ci = current.Split('.');
            var uv = update.Split('.');
            var result = 0;
            // Runs over the longer part count; on the shorter side, the missing parts are taken as
            // empty strings.
            for (int i = 0; i <= (ci.Length > uv.Length ? ci.Length : uv.Length) - 1; i++)
            {
                var cs = ci.Length > i ? ci[i] : string.Empty;
                var us = uv.Length > i ? uv[i] : string.Empty;
                if (NumberUtils.IsNumeric(cs) && NumberUtils.IsNumeric(us))
                {
                    result = Convert.ToInt32(cs).CompareTo(Convert.ToInt32(us));
                }
                else if (string.IsNullOrEmpty(cs) || string.IsNullOrEmpty(us))
                {
                    // An empty part sorts before any non-empty part here.
                    result = string.Compare(cs, us, StringComparison.OrdinalIgnoreCase);
                }
                else
                {
                    // Parts that mix digits and letters are first compared by their digits alone:
                    // "3a" against "10b" compares 3 with 10 and gives a negative result.
                    var replacer = new Regex("[^0-9]");
                    // A part that has no digits sorts before one that has digits.
                    var cd = replacer.Replace(cs, string.Empty);
                    var ud = replacer.Replace(us, string.Empty);
                    result = (cd.Length > 0 && ud.Length > 0) ? Convert.ToInt32(cd).CompareTo(Convert.ToInt32(ud)) : string.Compare(cd, ud, StringComparison.Ordinal);

                    // When the digits are equal, the letters left after removing digits are
                    // compared with the default culture-sensitive compare; "2a" against "2b" gives
                    // a negative result.
                    if (result == 0)
                    {
                        var alphabetReplacer = new Regex("[0-9]");
                        result = string.Compare(alphabetReplacer.Replace(cs, string.Empty), alphabetReplacer.Replace(us, string.Empty));
                    }
                }

                // The first unequal part ends the loop.
                if (result != 0) break;
            }

            // サーバー側(現在使用)のFirmは、ファームアップ可能な状態の更新用ファームに入れ替えておけば、常に、現在のFirm ≠ 更新用のFirmとなるから、
            // 強制更新得ことになる。
            // 詳細プロパティで反映するFirm(更新用Firm)のバージョンへの強制上書きはできない。
            if (key.IsKeyword(GetBACnetFirmware)) result = -1;

            return result;
        }

        /// <summary>
        /// Requires the ROM key in both dictionaries, then compares the two values as decimal
        /// numbers.
        /// </summary>
        public int CompareRomVersion(IDictionary source, IDictionary destination)
        {
            var targetKey = GetRomKey;
            if (source == null) throw new ArgumentNullException("source");
            if (!source.Contains(targetKey)) throw new ArgumentException("source");
            if (destination == null) throw new ArgumentNullException("destination");
            if (!destination.Contains(targetKey)) throw new ArgumentException("destination");

            return CompareVersion(targetKey, source, destination);
        }

        /// <summary>
        /// Makes the same checks as CompareRomVersion, applied to the WEB key.
        /// </summary>
        public int CompareWebVersion(IDictionary source, IDictionary destination)
        {
            var targetKey = GetWebKey;
            if (source == null) throw new ArgumentNullException("source");
            if (!source.Contains(targetKey)) throw new ArgumentException("source");
            if (destination == null) throw new ArgumentNullException("destination");
            if (!destination.Contains(targetKey)) throw new ArgumentException("destination");

            return CompareVersion(targetKey, source, destination);
        }

        /// <summary>
        /// True only when both versions, read as decimals, share the same whole-number part: 2.10
        /// and 2.05 may upgrade, 2.10 and 3.00 may not. Blank input returns false.
        /// </summary>
        public bool CanUpgrade(string source, string destination)
        {
            if (string.IsNullOrEmpty(source) || string.IsNullOrEmpty(destination)) return false;
            var sourceVersion = ParseVersion(source);
            var destinationVersion = ParseVersion(destination);
            return Math.Truncate(sourceVersion) == Math.Truncate(destinationVersion);
        }

        public void ValidateMajorVersion(IDictionary source, IDictionary destination)
        {
            if (source == null) throw new ArgumentNullException("source");
            if (destination == null) throw new ArgumentNullException("destination");

            // Only keys present in destination are checked, and each must also exist in source; a
            // blank destination value is skipped.
            foreach (string key in destination.Keys)
            {
                if (!source.Contains(key)) throw new ArgumentException("source");
                var sourceValue = source[key].ToString().Trim();
                var destinationValue = destination[key].ToString().Trim();
                // Compares only the text before the first dot, ignoring case: server 3.1.0 against
                // zip 3.2 passes, while 4.0 against 3.2 throws.
                if (!string.IsNullOrEmpty(destinationValue) && !string.Equals(sourceValue.Split('.')[0], destinationValue.Split('.')[0], StringComparison.OrdinalIgnoreCase)) throw new ApplicationException("Versionの先頭が一致しない。[" + key + "] Server:" + sourceValue + " - Zip:" + destinationValue);
            }
        }

        /// <summary>
        /// BACnet needs the server type because its key set varies; any type not listed falls back
        /// to the ROM/WEB keys.
        /// </summary>
        public Dictionary<string, string> GetServerVersions(Midarel.Entity.ServerEntity server, Stream stream)
        {
            switch (server.SystemType)
            {
                case SystemTypes.EcoTScr:
                case SystemTypes.EmtSCT:
                    return GetTscCtVersion(stream);
                case SystemTypes.BACnet:
                    return GetBacVersion(server.ServerType, stream);
                case SystemTypes.Chiller:
                case SystemTypes.VrfTcp:
                    return GetChillerVersion(stream);
                default:
                    return GetVersion(stream);
            }
        }

        /// <summary>
        /// Disposing the StreamReader also closes the caller's stream, so that stream cannot be
        /// read again afterward.
        /// </summary>
        private Dictionary<string, string> GetVersionBase(Stream stream, Dictionary<string, string> collection)
        {
            if (stream == null) throw new ArgumentNullException("stream");

            using (var sr = new StreamReader(stream))
            {
                while (!sr.EndOfStream)
                {
                    // Lines are trimmed, so a line such as "ROM:1.02" sets the ROM value to
                    // "1.02".
                    var line = sr.ReadLine().Trim();
                    if (!string.IsNullOrEmpty(line))
                    {
                        // The key list is copied so that dictionary entries can be assigned while
                        // the loop runs.
                        foreach (var key in new List<string>(collection.Keys))
                        {
                            if (line.IsKeyStart(key) && line.IndexOf(':') > -1)
                            {
                                // Only the text between the first and the second colon is kept; a
                                // later matching line overwrites an earlier value.
                                collection[key] = line.Split(':')[1];
                            }
                        }
                    }
                }
            }
            return collection;
        }

        /// <summary>
        /// Compares the values as decimal numbers, so "1.10" counts as lower than "1.9".
        /// </summary>
        private int CompareVersion(string key, IDictionary source, IDictionary destination)
        {
            var currentVersion = ParseVersion(source[key].ToString());
            var uploadVersion = ParseVersion(destination[key].ToString());
            return decimal.Compare(currentVersion, uploadVersion);
        }

        /// <summary>
        /// TryParse assigns its out argument even when it fails, so text that does not parse as a
        /// decimal, such as "1.2.3", returns 0.
        /// </summary>
        private decimal ParseVersion(string value)
        {
            var result = 99.99m;
            decimal.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out result);
            return result;
        }
    }
}
