/*
 * Holds an ID, the string exposed as Goi, an int ThoiGian and four optional double amounts, each
 * behind a direct get/set property.
 */
namespace EmailMarketting.MVC.Data.Models.EmailMarketing
{
    public class GoiEmail
    {

        string _ID;
        string _goiEmail;
        int _thoiGian;
        /// <summary>
        /// The amounts are double?, so an unset amount stays null instead of reading as 0. Lifted
        /// arithmetic with a null operand gives null rather than throwing.
        /// </summary>
        double? _chiPhiKhoiTao;
        double? _chiPhiHieuQua;
        double? _chiPhiChuaVAT;
        double? _soLuongEmailDuocMo;

        public string ID
        {
            set { this._ID = value; }
            get { return this._ID; }
        }
        public string Goi
        {
            set { this._goiEmail = value; }
            get { return this._goiEmail; }
        }
        public int ThoiGian
        {
            set { this._thoiGian = value; }
            get { return this._thoiGian; }
        }
        public double? ChiPhiKhoiTao
        {
            set { this._chiPhiKhoiTao = value; }
            get { return this._chiPhiKhoiTao; }
        }
        public double? ChiPhiHieuQua
        {
            set { this._chiPhiHieuQua = value; }
            get { return this._chiPhiHieuQua; }
        }
        public double? ChiPhiChuaVAT
        {
            set { this._chiPhiChuaVAT = value; }
            get { return this._chiPhiChuaVAT; }
        }
        public double? SoLuongEmailDuocMo
        {
            set { this._soLuongEmailDuocMo = value; }
            get { return this._soLuongEmailDuocMo; }
        }

        public GoiEmail()
        { }
        /// <summary>
        /// Sets only ID and Goi, so ThoiGian stays 0 and every amount stays null. The parameters
        /// share the fields' names, which is why the body assigns through the properties.
        /// </summary>
        public GoiEmail(string _ID, string _goiEmail)
        {
            this.ID = _ID;
            this.Goi = _goiEmail;
        }
    }
}
