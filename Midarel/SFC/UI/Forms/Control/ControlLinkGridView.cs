/*
 * Edits control-communication links, using the settings' Links list itself as the item source and
 * keeping one blank link at its end. SetValue appends a blank link when the last one is not blank.
 * OnValueEdited appends another, deferred, once an edit fills in that last link. New links take
 * the highest existing No plus one. ValidateGrid checks only links that have an IO function.
 */
using System;
using System.Linq;
using Infragistics.Win.UltraWinGrid;
using Midarel.Entity;
using VALRIVIA.Framework.Globalization.Localizer;

namespace Midarel.SFC.UI.Forms.Control
{
    /// <summary>
    /// 制御通信（BACnet）のリンク（設定の ControlCommunicationSetting.Links）を表示・編集するグリッド ビューです。
    /// 1 行が他の制御装置の 1 信号で、信号を持つ装置（相手装置の番号）・信号番号・信号の論理・結び付ける入出力機能を編集します。
    /// 最後の行はいつも空きのリンクで、そこに入力すると次の空きのリンクを加えます。
    /// </summary>
    public class ControlLinkGridView : AbstractAccessorGridView<ControlLinkEntity>
    {
        /// <summary>
        /// 室内機に結び付けられる入出力機能（室内機の制御設定の種類）
        /// </summary>
        private static readonly ResourceItem[] Functions =
        {
            new ResourceItem("なし", IOFunctions.None),
            new ResourceItem("デマンド", IOFunctions.Demand),
            new ResourceItem("火災", IOFunctions.FireAlarm),
            new ResourceItem("停電", IOFunctions.PowerOutage),
            new ResourceItem("防犯", IOFunctions.Security),
            new ResourceItem("自家発電", IOFunctions.PrivatePowerGeneration),
            new ResourceItem("一般", IOFunctions.General),
        };

        /// <summary>
        /// 室内機の制御設定の種類（リンクの入出力機能や信号）が変わったときに発生します。
        /// </summary>
        public event EventHandler ControlIndoorCategoryChanged;

        /// <summary>
        /// 設定のリンクを行にして表示します。最後が空きのリンクでなければ空きのリンクを加えます。
        /// </summary>
        public override void SetValue()
        {
            var links = this.Settings.ControlCommunicationSetting.Links;
            // This adds to the settings list itself, so the blank link is a real entry in Links,
            // not only a grid row.
            if (links.Count == 0 || !IsBlank(links[links.Count - 1]))
            {
                links.Add(this.CreateLink());
            }

            this.SetItems(links);
        }

        /// <summary>
        /// 編集中の入力を確定してから、入出力機能を結び付けたリンクを検査します。
        /// 信号を持つ装置は相手装置に登録された番号で、同じ装置の同じ信号を二度結び付けることはできません。
        /// </summary>
        /// <exception cref="InadequateInputGridException">正しくない入力があった場合。</exception>
        public override void ValidateGrid()
        {
            base.ValidateGrid();

            var partners = this.Settings.ControlCommunicationSetting.Partners;
            var links = this.Settings.ControlCommunicationSetting.Links;
            for (var i = 0; i < links.Count; i++)
            {
                var link = links[i];
                // Links with no function, including the trailing blank one, are skipped whatever
                // their server or signal numbers.
                if (link.IOFunction == IOFunctions.None)
                {
                    continue;
                }

                // ServerNo must equal the No of some entry in Partners.
                if (!partners.Any(x => x.No == link.ServerNo))
                {
                    throw new InadequateInputGridException("信号を持つ装置は、相手装置に登録した番号を入力してください。", this.Grid, this.Grid.Columns["ServerNo"].Index, i);
                }

                if (link.SignalNo <= 0)
                {
                    throw new InadequateInputGridException("信号番号を入力してください。", this.Grid, this.Grid.Columns["SignalNo"].Index, i);
                }

                // Only earlier links that have a function are compared, so the later link of a
                // duplicate pair is reported.
                if (links.Take(i).Any(x => x.IOFunction != IOFunctions.None && x.ServerNo == link.ServerNo && x.SignalNo == link.SignalNo))
                {
                    throw new InadequateInputGridException("同じ装置の同じ信号が、ほかのリンクに設定されています。", this.Grid, this.Grid.Columns["SignalNo"].Index, i);
                }
            }
        }

