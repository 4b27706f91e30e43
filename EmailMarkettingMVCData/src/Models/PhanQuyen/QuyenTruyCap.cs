/*
 * Flat row yielded by the one-argument IPhanQuyenRepository.FindAll, carrying a MaCongViec, its
 * maCha, a MaVuViec and a bool TrangThaiQuyen.
 */
namespace EmailMarketting.MVC.Data.Models.PhanQuyen {
    public class QuyenTruyCap {
        public string MaCongViec { get; set; }
        public string TenCongViec { get; set; }
        public string MaVuViec { get; set; }
        public string maCha { get; set; }
        public bool TrangThaiQuyen { get; set; }
    }
}
