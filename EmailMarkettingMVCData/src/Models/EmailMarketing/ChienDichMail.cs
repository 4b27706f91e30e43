/*
 * Holds one record of settings and counters as plain get/set properties over private fields. Three
 * values are computed on read instead of stored. soLuongEmailConLai subtracts the sent count from
 * SoLuong. The two ...Str properties turn the optional send-start and send-end dates into text.
 * The class holds a KhachHang and a GoiEmail by reference, and each new SendEmail creates one of
 * these in its constructor. No setter checks its value, so derived results follow whatever was
 * assigned.
 */
using System;
using EmailMarketting.MVC.Data.Models.PhanQuyen;

namespace EmailMarketting.MVC.Data.Models.EmailMarketing
{
    public class ChienDichMail
    {
        string _ID;
        string _tenChienDich;
        string _noiDungChienDich;
        DateTime _ngayBatDau;
        /// <summary>
        /// _ngayKetThuc is nullable but _ngayBatDau is not. A missing end date reads as null, while
        /// a start date that was never set reads as DateTime.MinValue.
        /// </summary>
        DateTime? _ngayKetThuc;
        KhachHang _khachHang;
        /// <summary>
        /// The counts are doubles and _soLuongEmailChienDich is the only int count. Copying between
        /// the two kinds needs a cast when going from double to int.
        /// </summary>
        double _soLuong;
        GoiEmail _goiEmail;
        string _replyto;
        int _soLuongEmailChienDich;
        double _soLuongEmailDaGui;
        double _soLuongEmailMo;
        double _soLuongLinkMo;
        double _soLanGui;
        DateTime? _ngayBatDauGuiChienDich;
        DateTime? _ngayKetThucGuiChienDich;
        double _soLuongUser;

        public string ID
        {
            get { return this._ID; }
            set { this._ID = value; }
        }
        public string TenChienDich
        {
            get { return this._tenChienDich; }
            set { this._tenChienDich = value; }
        }
        public string NoiDungChienDich
        {
            get { return this._noiDungChienDich; }
            set { this._noiDungChienDich = value; }
        }
        public DateTime NgayBatDau
        {
            get { return this._ngayBatDau; }
            set { this._ngayBatDau = value; }
        }
        public DateTime? NgayKetThuc
        {
            get { return this._ngayKetThuc; }
            set { this._ngayKetThuc = value; }
        }
        public KhachHang KhachHang
        {
            get { return this._khachHang; }
            set { this._khachHang = value; }
        }
        public double SoLuong
        {
            get { return this._soLuong; }
            set { this._soLuong = value; }
        }
        public GoiEmail GoiEmail
        {
            get { return this._goiEmail; }
            set { this._goiEmail = value; }
        }
        public string ReplyTo
        {
            get { return this._replyto; }
            set { this._replyto = value; }
        }
        public int SoLuongEmailChienDich
        {
            get { return this._soLuongEmailChienDich; }
            set { this._soLuongEmailChienDich = value; }
        }
        public double soLuongEmailDaGui
        {
            get { return this._soLuongEmailDaGui; }
            set { this._soLuongEmailDaGui = value; }
        }
        /// <summary>
        /// This has no backing field and no setter, so it always reflects the current SoLuong and
        /// soLuongEmailDaGui. Example: SoLuong 1000 with 250 sent gives 750. Nothing clamps the
        /// result, so a sent count above SoLuong gives a negative number.
        /// </summary>
        public double soLuongEmailConLai
        {
            get
            {

                try
                {
                    double emailConLai = SoLuong - soLuongEmailDaGui;
                    return emailConLai;
                }
                catch
                {
                    return 0;
                }
            }


        }
        public double soLuongEmailMo
        {
            get { return this._soLuongEmailMo; }
            set { this._soLuongEmailMo = value; }
        }
        public double soLuongLinkMo
        {
            get { return this._soLuongLinkMo; }
            set { this._soLuongLinkMo = value; }
        }
        public double soLanGui
        {
            get { return this._soLanGui; }
            set { this._soLanGui = value; }
        }
        public DateTime? ngayBatDauGuiChienDich
        {
            get { return this._ngayBatDauGuiChienDich; }
            set { this._ngayBatDauGuiChienDich = value; }
        }
        public DateTime? ngayKetThucGuiChienDich
        {
            get { return this._ngayKetThucGuiChienDich; }
            set { this._ngayKetThucGuiChienDich = value; }
        }
        /// <summary>
        /// String.Format uses the current culture, and the '/' in the pattern becomes that
        /// culture's date separator. Day and month are always two digits and the year is four. A
        /// null date formats as an empty string.
        /// </summary>
        public string ngayBatDauGuiChienDichStr
        {
            get
            {
                try
                {
                    return String.Format("{0:dd/MM/yyyy}", this.ngayBatDauGuiChienDich);

                }
                catch
                {
                    return string.Empty;
                }
            }
        }
        /// <summary>
        /// This uses the same pattern and null handling as ngayBatDauGuiChienDichStr, applied to
        /// the send end date.
        /// </summary>
        public string ngayKetThucGuiChienDichStr
        {
            get
            {
                try
                {
                    return String.Format("{0:dd/MM/yyyy}", this.ngayKetThucGuiChienDich);

                }
                catch
                {
                    return string.Empty;
                }
            }
        }
        public double soLuongUser
        {
            get { return this._soLuongUser; }
            set { this._soLuongUser = value; }
        }
    }
}
