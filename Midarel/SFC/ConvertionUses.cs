using System;

namespace Midarel.SFC
{
    /// <summary>
    /// データ変換での機種の用途（いずれかの Source が立っていれば変換元にできる）
    /// </summary>
    [Flags]
    public enum ConvertionUses
    {
        /// <summary>変換に使わない</summary>
        None = 0,

        /// <summary>変換元</summary>
        Source = 1,

        /// <summary>変換元（第 2 系列）</summary>
        Source2 = 2,

        /// <summary>変換元（第 3 系列）</summary>
        Source3 = 4
    }
}
