/*
 * Holds one mail account's address, password, server host and port, creation time, two name forms
 * and a linked ChienDichMail object.
 */
using System;

namespace EmailMarketting.MVC.Data.Models.EmailMarketing
{
    public class TaiKhoanMail
    {
        public string ID { set; get; }
        public string Email { set; get;}
        public string MatKhau { set; get; }
        public string Host { set; get;}
        public int Port { set; get; }
        public DateTime NgayTao { set; get; }
        public ChienDichMail ChienDichMail { set; get; }
        public string HoTen { set; get; }
        public string HoTenKhongDau { set; get; }
    }
}
