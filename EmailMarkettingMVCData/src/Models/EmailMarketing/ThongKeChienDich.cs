/*
 * Flat statistics row per email: two double counters plus the tenNhom string, with no behaviour of
 * its own.
 */
namespace EmailMarketting.MVC.Data.Models.EmailMarketing {
    public class ThongKeChienDich {
        public string email { get; set; }
        public double soLuongEmailMo { get; set; }
        public double soLuongLinkMo { get; set; }
        public string tenNhom { get; set; }
    }
}
