/*
 * Aggregates one send record. It holds references to a ChienDichMail, a TaiKhoanMail and two
 * Users, several strings, optional timestamps and double counters. It also holds three child lists
 * of SendEmailChiTiet, SendEmail_NhomEmail and SendEmail_Link. The constructor fills
 * chienDichMail, taiKhoanMail, nguoiGui and all three lists, so a new instance can take children
 * through Add without null checks. nguoiLap stays null until assigned. Only ngayGuiStr is
 * computed, and every other member returns what it was given.
 */
using System;
using System.Collections.Generic;
using EmailMarketting.MVC.Data.Models.EmailMarketing;
using EmailMarketting.MVC.Data.Models.PhanQuyen;
namespace EmailMarketting.MVC.Data.Models.EmailMarketing
{
    public class SendEmail
    {
        string _ID;
        ChienDichMail _chienDichMail;
        TaiKhoanMail _taiKhoanMail;
        string _tieuDeEmail;
        /// <summary>
        /// _noiDungEmail and _noiDungEmailGui are separate fields. Nothing in this class derives
        /// one from the other, so each must be set on its own.
        /// </summary>
        string _replyBy;
        string _noiDungEmail;
        string _noiDungEmailGui;
        DateTime? _ngayLap;
        Users _nguoiLap;
        DateTime? _ngayGui;
        Users _nguoiGui;
        /// <summary>
        /// _soLanGui is an int while ChienDichMail.soLanGui is a double. Copying the double into
        /// this field needs an explicit cast.
        /// </summary>
        int _soLanGui;
        string _danhSachEmailLe;
        double _soLuongEmail;
        double _soLuongEmailMo;
        double _soLuongLinkMo;

        List<SendEmailChiTiet> _sendEmailChiTiet;
        List<SendEmail_NhomEmail> _nhomEmails;
        List<SendEmail_Link> _links;

        /// <summary>
        /// Each new SendEmail allocates a ChienDichMail, a TaiKhoanMail and a Users even if a
        /// setter replaces them right away. The lists start empty, not null, and stay non-null
        /// unless a caller assigns null.
        /// </summary>
        public SendEmail()
        {
            chienDichMail = new ChienDichMail();
            taiKhoanMail = new TaiKhoanMail();
            nguoiGui = new Users();
            nhomEmails = new List<SendEmail_NhomEmail>();
            sendEmailChiTiet = new List<SendEmailChiTiet>();
            links = new List<SendEmail_Link>();

        }
        public string ID
        {
            get { return this._ID; }
            set { this._ID = value; }
        }

        public ChienDichMail chienDichMail
        {
            get
            {
                return this._chienDichMail;
            }
            set { this._chienDichMail = value; }
        }

        public TaiKhoanMail taiKhoanMail
        {
            get { return this._taiKhoanMail; }
            set { this._taiKhoanMail = value; }
        }

        public string tieuDeEmail
        {
            get { return this._tieuDeEmail; }
            set { this._tieuDeEmail = value; }
        }
        public string replyBy
        {
            get { return this._replyBy; }
            set { this._replyBy = value; }
        }
        public string noiDungEmail
        {
            get { return this._noiDungEmail; }
            set { this._noiDungEmail = value; }
        }
        public string noiDungEmailGui
        {
            get { return this._noiDungEmailGui; }
            set { this._noiDungEmailGui = value; }
        }
        public DateTime? ngayLap
        {
            get { return this._ngayLap; }
            set { this._ngayLap = value; }
        }

        public Users nguoiLap
        {
            get { return this._nguoiLap; }
            set { this._nguoiLap = value; }
        }

        public DateTime? ngayGui
        {
            get { return this._ngayGui; }
            set { this._ngayGui = value; }
        }
        /// <summary>
        /// Uses the 24-hour HH, like LyLichEmail.thoiGianStr. A null ngayGui gives an empty string
        /// rather than throwing, because String.Format writes null as empty.
        /// </summary>
        public string ngayGuiStr
        {
            get
            {
                // Unlike the other date strings in these classes, this one has no try/catch. The
                // pattern includes seconds, and its '/' and ':' follow the current culture's
                // separators.
                return String.Format("{0:dd/MM/yyyy HH:mm:ss}", this.ngayGui);
            }
        }
        public Users nguoiGui
        {
            get { return this._nguoiGui; }
            set { this._nguoiGui = value; }
        }

        public int soLanGui
        {
            get { return this._soLanGui; }
            set { this._soLanGui = value; }
        }
        public string danhSachEmailLe
        {
            get { return this._danhSachEmailLe; }
            set { this._danhSachEmailLe = value; }
        }
        public double soLuongEmail
        {
            get { return this._soLuongEmail; }
            set { this._soLuongEmail = value; }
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

        /// <summary>
        /// The setter swaps the whole list object. Any reference a caller kept to the old list no
        /// longer reflects this SendEmail, and the same holds for nhomEmails and links.
        /// </summary>
        public List<SendEmailChiTiet> sendEmailChiTiet
        {
            set { this._sendEmailChiTiet = value; }
            get { return this._sendEmailChiTiet; }
        }
        public List<SendEmail_NhomEmail> nhomEmails
        {
            set { this._nhomEmails = value; }
            get { return this._nhomEmails; }
        }
        public List<SendEmail_Link> links
        {
            set { this._links = value; }
            get { return this._links; }
        }
    }
}
