/*
 * Holds one row of per-address data as get/set properties, plus two read-only views. thoiGianStr
 * formats the optional timestamp and emailStr masks the start of the stored email string. The
 * constructor creates a SendEmailChiTiet, whose own constructor creates a SendEmail_NhomEmail. On
 * a new instance, sendMailChiTiets.sendEmail_NhomEmail can therefore be read without null checks.
 * The counts here are int, unlike the double counts in SendEmailChiTiet and SendEmail.
 */
using System;

namespace EmailMarketting.MVC.Data.Models.EmailMarketing
{
    public class LyLichEmail
    {

        public LyLichEmail()
        {
            sendMailChiTiets = new SendEmailChiTiet();

        }
        string _ID;
        string _idSendEmail;
        SendEmailChiTiet _sendMailChiTiets;
        int _soLuongEmailMo;
        int _soLuongLinkMo;
        DateTime? _thoiGian;
        string _url;
        string _email;
        string _idChienDich;
        string _tenNhom;
        string _sex;
        string _name;

        public string ID
        {
            get { return _ID; }
            set { this._ID = value; }
        }

        public string idSendEmail
        {
            get { return _idSendEmail; }
            set { this._idSendEmail = value; }
        }
        public SendEmailChiTiet sendMailChiTiets
        {
            get { return _sendMailChiTiets; }
            set { this._sendMailChiTiets = value; }
        }

        public int soLuongEmailMo
        {
            get { return _soLuongEmailMo; }
            set { this._soLuongEmailMo = value; }
        }

        public int soLuongLinkMo
        {
            get { return _soLuongLinkMo; }
            set { this._soLuongLinkMo = value; }
        }

        public DateTime? thoiGian
        {
            get { return _thoiGian; }
            set { this._thoiGian = value; }
        }
        /// <summary>
        /// HH is the 24-hour clock, so an afternoon time such as 14:30 is not read as 02:30. A
        /// null time gives an empty string.
        /// </summary>
        public string thoiGianStr
        {
            get
            {
                try
                {
                    // This reads the field directly, not the property. The '/' and ':' in the
                    // pattern become the current culture's date and time separators.
                    return String.Format("{0:dd/MM/yyyy HH:mm}", this._thoiGian);

                }
                catch
                {
                    return string.Empty;
                }
            }
        }
        public string url
        {
            get { return _url; }
            set { this._url = value; }
        }
        public string email
        {
            get { return _email; }
            set { this._email = value; }
        }
        /// <summary>
        /// Replaces the first three characters with "xxx". A 10-character value abcdefghij becomes
        /// xxxdefghij, and a value of exactly 3 characters becomes xxx. Fewer than three characters
        /// makes Substring throw ArgumentOutOfRangeException, and a null email throws
        /// NullReferenceException. Both are caught, and the unmasked value, or null, is returned.
        /// </summary>
        public string emailStr
        {
            get
            {
                try
                {
                    int l = email.Length;
                    string subEmail = email.Substring(3, l - 3);
                    return "xxx" + subEmail;

                }
                catch
                {
                    return email;
                }
            }
        }
        public string idChienDich
        {
            get { return _idChienDich; }
            set
            {
                this._idChienDich = value;
            }
        }
        public string tenNhom
        {
            get { return _tenNhom; }
            set { this._tenNhom = value; }
        }
        public string sex
        {
            get { return _sex; }
            set { this._sex = value; }
        }
        public string name
        {
            get { return _name; }
            set { this._name = value; }
        }
    }
}
