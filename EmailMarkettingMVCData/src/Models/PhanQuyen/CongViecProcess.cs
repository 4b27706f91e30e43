/*
 * Plain data holder combining task codes and controller and action names with an int TrangThai and
 * a nullable NgayGoi.
 */
using System;

namespace EmailMarketting.MVC.Data.Models.PhanQuyen {
    public class CongViecProcess {
        public string MaCongViec { get; set; }
        public string TenCongViec { get; set; }
        public string TenController { get; set; }
        public string TenAction { get; set; }
        public string MaPhieu { get; set; }
        public int TrangThai { get; set; }
        /// <summary>
        /// Nullable, so a missing date stays null instead of DateTime.MinValue.
        /// </summary>
        public DateTime? NgayGoi { get; set; }
    }
}
