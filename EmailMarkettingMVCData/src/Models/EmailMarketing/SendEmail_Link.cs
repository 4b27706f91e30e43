/*
 * Flat record pairing a link string with an int soLuong under the idSendEmail it belongs to.
 */
namespace EmailMarketting.MVC.Data.Models.EmailMarketing {
    public class SendEmail_Link {
        public string id { get; set; }
        public string idSendEmail { get; set; }
        public string link { get; set; }
        public int soLuong { get; set; }
    }
}
