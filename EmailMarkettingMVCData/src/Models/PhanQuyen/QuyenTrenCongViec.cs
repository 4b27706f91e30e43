/*
 * Flat row saying whether Quyen holds for one MaVuViec under a MaCongViec, and the item type of
 * IPhanQuyenRepository's two-argument FindAll.
 */
namespace EmailMarketting.MVC.Data.Models.PhanQuyen {
    public class QuyenTrenCongViec {
        public string MaVuViec { get; set; }
        public string TenVuViec { get; set; }
        public string MaCongViec { get; set; }
        public bool Quyen { get; set; }
    }
}
