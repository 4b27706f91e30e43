/*
 * Holds one KhachHang record as seven get/set properties over private fields: ID, TenKhachHang,
 * four more strings and an optional NgayCapNhat timestamp. ChienDichMail keeps one of these by
 * reference.
 */
using System;

namespace EmailMarketting.MVC.Data.Models.EmailMarketing
{
    public class KhachHang
    {
        string _ID;
        string _tenKhachHang;
        string _diaChi;
        string _dienThoai;
        string _email;
        string _website;
        /// <summary>
        /// Nullable, so a record whose timestamp was never set reads as null instead of
        /// DateTime.MinValue.
        /// </summary>
        DateTime? _ngayCapNhat;

        public string ID
        {
            get { return this._ID; }
            set { this._ID = value; }
        }
        public string TenKhachHang
        {
            get { return this._tenKhachHang; }
            set { this._tenKhachHang = value; }
        }
        public string DiaChi
        {
            get { return this._diaChi; }
            set { this._diaChi = value; }
        }
        public string DienThoai
        {
            get { return this._dienThoai; }
            set { this._dienThoai = value; }
        }
        public string Email
        {
            get { return this._email; }
            set { this._email = value; }
        }
        public string Website
        {
            get { return this._website; }
            set { this._website = value; }
        }
        public DateTime? NgayCapNhat
        {
            get { return this._ngayCapNhat; }
            set { this._ngayCapNhat = value; }
        }
        public KhachHang()
        { }
        /// <summary>
        /// Fills only ID and TenKhachHang, leaving the other four strings and NgayCapNhat null. The
        /// parameters shadow the fields of the same name, so the body writes through the
        /// properties.
        /// </summary>
        public KhachHang(string _ID, string _tenKhachHang)
        {
            this.ID = _ID;
            this.TenKhachHang = _tenKhachHang;
        }
    }
}
