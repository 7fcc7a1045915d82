using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace PDS.Geo.Core
{
    public static class SolvaVanUtils
    {
        /// <summary>
        /// Returns the keyword trimmed of surrounding white space and in upper case
        /// </summary>
        /// <param name="inKeyword"></param>
        /// <returns></returns>
        public static string FixKeyword(string inKeyword)
        {
            // Invariant casing, so keywords compare the same under any current culture.
            return inKeyword.Trim().ToUpperInvariant();
        }

        /// <summary>
        /// Returns the number in the value (invariant culture, optional sign and exponent), or null if it is not a number
        /// </summary>
        /// <param name="inValue"></param>
        /// <returns></returns>
        public static double? StringtoDoubleNull(string inValue)
        {
            string s = inValue.Trim();
            // The pattern accepts forms like "1.", ".5" and "1.5E+03" and rejects text that
            // Double.Parse might still take, such as "NaN" or "Infinity".
            if (!Regex.IsMatch(s, "^[+-]?([0-9]+\\.?[0-9]*|\\.[0-9]+)([eE][+-]?[0-9]+)?$"))
                return null;
            // Invariant culture, so "1.5" reads as one and a half even under a comma-decimal
            // culture.
            return Double.Parse(s, NumberStyles.Float, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Reads a PDS time, YYYY-MM-DD or YYYY-DDD, optionally followed by Thh:mm[:ss[.fff]] and Z, as a UTC DateTime
        /// </summary>
        /// <param name="inValue"></param>
        /// <param name="outUTC"></param>
        /// <returns>False if the value is not such a time</returns>
        public static bool UTCFormatToDateTime(string inValue, out DateTime outUTC)
        {
            outUTC = DateTime.MinValue;
            TimeSpan ts = TimeSpan.Zero;
            // Group 1 is the year, groups 2 and 3 month and day, group 4 the day of year, group 5
            // the time.
            Match m = Regex.Match(inValue.Trim(), "^([0-9]{4})-(?:([0-9]{2})-([0-9]{2})|([0-9]{3}))(?:T([0-9]{2}:[0-9]{2}(?::[0-9]{2}(?:\\.[0-9]+)?)?))?Z?$");
            // TimeSpan.TryParse fails on an hour of 24 or a minute of 60, so such times are
            // rejected.
            if (!m.Success || (m.Groups[5].Success && !TimeSpan.TryParse(m.Groups[5].Value, CultureInfo.InvariantCulture, out ts)))
                return false;
            try
            {
                int year = Int32.Parse(m.Groups[1].Value);
                DateTime rt;
                if (m.Groups[4].Success)
                    rt = new DateTime(year, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddDays(Int32.Parse(m.Groups[4].Value) - 1);
                else
                    rt = new DateTime(year, Int32.Parse(m.Groups[2].Value), Int32.Parse(m.Groups[3].Value), 0, 0, 0, DateTimeKind.Utc);
                // An out-of-range day of year rolls into another year: "2003-366" lands in 2004
                // and "2004-000" in 2003, so both are rejected.
                if (rt.Year != year)
                    return false;
                outUTC = rt + ts;
                return true;
            }
            catch (ArgumentOutOfRangeException)
            {
                // An impossible month or day, such as 13-45, throws here and counts as not a time.
                return false;
            }
        }
    }
}
