// Stand-in for the maker's conversion library (Brinolor.Common.PanConvert), written from its callers.
using System;
using System.Globalization;
using System.Text;

namespace Brinolor.Common.PanConvert
{
    /// <summary>
    /// Dates as the database keeps them (decimal yyyyMMdd), as DateTime and as text, and numbers in Chinese.
    /// </summary>
    public static class DateCon
    {
        private const string Digits = "〇一二三四五六七八九";

        /// <summary>yyyyMMdd number to DateTime.</summary>
        public static DateTime FormatDate(decimal date)
        {
            return DateTime.ParseExact(decimal.Truncate(date).ToString(CultureInfo.InvariantCulture), "yyyyMMdd", CultureInfo.InvariantCulture);
        }

        /// <summary>yyyyMMdd number to the text "yyyy-MM-dd".</summary>
        public static string FormatDate2(decimal date)
        {
            return FormatDate(date).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
        }

        /// <summary>DateTime to the text "yyyyMMdd", as the database keeps it.</summary>
        public static string FormatDate2(DateTime date)
        {
            return date.ToString("yyyyMMdd", CultureInfo.InvariantCulture);
        }

        /// <summary>The text of a yyyyMMdd number to "yyyy-MM-dd"; empty stays empty.</summary>
        public static string FormatDate2(string date)
        {
            return date.Trim() == string.Empty ? string.Empty : FormatDate2(Convert.ToDecimal(date, CultureInfo.InvariantCulture));
        }

        /// <summary>DateTime to the yyyyMMdd number.</summary>
        public static decimal FormatDate3(DateTime date)
        {
            return Convert.ToDecimal(FormatDate2(date), CultureInfo.InvariantCulture);
        }

        public static string GetYearFirstDay(DateTime date)
        {
            return date.Year.ToString(CultureInfo.InvariantCulture) + "-01-01";
        }

        public static string GetYearLastDay(DateTime date)
        {
            return date.Year.ToString(CultureInfo.InvariantCulture) + "-12-31";
        }

        /// <summary>A date written in Chinese: 二〇二六年十二月十三日.</summary>
        public static string dateToUpper(DateTime date)
        {
            return numstroUpper(date.Year) + "年" + quantityoUpper(date.Month) + "月" + quantityoUpper(date.Day) + "日";
        }

        public static string dateToUpper(decimal date)
        {
            return dateToUpper(FormatDate(date));
        }

        /// <summary>A quantity in Chinese: 3 → 三, 12 → 十二, 25 → 二十五, 100 → 一百.</summary>
        public static string quantityoUpper(int number)
        {
            if (number < 10)
            {
                return Digits[number].ToString();
            }
            if (number < 100)
            {
                return (number / 10 == 1 ? string.Empty : Digits[number / 10].ToString()) + "十" + (number % 10 == 0 ? string.Empty : Digits[number % 10].ToString());
            }
            int rest = number % 100;
            return Digits[number / 100 % 10].ToString() + "百" + (rest == 0 ? string.Empty : (rest < 10 ? "零" : string.Empty) + (rest < 20 && rest >= 10 ? "一" : string.Empty) + quantityoUpper(rest));
        }

        /// <summary>A number digit by digit in Chinese: 2026 → 二〇二六.</summary>
        public static string numstroUpper(int number)
        {
            StringBuilder text = new StringBuilder();
            foreach (char c in number.ToString(CultureInfo.InvariantCulture))
            {
                text.Append(char.IsDigit(c) ? Digits[c - '0'] : c);
            }
            return text.ToString();
        }

        public static string numtoUpper(decimal number)
        {
            return numstroUpper(Convert.ToInt32(decimal.Truncate(number)));
        }

        public static string numtoUpper<T>(T number)
        {
            return numtoUpper(Convert.ToDecimal(number, CultureInfo.InvariantCulture));
        }
    }
}
