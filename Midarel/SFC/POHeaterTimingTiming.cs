namespace Midarel.SFC
{
    /// <summary>
    /// 室外機ヒーターの計上タイミング（係数計算のヒーター番号に渡す値）
    /// </summary>
    public static class POHeaterTimingTiming
    {
        /// <summary>
        /// タイミングを指定しない。ヒーター番号 0 として渡り、室外機機種のクランクケースヒーター番号が使われる。
        /// </summary>
        public const int NotUse = 0;
    }
}
