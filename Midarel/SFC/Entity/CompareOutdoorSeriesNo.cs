/*
 * Sorts outdoor unit capacity records. When the constructor flag is false, a series value taken
 * from the model name ranks higher series first. Ties at that step, or every pair when the flag is
 * true, fall back to horsepower ascending and then to name. There is no power consumption step.
 */
using System;
using System.Collections.Generic;
using Midarel.Entity;

namespace Midarel.SFC.Entity
{
    /// <summary>
    /// 番地
    /// </summary>
    public class CompareOutdoorSeriesNo : IComparer<OutdoorCapacity>
    {
        /// <summary>容量モデル利用フラグ。</summary>
        private bool UseCapacityModel;

        /// <summary>初期化</summary>
        /// <param name="useCapacityModel">容量モデル利用フラグ</param>
        public CompareOutdoorSeriesNo(bool useCapacityModel)
        {
            this.UseCapacityModel = useCapacityModel;
        }

        /// <summary>室外機番地比較</summary>
        /// <param name="x">室外機容量データ</param>
        /// <param name="y">室外機容量データ</param>
        /// <returns>比較結果</returns>
        public int CompareToOutdoorSeriesNo(OutdoorCapacity x, OutdoorCapacity y)
        {
            if (x == null) throw new ArgumentNullException("x");
            if (y == null) throw new ArgumentNullException("y");

            if (!this.UseCapacityModel)
            {
                int seriesX = this.GetSeriesNo(x.Name);
                int seriesY = this.GetSeriesNo(y.Name);
                if (seriesX != seriesY)
                {
                    // Y minus X puts the higher series first. For example, seriesX 49 and seriesY
                    // 52 return 3, so y sorts before x.
                    return seriesY - seriesX;
                }
            }
            if (x.HorsePower != y.HorsePower)
            {
                return x.HorsePower.CompareTo(y.HorsePower);
            }
            // The last tie-break is string.CompareTo, which compares under the current culture.
            // Equal names give 0.
            return x.Name.CompareTo(y.Name);
        }

        /// <summary>室外機番地比較</summary>
        /// <param name="x">室外機容量データ</param>
        /// <param name="y">室外機容量データ</param>
        /// <returns>比較結果</returns>
        int IComparer<OutdoorCapacity>.Compare(OutdoorCapacity x, OutdoorCapacity y)
        {
            return CompareToOutdoorSeriesNo(x, y);
        }

        /// <summary>モデル名からシリーズ番号を取得</summary>
        /// <param name="modelName">室外機モデル名</param>
        /// <returns>シリーズ番号</returns>
        private int GetSeriesNo(string modelName)
        {
            // Returns the character code of the later digit in the last adjacent digit pair, so
            // "XY-208" gives 56 for '8'. Returns -1 when no two numeric characters sit side by
            // side.
            for (int i = modelName.Length - 2; 0 <= i; i--)
            {
                char first = modelName[i];
                char second = modelName[i + 1];
                if (char.IsNumber(first) && char.IsNumber(second))
                {
                    return Convert.ToInt32(second);
                }
            }
            return -1;
        }
    }
}
