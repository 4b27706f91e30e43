/*
 * Holds one NhomEmail record as five get/set properties: the ID, TenNhom and GhiChu strings, plus
 * the double counts SoLuong and soLuongEmailLuyKe. There is no constructor or computed member, so
 * each field starts as null or 0 until set.
 */
namespace EmailMarketting.MVC.Data.Models.EmailMarketing
{
    public class NhomEmail
    {
        string _ID;
        string _tenNhom;
        string _ghiChu;
        double _soLuong;
        double _soLuongEmailLuyKe;

        public string ID
        {
            get { return this._ID; }
            set { this._ID = value; }
        }
        public string TenNhom
        {
            get { return this._tenNhom; }
            set { this._tenNhom = value; }
        }
        public string GhiChu
        {
            get { return this._ghiChu; }
            set { this._ghiChu = value; }
        }
        public double SoLuong
        {
            get { return this._soLuong; }
            set { this._soLuong = value; }
        }
        public double soLuongEmailLuyKe
        {
            get { return this._soLuongEmailLuyKe; }
            set { this._soLuongEmailLuyKe = value; }
        }
        
    }
}
