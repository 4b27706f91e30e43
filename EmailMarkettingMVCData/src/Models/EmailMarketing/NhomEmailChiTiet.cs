/*
 * Holds one entry as six string properties: ID, Email, FromUrl, IDNhomEmail, Sex and Name, each a
 * direct get/set over its field. IDNhomEmail is a plain string rather than a NhomEmail object, so
 * any link to a NhomEmail exists only by matching value.
 */
namespace EmailMarketting.MVC.Data.Models.EmailMarketing
{
    public class NhomEmailChiTiet
    {
        string _ID;
        string _email;
        string _fromUrl;
        string _IDNhomEmail;
        string _sex;
        string _name;

        public string ID
        {

            get { return this._ID; }

            set { this._ID = value; }

        }
        public string Email
        {

            get { return this._email; }

            set { this._email = value; }

        }

        public string FromUrl
        {

            get { return this._fromUrl; }

            set { this._fromUrl = value; }

        }
        public string IDNhomEmail
        {

            get { return this._IDNhomEmail; }

            set { this._IDNhomEmail = value; }

        }
        public string Sex
        {

            get { return this._sex; }

            set { this._sex = value; }

        }

        public string Name
        {

            get { return this._name; }

            set { this._name = value; }

        }
    }
}
