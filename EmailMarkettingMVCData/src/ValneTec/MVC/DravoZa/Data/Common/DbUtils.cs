using System;

namespace ValneTec.MVC.DravoZa.Data.Common
{
    public static class DbUtils
    {
        /// <summary>
        /// Chuyển giá trị sang số nguyên; null, DBNull, chuỗi rỗng hoặc không hợp lệ cho 0.
        /// </summary>
        public static int ToInteger(object value)
        {
            if (value == null || value == DBNull.Value)
                return 0;
            int result;
            if (value is IConvertible && !(value is string))
                return Convert.ToInt32(value);
            return int.TryParse(value.ToString().Trim(), out result) ? result : 0;
        }
    }
}
