/*
 * String helpers for settings input: control-character screening per system series, decrementing a
 * trailing number, and IPv4 address, subnet-mask and gateway checks. The address methods first
 * normalise text through FixAddressString, which strips leading zeros, and then split it on '.'.
 * The mask and gateway checks work on 32-character bit strings built from
 * NumberUtils.IntegerToBinString padded to 8 digits per octet.
 */
using VALRIVIA.Framework.Util;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using Midarel.SFC.Extensions;

namespace Midarel.SFC.Utilities
{
    public static class StringUtility
    {
        /// <summary>
        /// A verbatim string, so this is the two characters backslash and 'n', not a line feed.
        /// </summary>
        private readonly static string CheckNewLineString = @"\n";
        private readonly static char AddressSplitChar = '.';
        /// <summary>
        /// Prompt character removed from grid input before range fixing.
        /// </summary>
        private readonly static string AddressPromptChar = "_";

        public static bool HasExclusionCharacter(string exclusionString, string value, SystemTypes system)
        {
            // The shared exclusion check runs first for every system type; the series-specific
            // checks below only add further rejections.
            if (StringUtils.HasExclusionCharacter(exclusionString, value))
            {
                return true;
            }

            if (string.IsNullOrEmpty(value))
            {
                return false;
            }

            if (system.IsCompliantSeries())
            {
                return value.Contains(CheckNewLineString);
            }
            else if (system.IsTouchScreenSeries())
            {
                // Touch-screen series reject any control character from U+0000 to U+001F,
                // including tab, CR and LF.
                for (int i = 0x0; i <= 0x1F; i++)
                {
                    if (value.Contains(char.ConvertFromUtf32(i)))
                    {
                        return true;
                    }
                }
                return false;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Subtracts one from the run of digits at the end of the string while keeping that run's
        /// width, so "A10" becomes "A09" and "100" becomes "099". Empty or null input yields "0".
        /// </summary>
        public static string DecrementString(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return "0";
            }

            string numericPart = string.Empty;
            for (int i = value.Length - 1; i >= 0; i += -1)
            {
                string chars = value.Substring(i, 1);
                if (!NumberUtils.IsNumeric(chars))
                {
                    break;
                }
                numericPart = chars + numericPart;
            }

            // When no trailing digits are found, the value gets "0" appended instead of being
            // decremented.
            if (!NumberUtils.IsNumeric(numericPart))
            {
                return value + "0";
            }

            List<int> numbers = new List<int>();
            foreach (char c in numericPart.ToCharArray())
            {
                int asi = Convert.ToByte(c) - Convert.ToByte('0');
                // Digits are stored least significant first, so index 0 is the ones digit and
                // borrows move to higher indexes.
                numbers.Insert(0, asi);
            }

            // Once a borrow has been passed upward, the next digit is not decremented again,
            // because the borrow already subtracted one from it.
            bool borrowedCarry = false;
            for (int i = 0; i <= numbers.Count - 1; i++)
            {
                int a = numbers[i];
                if (!borrowedCarry)
                {
                    a--;
                }

                if (a < 0)
                {
                    numbers[i] = 10 + a;
                    if (numbers.Count > (i + 1))
                    {
                        numbers[i + 1] -= 1;
                        borrowedCarry = true;
                    }
                    else
                    {
                        // Borrowing past the top digit clamps that digit to 0, so an all-zero run
                        // such as "A0" stays "A0" rather than wrapping to "A9".
                        numbers[i] = 0;
                    }
                }
                else
                {
                    numbers[i] = a;
                    break;
                }
            }

            numbers.Reverse();

            string numberString = string.Empty;
            for (int i = 0; i <= numbers.Count - 1; i++)
            {
                numberString += numbers[i].ToString();
            }

            return value.Substring(0x0, value.Length - numericPart.Length) + numberString;
        }

        public static string CheckAddressString(string address)
        {
            var regex = new Regex(@"(?<A>\d{0,3})\.(?<B>\d{0,3})\.(?<C>\d{0,3})\.(?<D>\d{0,3})", RegexOptions.Compiled);
            var match = regex.Match(address);
            if (match.Success)
            {
                return match.Result("${A}").PadRight(3, ' ') + match.Result("${B}").PadRight(3, ' ') + match.Result("${C}").PadRight(3, ' ') + match.Result("${D}").PadRight(3, ' ');
            }
            return null;
        }

        public static string FixAddressString(this string address)
        {
            var regex = new Regex(@"(?<A>\d{1,3})\.(?<B>\d{1,3})\.(?<C>\d{1,3})\.(?<D>\d{1,3})", RegexOptions.Compiled);
            var match = regex.Match(address);
            if (match.Success)
            {
                return string.Format("{0}.{1}.{2}.{3}", Convert.ToInt32(match.Result("${A}").PadRight(3, ' ')), Convert.ToInt32(match.Result("${B}").PadRight(3, ' ')), Convert.ToInt32(match.Result("${C}").PadRight(3, ' ')), Convert.ToInt32(match.Result("${D}").PadRight(3, ' ')));
            }
            return address;
        }

        public static bool CheckPrivateSegmentAddress(string address)
        {
            // Matches "192.168.0.x" where the third octet is written as one to three zeros; the
            // last octet may be empty and the pattern is unanchored.
            var regex = new Regex(@"192\.168\.0{1,3}\.(?<A>\d{0,3})");
            return regex.Match(address).Success;
        }

        public static bool CheckValidIpAddress(string address)
        {
            if (!IPAddress.TryParse(address, out IPAddress ipAddress) || ipAddress.AddressFamily != System.Net.Sockets.AddressFamily.InterNetwork)
            {
                return false;
            }

            // デバイス以外の値は弾く
            int[] topAddress = new int[] { 1, 0, 0, 1 };
            int[] lastAddress = new int[] { 223, 255, 255, 254 };

            var addressValue = FixAddressString(address).Split(AddressSplitChar);
            // IPAddress.TryParse also accepts short forms such as "1". FixAddressString leaves
            // those unchanged, so the split does not give 4 parts and they are rejected here.
            if (addressValue.Length != 4)
            {
                return false;
            }
            for (var i = 0; i < addressValue.Length; i++)
            {
                int newValue = Convert.ToInt32(addressValue[i]);
                if (newValue > lastAddress[i])
                {
                    return false;

                }

                if (newValue < topAddress[i])
                {
                    return false;
                }
            }

            return true;
        }

        public static bool CheckValidSubnetMask(string subnetMask)
        {
            if (!IPAddress.TryParse(subnetMask, out IPAddress mask) || mask.AddressFamily != System.Net.Sockets.AddressFamily.InterNetwork)
            {
                return false;
            }

            IEnumerable<string> addresses = FixAddressString(subnetMask).Split(AddressSplitChar);
            if (addresses.Count() != 4)
            {
                return false;
            }
            foreach (string value in addresses)
            {
                string binaryString = NumberUtils.IntegerToBinString(Convert.ToInt32(value)).PadLeft(8, '0');
                // Strips the leading ones and then the zeros; anything left means a 1 follows a 0
                // within the octet. 252 (11111100) leaves nothing and passes, while 253 (11111101)
                // leaves "1" and fails.
                string remain = binaryString.TrimStart('1').TrimStart('0');
                if (!string.IsNullOrEmpty(remain))
                {
                    return false;
                }
            }
            return true;
        }

        public static bool CheckValidDefaultGateway(string address, string subnetMask, string gateway)
        {
            if (!IPAddress.TryParse(gateway, out IPAddress gatewayAddress) || gatewayAddress.AddressFamily != System.Net.Sockets.AddressFamily.InterNetwork)
            {
                return false;
            }

            if (!CheckValidIpAddress(address) || !CheckValidSubnetMask(subnetMask))
            {
                return false;
            }

            string addressAny1 = string.Empty;
            string subnetMaskAny1 = string.Empty;
            string gatewayAny1 = string.Empty;

            IEnumerable<string> addresses = FixAddressString(address).Split(AddressSplitChar);
            foreach (string value in addresses)
            {
                addressAny1 += NumberUtils.IntegerToBinString(Convert.ToInt32(value)).PadLeft(8, '0');
            }

            IEnumerable<string> subnetMasks = FixAddressString(subnetMask).Split(AddressSplitChar);
            foreach (string value in subnetMasks)
            {
                subnetMaskAny1 += NumberUtils.IntegerToBinString(Convert.ToInt32(value)).PadLeft(8, '0');
            }

            IEnumerable<string> gatewayes = FixAddressString(gateway).Split(AddressSplitChar);
            if (gatewayes.Count() != 4)
            {
                return false;
            }
            foreach (string value in gatewayes)
            {
                gatewayAny1 += NumberUtils.IntegerToBinString(Convert.ToInt32(value)).PadLeft(8, '0');
            }
            // After trailing zeros are removed, the string's length is the number of network bits,
            // for example 24 for 255.255.255.0.
            subnetMaskAny1 = subnetMaskAny1.TrimEnd('0');

            // デフォルトゲートウェイを判定する
            if (addressAny1.Substring(0, subnetMaskAny1.Length) != gatewayAny1.Substring(0, subnetMaskAny1.Length))
            {
                return false;
            }

            return true;
        }

        public static int GetSubnetMaskLength(this string subnetMask)
        {
            var addresses = FixAddressString(subnetMask).Split(AddressSplitChar);
            int value = 0;
            bool isBreak = false;
            foreach (var address in addresses)
            {
                string binaryString = NumberUtils.IntegerToBinString(Convert.ToInt32(address)).PadLeft(8, '0');
                for (var i = 0; i <= binaryString.Length - 1; i++)
                {
                    if (binaryString.Substring(i, 1).Equals("0", StringComparison.Ordinal))
                    {
                        isBreak = true;
                        break;
                    }
                    value += 1;
                }

                if (isBreak)
                {
                    break;
                }
            }
            return value;
        }

        public static string FixAddressRange(string address, bool isSubnetMask)
        {
            var regex = new Regex(@"(?<A>\d{1,3})\.(?<B>\d{1,3})\.(?<C>\d{1,3})\.(?<D>\d{1,3})", RegexOptions.Compiled);
            var match = regex.Match(address);
            if (match.Success)
            {
                var data = new int[4];
                // IP アドレスの場合には、最上位アドレスの範囲が異なるので、特例処理を入れる。
                data[0] = isSubnetMask ? Convert.ToInt32(match.Result("${A}")).WithIn(0x100 - 1, 0x0) : Convert.ToInt32(match.Result("${A}")).WithIn(0xdf, 1);

                data[1] = Convert.ToInt32(match.Result("${B}")).WithIn(0x100 - 1, 0x0);
                data[2] = Convert.ToInt32(match.Result("${C}")).WithIn(0x100 - 1, 0x0);
                data[3] = Convert.ToInt32(match.Result("${D}")).WithIn(0x100 - 1, 0x0);

                return string.Format("{0}.{1}.{2}.{3}", data[0], data[1], data[2], data[3]);
            }

            // Input without four dotted digit groups is returned unchanged, so an incomplete entry
            // is left for later validation.
            return address;
        }

        public static string FixGridAddressValue(string value, bool isSubnetMask = false)
        {
            // Removes the "_" prompt characters first. A partly filled entry such as
            // "192.168.1.___" becomes "192.168.1.", which has no fourth group and is returned as
            // is.
            return FixAddressRange(value.Replace(AddressPromptChar, string.Empty), isSubnetMask);
        }

        /// <summary>
        /// デバイス名称で設定可能な文字かどうかチェックするメソッド
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool ValidateDeviceObjectNameSettingCharacter(string value)
        {
            // Allows only ASCII letters, digits, underscore and hyphen; the + means an empty name
            // fails.
            return Regex.IsMatch(value, @"^[0-9a-zA-Z_-]+$");
        }
    }
}
