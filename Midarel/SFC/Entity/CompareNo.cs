/*
 * Sorts indoor settings by No, ascending. The explicit IComparer<IndoorSetting> method forwards to
 * the public one, and a null argument throws ArgumentNullException.
 */
using System;
using System.Collections.Generic;
using Midarel.Entity;

namespace Midarel.SFC.Entity
{
    /// <summary>
    /// 番地
    /// </summary>
    public class CompareNo : IComparer<IndoorSetting>
    {
        /// <summary>
        /// 内機番地比較
        /// </summary>
        /// <param name="x">内機番地</param>
        /// <param name="y">内機番地</param>
        /// <returns></returns>
        public int CompareToNo(IndoorSetting x, IndoorSetting y)
        {
            if (x == null) throw new ArgumentNullException("x");
            if (y == null) throw new ArgumentNullException("y");

            // The difference carries the sign. For example, No 3 against No 5 returns -2, so 3
            // sorts first.
            return x.No - y.No;
        }

        int IComparer<IndoorSetting>.Compare(IndoorSetting x, IndoorSetting y)
        {
            return CompareToNo(x, y);
        }
    }
}
