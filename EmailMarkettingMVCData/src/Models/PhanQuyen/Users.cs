/*
 * Describes a user with credentials, contact details, status, one group code and name, and a list
 * of HT_NhomUser group entries.
 */
using System.Collections.Generic;
using EmailMarketting.MVC.Data.DataAccess.PhanQuyenDataAccess;

namespace EmailMarketting.MVC.Data.Models.PhanQuyen
{
    public class Users
    {
        public Users()
        {
            // Starts NhomUsers as an empty list rather than null, so group entries can be added to
            // a new Users object straight away.
            NhomUsers = new List<HT_NhomUser>();
        }
        public int UserId { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public string Email { get; set; }
        public string Telephone { set; get; }
        public string Note { set; get; }
        public bool Status { get; set; }
        public string MaNhom { get; set; }
        public string TenNhom { get; set; }

        public List<HT_NhomUser> NhomUsers { get; set; }

        public string chucDanh { get; set; }

        public string hoTen { get; set; }

        public override int GetHashCode()
        {
            // The hash comes only from UserId, so two Users with the same UserId hash alike
            // whatever their other fields hold.
            return UserId.GetHashCode();
        }
    }
}
