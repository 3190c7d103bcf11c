/*
 * Supplies the pulse-specific parts of the channel grid defined in AbstractChannelGridView. These
 * are the extra pulse-constant column, which built-in and server interfaces feed the rows, how
 * many server interfaces are used, which functions may be chosen, and when the constant column is
 * hidden. The base class calls these overrides; this class keeps no state of its own.
 */
using System.Windows.Forms;
using Midarel.Entity;
using Midarel.SFC.Extensions;

namespace Midarel.SFC.UI.Forms.Control
{
    /// <summary>
    /// パルス入力のチャンネル（コントローラ内蔵IO の接点と、対象のサーバーのパルス インターフェースのチャンネル）を
    /// 表示・編集するグリッド ビューです。機能にはパルスで数える機能を選び、パルス定数を使う設定ならパルス定数も編集します。
    /// </summary>
    public class PulseGridView : AbstractChannelGridView
    {
        #region Methods

        /// <summary>
        /// パルス定数の列を作ります。
        /// </summary>
        protected override void InitializeChannelColumns()
        {
            this.Grid.Columns.Add(new DataGridViewTextBoxColumn { Name = "PulseConstants", DataPropertyName = "PulseConstants", HeaderText = "パルス定数", Width = 90 });
            // Pulse constants of 0 or more are accepted. No upper limit is set here.
            this.Grid.GetColumn("PulseConstants").MinValue = 0d;
        }

        /// <inheritdoc/>
        protected override RelayInterface[] GetBuiltInInterfaces()
        {
            return this.Settings.ControllerBuildInSetting.IOInterfacePulse;
        }

        /// <inheritdoc/>
        protected override RelayInterface[] GetPairBuiltInInterfaces()
        {
            // The pair interfaces are the general built-in IO interfaces, while
            // GetBuiltInInterfaces returns the pulse ones.
            return this.Settings.ControllerBuildInSetting.IOInterface;
        }

        /// <summary>
        /// 対象のサーバーのパルス インターフェース（日本のタッチパネル系はコントローラ内蔵設定の固定のインターフェース）を取得します。
        /// </summary>
        /// <param name="server">対象のサーバー。</param>
        /// <returns>インターフェースの配列。</returns>
        protected override RelayInterface[] GetServerInterfaces(ServerSetting server)
        {
            // The server argument is not used, so every server gets the same array from the
            // settings.
            return this.Settings.ServerPulseInterface();
        }

        /// <inheritdoc/>
        protected override int GetServerInterfaceCount(ServerSetting server)
        {
            // Unlike the interface array, the count is taken from each server.
            return server.PulseCount;
        }

        /// <summary>
        /// パルスで数える機能（IsPulseFunction）を選べます。
        /// </summary>
        /// <param name="function">機能。</param>
        /// <returns>選べる場合は true。</returns>
        protected override bool IsSelectableFunction(IOFunctions function)
        {
            return function.IsPulseFunction();
        }

        /// <summary>
        /// パルス定数は、システムの設定でパルス定数を使う（SystemSetting.PulseConstants を許可している）場合だけ表示します。
        /// </summary>
        /// <param name="key">列のキー。</param>
        /// <returns>隠す場合は true。</returns>
        protected override bool IsHiddenColumn(string key)
        {
            // Only the pulse-constant column can be hidden by this override; every other key
            // returns false.
            return key == "PulseConstants" && !this.Settings.SystemSetting.PulseConstants.IsAllow();
        }

        #endregion
    }
}
