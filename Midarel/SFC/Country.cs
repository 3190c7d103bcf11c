/*
 * Keeps one process-wide country choice in a static property. The Is* checks compare it with one
 * CountryTypes value each, and the Set* methods overwrite it, so every reader sees whatever was
 * set last.
 */
using Midarel.SFC;

namespace Midarel.SFC
{
    public class Country
    {
        /// <summary>
        /// There is no initializer, so until a Set method runs this holds the default value of
        /// CountryTypes.
        /// </summary>
        public static CountryTypes Current { get; set; }
        public static bool IsOther => Current == CountryTypes.Other;
        public static bool IsJapan => Current == CountryTypes.Japan;
        public static bool IsNorthAmerica => Current == CountryTypes.NorthAmerica;
        public static bool IsCarrier => Current == CountryTypes.Carrier;
        public static void SetOther() => Current = CountryTypes.Other;
        public static void SetJapan() => Current = CountryTypes.Japan;
        public static void SetNorthAmerica() => Current = CountryTypes.NorthAmerica;
        public static void SetCarrier() => Current = CountryTypes.Carrier;
    }
}
