using System;

namespace ValneTec.MVC.DravoZa.Data.Common
{
    public static class GenerateUtil
    {
        /// <summary>
        /// Hàm thực hiện việc lấy ID thỏa mãn theo quy luật của bộ phận Kinh doanh.
        /// </summary>
        /// <param name="preString">Chuỗi ký tự đầu, ví dụ như SP cho sản phẩm</param>
        /// <param name="maxValue">Giá trị lớn nhất theo câu truy vấn cơ sở dữ liệu</param>
        /// <param name="length">Độ dài của giá trị sau dấu "-"</param>
        /// <returns>Giá trị Id mới theo quy luật mà bộ phận KD y/c.</returns>
        public static string CheckLetter(string preString, string maxValue, int length)
        {
            string year = System.DateTime.Now.Year.ToString().Substring(2, 2);
            string month = System.DateTime.Now.Month.ToString();

            if (Convert.ToInt32(month) <= 9)
            {
                month = "0" + month;
            }

            string zero;
            if (String.IsNullOrEmpty(maxValue))
            {
                zero = "1";
                while (zero.Length < length)
                {
                    zero = "0" + zero;
                }
                // With no previous code, the result is preString, yymm and a counter of 1 padded
                // to length. For example, "SP" with length 4 gives "SP" + yymm + "-0001".
                return preString + year + month + "-" + zero;
            }

            // The prefix is taken from maxValue, not preString. It is everything before the four
            // yymm digits that precede the first "-". maxValue needs at least four characters
            // before "-", or Substring throws.
            string preStr = maxValue.Substring(0, maxValue.IndexOf("-") - 4);
            string postStr = maxValue.Substring(maxValue.IndexOf("-") + 1);
            string midStr = maxValue.Substring(maxValue.IndexOf("-") - 4, 4);

            string currentMonth = midStr.Substring(2, 2);
            string ttsp = postStr;

            // Only the month digits of maxValue are compared. A match continues the counter;
            // otherwise it restarts at 1. Both branches keep maxValue's counter width, so length
            // is used only when maxValue is empty.
            if (currentMonth == month)
            {
                var giaTri = Convert.ToInt32(postStr);
                // Example: counter "0041" becomes "0042", and "9999" becomes "10000" because
                // padding never trims. A non-numeric counter makes Convert.ToInt32 throw.
                postStr = Convert.ToString(giaTri + 1);

                while (postStr.Length < ttsp.Length)
                {
                    postStr = "0" + postStr;
                }
            }
            else
            {
                postStr = "1";
                while (postStr.Length < ttsp.Length)
                {
                    postStr = "0" + postStr;
                }
            }

            return preStr + year + month + "-" + postStr;
        }


        /// <summary>
        /// Hàm thực hiện việc lấy ID thỏa mãn theo quy luật của bộ phận Kinh doanh.
        /// </summary>
        /// <param name="preString">Chuỗi ký tự đầu, ví dụ như SP cho sản phẩm</param>
        /// <param name="maxValue">Giá trị lớn nhất theo câu truy vấn cơ sở dữ liệu</param>
        /// <param name="length">Độ dài của giá trị sau dấu "-"</param>
        /// <returns>Giá trị Id mới theo quy luật mà bộ phận KD y/c.</returns>
        public static string CheckLetterPNV(string preString, string maxValue, int length)
        {
            if (String.IsNullOrEmpty(maxValue))
            {
                var value = "1";
                while (value.Length < length)
                {
                    value = "0" + value;
                }
                return preString + "-" + value;
            }
            else
            {
                // The counter is whatever follows the first "-". The new code uses preString, not
                // the prefix found in maxValue.
                string postStr = maxValue.Substring(maxValue.IndexOf("-") + 1);
                string ttsp = postStr;
                var giaTri = Convert.ToInt32(postStr);
                postStr = Convert.ToString(giaTri + 1);

                while (postStr.Length < ttsp.Length)
                {
                    postStr = "0" + postStr;
                }

                return preString + "-" + postStr;
            }
        }

        #region Định dạng số
        public static string FormatDecimal
        {
            get
            {
                // Group separators with no decimal places.
                return "#,#0";
            }
        }

        public static double ConvertDouble(decimal? value)
        {
            if (value.HasValue)
                return Double.Parse(value.Value.ToString());
            return 0;
        }

        public static double? ConvertDoubleNullable(decimal? value)
        {
            if (value.HasValue)
                return (double)value.Value;
            return null;
        }

        public static decimal? ConvertDecimalNullable(double? value)
        {
            // The explicit cast throws OverflowException for NaN, infinity or magnitudes beyond
            // decimal's range.
            if (value.HasValue)
                return (decimal)value.Value;
            return null;
        }

        public static int? ConvertIntNullable(int? value)
        {
            if (value.HasValue)
                return value.Value;
            return null;
        }

        public static decimal? ConvertDecimalNullable(int? value)
        {
            if (value.HasValue)
                return (decimal)value.Value;
            return null;
        }

        public static int ConvertInt(decimal? value)
        {
            // This goes through text, so only whole values parse. A decimal that formats with a
            // fractional part, such as 2.5m or 2.0m, makes Int32.Parse throw.
            if (value.HasValue)
                return Int32.Parse(value.Value.ToString());
            return 0;
        }
        #endregion

        public static DateTime GetFullDateTime(string dateTimeString)
        {
            if (String.IsNullOrEmpty(dateTimeString))
                return DateTime.Now;

            DateTime temp;
            try
            {
                // With a null provider, the "/" in the pattern matches the current culture's date
                // separator. Unparseable input falls back to today.
                temp = DateTime.ParseExact(dateTimeString, "dd/MM/yyyy", null);
            }
            catch
            {
                temp = DateTime.Now;
            }

            // Only the parsed date is kept; the time of day comes from the clock.
            return new DateTime(temp.Year, temp.Month, temp.Day,
                DateTime.Now.Hour, DateTime.Now.Minute, DateTime.Now.Second, DateTime.Now.Millisecond);
        }

        /// <summary>
        /// Hàm dùng để lấy string hiển thị của Enum
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string GetDescriptionEnum(Enum value)
        {
            // value must be a single defined member. For an undefined number or combined flags,
            // GetField returns null and the next line throws.
            var fi = value.GetType().GetField(value.ToString());
            var attributes =
                (System.ComponentModel.DescriptionAttribute[])
                fi.GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), false);
            if (attributes.Length > 0)
                return attributes[0].Description;
            else
                return value.ToString();
        }

        #region Hàm lấy PrimaryKey
        /// <summary>
        /// Hàm dùng để lấy giá trị duy nhất của Primary Key
        /// </summary>
        /// <param name="prefix">Tiền tố</param>
        /// <returns>Giá trị Prefix + dd + mm + ticks</returns>
        public static string GetPrimaryKeyValue(string prefix)
        {
            DateTime now = DateTime.Now;
            // Day and month are not zero-padded, so the key length varies.
            return prefix + now.Day + now.Month + now.Ticks;
        }
        #endregion
    }
}
