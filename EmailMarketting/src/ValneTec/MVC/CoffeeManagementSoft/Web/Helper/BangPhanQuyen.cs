/*
 * Eight string constants, each holding a distinct three-digit code. Being const, their values are
 * compiled into any code that uses them.
 */
namespace ValneTec.MVC.CoffeeManagementSoft.Web.Helper
{
    public class BangPhanQuyen
    {
        public const string QuyenXem = "001";
        public const string QuyenThem = "002";
        public const string QuyenSua = "003";
        public const string QuyenXoa = "004";
        public const string QuyenXemChiTiet = "005";
        public const string QuyenIn = "006";
        public const string QuyenTruyCap = "007";
        public const string QuyenDoiMatKhau = "008";
    }
}
