/*
 * Holds one per-address row of a send, including an int trangThai code that trangThaiGui turns
 * into display text. The constructor creates an empty SendEmail_NhomEmail, so sendEmail_NhomEmail
 * is non-null on a new instance. The link back to a SendEmail is only the idSendEmail string, and
 * the link to a group entry is only the idNhomEmailChiTiet string.
 */
namespace EmailMarketting.MVC.Data.Models.EmailMarketing
{
    public class SendEmailChiTiet
    {
        string _ID;
        string _idSendEmail;
        string _email;
        string _link;
        /// <summary>
        /// The code defaults to 0 on a new instance, which trangThaiGui shows the same as any other
        /// unlisted value.
        /// </summary>
        int _trangThai;
        double _soLuongEmailMo;
        double _soLuongLinkMo;
        string _idNhomEmailChiTiet;
        SendEmail_NhomEmail _sendEmail_NhomEmail;
        string _sex;
        string _name;
        public SendEmailChiTiet()
        {
            sendEmail_NhomEmail = new SendEmail_NhomEmail();
        }
        public string ID
        {
            get { return this._ID; }
            set { this._ID = value; }
        }
        public string idSendEmail
        {
            get { return this._idSendEmail; }
            set { this._idSendEmail = value; }
        }
        public string email
        {
            get { return this._email; }
            set { this._email = value; }
        }
        public string link
        {
            get { return this._link; }
            set { this._link = value; }
        }
        public int trangThai
        {
            get { return this._trangThai; }
            set { this._trangThai = value; }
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
        public string idNhomEmailChiTiet
        {
            get { return this._idNhomEmailChiTiet; }
            set { this._idNhomEmailChiTiet = value; }
        }
        public SendEmail_NhomEmail sendEmail_NhomEmail
        {
            get { return _sendEmail_NhomEmail; }
            set { this._sendEmail_NhomEmail = value; }
        }
        /// <summary>
        /// Maps the code by value: 1 gives "Đã gửi" and 2 gives "Gửi thất bại". Every other value,
        /// including 0 and negatives, falls to the default branch and gives "Chưa gửi". A new
        /// status code needs its own case here, or it will show as the default text.
        /// </summary>
        public string trangThaiGui
        {
            get
            {
                try
                {

                    string check = "Chửa gửi";
                    switch (trangThai)
                    {
                        case 1:
                            check = "Đã gửi";
                            break;
                        case 2:
                            check = "Gửi thất bại";
                            break;
                        default:
                            check = "Chưa gửi";
                            break;

                    }
                    return check;
                }
                catch
                {
                    return "Lỗi hệ thống";

                }


            }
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
