/*
 * Pairs an id string and an idChienDich string with a Users object through three get/set
 * properties. There is no constructor, so all three stay null until assigned.
 */
using EmailMarketting.MVC.Data.Models.PhanQuyen;
namespace EmailMarketting.MVC.Data.Models.EmailMarketing
{
    public class ChienDich_User
    {
        string _id;
        string _idChienDich;
        Users _user;

        public string id
        {
            set { this._id = value; }
            get { return this._id; }
        }

        public string idChienDich
        {
            set { this._idChienDich = value; }
            get { return this._idChienDich; }
        }

        public Users user
        {
            set { this._user = value; }
            get { return this._user; }
        }
    }
}