        /// <summary>
        /// リンク番号（編集不可）・装置・信号番号・信号の論理・入出力機能の列を作ります。
        /// </summary>
        protected override void InitializeColumns()
        {
            this.AddColumn("No", "No.", x => x.No);
            // MinValue 0 keeps server and signal numbers from going negative; 0 is what IsBlank
            // treats as empty.
            this.AddColumn("ServerNo", "装置", x => x.ServerNo, (x, v) => x.ServerNo = v).MinValue = 0;
            this.AddColumn("SignalNo", "信号番号", x => x.SignalNo, (x, v) => x.SignalNo = v).MinValue = 0;
            this.AddComboColumn(
                "GeneralSignal",
                "信号の論理",
                new[] { new ResourceItem("負論理", SignalLogics.Negative), new ResourceItem("正論理", SignalLogics.Positive) },
                x => x.GeneralSignal,
                (x, v) => x.GeneralSignal = v);
            this.AddComboColumn("IOFunction", "入出力機能", Functions, x => x.IOFunction, (x, v) => x.IOFunction = v);
        }

        /// <summary>
        /// 空きのリンク（番号は今の最大の番号の次）を作ります。
        /// </summary>
        /// <returns>新しいリンク。</returns>
        protected override object CreateItem()
        {
            // Delegates to CreateLink, so items created here get the same next number.
            return this.CreateLink();
        }

        /// <summary>
        /// リンクの装置・信号・入出力機能が変わったら ControlIndoorCategoryChanged を発生させます。
        /// 最後の空きのリンクに入力したら、次の空きのリンクを加えます。
        /// </summary>
        /// <param name="row">行。</param>
        /// <param name="key">列のキー。</param>
        /// <param name="item">行が表すリンク。</param>
        protected override void OnValueEdited(UltraGridRow row, string key, ControlLinkEntity item)
        {
            // Raised on every edited value, whatever the column, before the blank-link check.
            this.ControlIndoorCategoryChanged?.Invoke(this, EventArgs.Empty);

            // A new blank link is scheduled when the edit has just filled the last blank link, and
            // also when the list is empty.
            if (!this.IsLastLinkBlank())
            {
                // The row is added after the edit ends, since the grid cannot move the active cell
                // from inside its own value-changed event.
                this.BeginInvoke((Action)(() =>
                {
                    // Checked again because a blank link may already have been added before the
                    // deferred call runs.
                    if (!this.IsLastLinkBlank())
                    {
                        this.Add();
                    }
                }));
            }
        }

        /// <summary>
        /// 最後のリンクが空きのリンクかを判定します。
        /// </summary>
        private bool IsLastLinkBlank()
        {
            var links = this.Settings.ControlCommunicationSetting.Links;
            return links.Count > 0 && IsBlank(links[links.Count - 1]);
        }

        /// <summary>
        /// 空きのリンク（番号は今の最大の番号の次）を作ります。
        /// </summary>
        private ControlLinkEntity CreateLink()
        {
            var links = this.Settings.ControlCommunicationSetting.Links;
            // Uses the maximum plus one rather than the count plus one, so gaps never cause a
            // number to be reused; for example, numbers 1, 2 and 5 give 6.
            return new ControlLinkEntity { No = links.Count == 0 ? 1 : links.Max(x => x.No) + 1 };
        }

        /// <summary>
        /// 何も入力していないリンクかを判定します。
        /// </summary>
        private static bool IsBlank(ControlLinkEntity link)
        {
            // No and GeneralSignal are ignored, so a link whose only change is its signal logic
            // still counts as blank.
            return link.ServerNo == 0 && link.SignalNo == 0 && link.IOFunction == IOFunctions.None;
        }
    }
}
