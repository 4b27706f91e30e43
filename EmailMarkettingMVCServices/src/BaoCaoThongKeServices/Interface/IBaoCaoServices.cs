using EmailMarketting.MVC.Data.Models.EmailMarketing;

namespace EmailMarketting.MVC.Services.BaoCaoThongKeServices.Interface
{
    /// <summary>
    /// Report service; ThongTinChung gives the campaign record for the given campaign id.
    /// </summary>
    public interface IBaoCaoServices
    {
        //Báo cáo chi tiết theo chiến dịch
        ChienDichMail ThongTinChung(string idChienDich);
    }
}
