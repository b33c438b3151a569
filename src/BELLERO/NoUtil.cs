/*
 * Converts between text, doubles and scaled integers that store a fixed number of decimal places,
 * so 12.34 with two places is kept as 1234. ParseNo and FormatD round through RoundD, and FormatNo
 * turns such an integer back into text digit by digit.
 */
using System;
using System.Linq;
using System.Text;

namespace BELLERO
{
    /// <summary>
    /// ナンバーのなんか
    /// </summary>
    public class NoUtil
    {
        #region parse

        public static int ParseInt(string text, int defaultValue)
        {
            try
            {
                // Any parse failure, including null or overflow, yields defaultValue.
                return int.Parse(text);
            }
            catch
            {
                return defaultValue;
            }
        }

        /// <summary>
        /// 小数点以下の指定桁のナンバー(n倍された整数）を返す
        /// </summary>
        public static int ParseNo(string text, int nDecimalPlace)
        {
            // double.Parse follows the current culture; "1.25" with 2 places gives 125.
            double d = double.Parse(text);
            return RoundD(d, nDecimalPlace);
        }

        /// <summary>
        /// 小数点以下の指定桁のナンバー(n倍された整数）を返す
        /// </summary>
        public static int ParseNo(string text, int nDecimalPlace, int defaultValue)
        {
            try
            {
                return ParseNo(text, nDecimalPlace); ;
            }
            catch
            {
                return defaultValue;
            }
        }

        #endregion

        #region round

        /// <summary>
        /// 小数点以下の指定桁のナンバー(n倍された整数）を返す
        /// </summary>
        public static int RoundD(double value, int nDecimalPlace)
        {
            // Adds 0.5 and then rounds down. 2.346 with 2 places gives 234.6 + 0.5,
            // which becomes 235. -1.006 gives -100.6 + 0.5, which becomes -101.
            return (int)Math.Floor(value * Math.Pow(10, nDecimalPlace) + 0.5);
        }

        #endregion

        #region format

        public static string FormatD(double value, int nDecimalPlace, bool bAlwaysDecimal)
        {
            int n = RoundD(value, nDecimalPlace);
            return FormatNo(n, nDecimalPlace, bAlwaysDecimal);
        }

        public static string FormatNo(int n)
        {
            return FormatNo(n, 0, false);
        }

        public static string FormatNo(int n, int nDecimalPlace, bool bAlwaysDecimal)
        {
            // Worked case n=1205, 2 places, bAlwaysDecimal false: scale 100 gives integer 12 and
            // fragment 5. Digits 0 and 5 then follow the point, giving "12.05".
            int scale = (int)Math.Pow(10, nDecimalPlace);

            int integer = n / scale;
            int fragment = Math.Abs(n % scale);

            StringBuilder sb = new StringBuilder();
            // The sign is written separately because integer division truncates toward zero: n=-5
            // with one place has integer 0, and the result is "-0.5".
            if (n < 0) { sb.Append("-"); }
            sb.Append(Math.Abs(integer));
            if (nDecimalPlace != 0)
            {
                if (fragment != 0 || bAlwaysDecimal)
                {
                    sb.Append(".");
                    scale /= 10;
                    while (scale > 0)
                    {
                        // Without bAlwaysDecimal trailing zeros are dropped, so 1210 with 2 places
                        // gives "12.1" and 1200 gives "12". With it they give "12.10" and "12.00".
                        if (!bAlwaysDecimal && fragment == 0)
                        {
                            break;
                        }
                        integer = fragment / scale;
                        fragment = fragment % scale;
                        sb.Append(integer.ToString());
                        scale /= 10;
                    }
                }
            }

            return sb.ToString();
        }

        public static void CheckFormatNo(int n, int nDecimalPlace, bool bAlwaysDecimal)
        {
            Log.Puts(n + ", " + nDecimalPlace + ", " + bAlwaysDecimal + " : " + NoUtil.FormatNo(n, nDecimalPlace, bAlwaysDecimal));
        }

        /// <summary>
        /// Logs every value in the list at 0, 1 and 2 places, positive and negative, with both
        /// bAlwaysDecimal settings, through Log.Puts.
        /// </summary>
        public static void CheckFormatNo()
        {
            int[] list = { 1234, 1230, 1200, 1000, 123, 120, 100, 12, 10, 1, 0 };
            for (int i = 0; i < list.Length; i++)
            {
                for (int d = 0; d < 3; d++)
                {
                    CheckFormatNo(list[i], d, true);
                    CheckFormatNo(-list[i], d, true);
                    CheckFormatNo(list[i], d, false);
                    CheckFormatNo(-list[i], d, false);
                }
            }
        }

        #endregion
    }
}
