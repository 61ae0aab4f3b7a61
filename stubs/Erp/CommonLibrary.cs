// Stand-in for the maker's DPA.CommonLibrary: the helpers this project calls.
using System;
using System.Globalization;

namespace DPA.CommonLibrary
{
    public static class AHelper
    {
        static readonly PersianCalendar persian = new PersianCalendar();

        /// <summary>The Shamsi (Persian calendar) date as "yyyy/MM/dd".</summary>
        public static string ToShamsi(DateTime date)
        {
            return string.Format("{0:0000}/{1:00}/{2:00}", persian.GetYear(date), persian.GetMonth(date), persian.GetDayOfMonth(date));
        }
    }

    /// <summary>Parsing helpers on strings: each returns the fallback when the text does not parse.</summary>
    public static class StringExtensions
    {
        public static Guid ToGuid(this string value)
        {
            Guid result;
            return Guid.TryParse(value, out result) ? result : Guid.Empty;
        }

        public static decimal ToDecimal(this string value)
        {
            decimal result;
            return decimal.TryParse(value, NumberStyles.Any, CultureInfo.InvariantCulture, out result) ? result : 0;
        }

        public static long ToLong(this string value)
        {
            long result;
            return long.TryParse(value, NumberStyles.Any, CultureInfo.InvariantCulture, out result) ? result : 0;
        }

        public static int ToInt(this string value)
        {
            int result;
            return int.TryParse(value, NumberStyles.Any, CultureInfo.InvariantCulture, out result) ? result : 0;
        }

        public static bool ToBool(this string value)
        {
            bool result;
            if (bool.TryParse(value, out result)) return result;
            return value == "1";
        }
    }
}
