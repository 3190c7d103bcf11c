/*
 * Validates the shown rows of the server grid. For servers whose addresses are set by hand, the IP
 * address and subnet mask are required and must be valid. Default gateway and DNS are optional but
 * must be valid when filled in. Each server's TCS-Net, digital I/O and pulse counts must fit
 * within the length of the matching interface array. After the row loop, non-empty IP addresses
 * are checked for duplicates across all rows.
 */
using System.Collections.Generic;
using System.Linq;
using Midarel.Entity;
using Midarel.SFC.UI.Forms.Control;
using Midarel.SFC.Utilities;

namespace Midarel.SFC.Checker
{
    /// <summary>
    /// サーバー（サーバーのグリッドの行の ServerSetting）の入力を検査するクラスです。
    /// </summary>
    /// <remarks>
    /// 共通の規則に加えて、アドレスを手動で設定するサーバーの IP アドレス・サブネット マスクが入力されていて正しいこと、
    /// デフォルト ゲートウェイ・DNS が入力されていれば正しいこと、IP アドレスがほかのサーバーと重複しないこと、
    /// インターフェースの使用数がサーバーの持つインターフェースの数以内であることを検査します。
    /// </remarks>
    public class ServerChecker : AbstractChecker<ServerGridView, ServerSetting>
    {
        /// <summary>
        /// 検査するサーバーのグリッドと設定を指定して初期化します。
        /// </summary>
        /// <param name="view">サーバーのグリッド ビュー。</param>
        /// <param name="settings">設定。</param>
        public ServerChecker(ServerGridView view, Settings settings)
            : base(view, settings)
        {
        }

        /// <summary>
        /// ネットワークの設定とインターフェースの使用数を検査します。
        /// </summary>
        /// <param name="rows">表示されている行の位置と要素。</param>
        protected override void CheckRows(IList<KeyValuePair<int, ServerSetting>> rows)
        {
            foreach (var row in rows)
            {
                var server = row.Value;

                // アドレスを自動で取得するサーバーは、アドレスを入力しない
                var manual = !this.IsShown("AddressSettingType") || server.AddressSettingType == SettingMethodType.Manual;
                // When the setting type column is hidden, every server is treated as manual, so
                // its addresses are still checked.
                if (manual)
                {
                    this.CheckAddress("IPAddress", row.Key, server.IPAddress, true, StringUtility.CheckValidIpAddress);
                    this.CheckAddress("SubnetMask", row.Key, server.SubnetMask, true, StringUtility.CheckValidSubnetMask);
                    // The gateway check also receives the row's IP address and subnet mask, so it
                    // is judged against this server's own network settings.
                    this.CheckAddress("DefaultGateway", row.Key, server.DefaultGateway, false,
                        gateway => StringUtility.CheckValidDefaultGateway(server.IPAddress, server.SubnetMask, gateway));
                    this.CheckAddress("Dns", row.Key, server.Dns, false, StringUtility.CheckValidIpAddress);
                }

                // A null interface array gives an upper bound of 0.
                this.CheckRange("TcsNetCount", row.Key, server.TcsNetCount, 0, server.TcsNetInterface?.Length ?? 0);
                this.CheckRange("DigitalIOCount", row.Key, server.DigitalIOCount, 0, server.DigitalIOInterface?.Length ?? 0);
                this.CheckRange("PulseCount", row.Key, server.PulseCount, 0, server.PulseInterface?.Length ?? 0);
            }

            // 手動で設定した IP アドレスは、サーバーごとに異なること
            this.CheckDuplicate("IPAddress", rows.Where(r => !string.IsNullOrEmpty(r.Value.IPAddress)), s => s.IPAddress.FixAddressString());
        }

        /// <summary>
        /// 表示されているアドレスの列を検査します。
        /// </summary>
        /// <param name="key">列のキー。</param>
        /// <param name="row">行の位置。</param>
        /// <param name="value">アドレス。</param>
        /// <param name="required">入力が必須か。</param>
        /// <param name="isValid">アドレスが正しいかを判定する関数。</param>
        private void CheckAddress(string key, int row, string value, bool required, System.Func<string, bool> isValid)
        {
            // A hidden column is never checked, even when required is true.
            if (!this.IsShown(key))
            {
                return;
            }

            // An empty value fails only when it is required. It returns before isValid runs, so
            // validators never see an empty string.
            if (string.IsNullOrEmpty(value))
            {
                if (required)
                {
                    this.Fail(RequiredMessageID, key, row);
                }

                return;
            }

            // Any value that is not empty and does not pass isValid gets the general invalid input
            // message M1805.
            if (!isValid(value))
            {
                this.Fail(MessageID.M1805, key, row);
            }
        }
    }
}
