/*
 * Holds one row of the list kept in SendEmail.nhomEmails, and is the object each SendEmailChiTiet
 * points to. It has string keys in idSenEmail, idNhomEmail and idChienDichMail, a tenNhom string,
 * a bool flag and three double counts. The keys are plain strings, so nothing here keeps them
 * consistent with the objects whose IDs they hold.
 */
namespace EmailMarketting.MVC.Data.Models.EmailMarketing
{
    public class SendEmail_NhomEmail
    {
        string _ID;
        string _tenNhom;
        string _idSenEmail;
        string _idNhomEmail;
        /// <summary>
        /// Defaults to false, so a row built without setting the flag reads as false rather than
        /// unknown.
        /// </summary>
        bool _isNhomEmail;
        string _idChienDichMail;
        double _soLuongEmail;
        double _soLuongEmailCuaNhom;
        /// <summary>
        /// The three counts are stored side by side and none is computed from another here, so
        /// callers must update each one themselves.
        /// </summary>
        double _soLuongEmailLuyKe;
        public string ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        public string tenNhom
        {
            get { return _tenNhom; }
            set { _tenNhom = value; }
        }
        public string idSenEmail
        {
            get { return _idSenEmail; }
            set { _idSenEmail = value; }
        }

        public string idNhomEmail
        {
            get { return _idNhomEmail; }
            set { _idNhomEmail = value; }
        }

        public bool isNhomEmail
        {
            get { return _isNhomEmail; }
            set { _isNhomEmail = value; }
        }
        public string idChienDichMail
        {
            get { return _idChienDichMail; }
            set { _idChienDichMail = value; }
        }
        public double soLuongEmail
        {
            get { return _soLuongEmail; }
            set { _soLuongEmail = value; }
        }

        public double soLuongEmailCuaNhom
        {
            get { return _soLuongEmailCuaNhom; }
            set { _soLuongEmailCuaNhom = value; }
        }
        public double soLuongEmailLuyKe
        {
            get { return _soLuongEmailLuyKe; }
            set { _soLuongEmailLuyKe = value; }
        }
    }
}
