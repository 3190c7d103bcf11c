using System;
using System.ComponentModel;
using Midarel.Extensions;

namespace Midarel.Json.Entity
{
    /// <summary>
    /// ゾーン名称設定から出力する名称
    /// </summary>
    public class ZoneNameEntity : ICloneable, IComparable
    {

        #region プロパティ

        /// <summary>
        /// ゾーンNo プロパティ
        /// </summary>
        [DefaultValue(0)]
        public int No { get; set; }

        /// <summary>
        /// 部門名称 プロパティ
        /// </summary>
        [DefaultValue("")]
        public string Name { get; set; } = string.Empty;

        /// <summary>
        /// 部門名称（後部） プロパティ
        /// </summary>
        [DefaultValue("")]
        public string AfterName { get; set; } = string.Empty;

        /// <summary>
        /// サイズ プロパティ
        /// </summary>
        [DefaultValue(1)]
        public int Size { get; set; } = 1;

        /// <summary>
        /// 一覧表示 プロパティ
        /// </summary>
        [DefaultValue(ListDisplays.Display)]
        public ListDisplays ListDisplayValidity { get; set; } = ListDisplays.Display;

        /// <summary>
        /// 集計区分 プロパティ
        /// </summary>
        /// <remarks>
        /// テナント集計を使用する際に利用
        /// </remarks>
        [DefaultValue(TallyClassifications.Tenant)]
        public TallyClassifications TallyClassification { get; set; } = TallyClassifications.Tenant;

        /// <summary>
        /// 月報テナント番号 プロパティ
        /// </summary>
        /// <remarks>検針日の変更で利用するゾーンNo情報を持つ</remarks>
        [DefaultValue(0)]
        public int MonthlyReportTenantNo { get; set; }

        #endregion

        #region 公開メソッド

        /// <summary>
        /// シリアライズを使ったDeepCopy(複製)したオブジェクトを作成する
        /// </summary>
        /// <returns>複製されたオブジェクト</returns>
        public ZoneNameEntity Clone()
        {
            // All fields are values or strings, so the copy can be renamed or renumbered freely.
            return this.CloneableClone<ZoneNameEntity>();
        }

        /// <summary>
        /// ゾーンNoを比較して返す
        /// </summary>
        /// <param name="obj">ゾーン情報</param>
        /// <returns></returns>
        public int CompareTo(object obj)
        {
            // A non-ZoneNameEntity argument, null included, is treated as equal rather than
            // raising an error.
            if (!(obj is ZoneNameEntity))
            {
                // Zero leaves such items unordered relative to this one.
                return 0;
            }

            // Ascending by zone No. Only the sign counts, so No 2 against No 5 gives -3, which
            // puts 2 first.
            var zone = (ZoneNameEntity)obj;
            // 昇順で設定
            return this.No - zone.No;
        }

        #endregion

        #region ICloneableメンバ

        /// <summary>
        /// The untyped ICloneable path gives the same copy as Clone().
        /// </summary>
        object ICloneable.Clone()
        {
            // This is the same helper as the typed Clone.
            return this.CloneableClone<ZoneNameEntity>();
        }

        #endregion

    }
}
