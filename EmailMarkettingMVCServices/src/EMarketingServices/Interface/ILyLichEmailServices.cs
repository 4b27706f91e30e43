/*
 * Declares inserting a LyLichEmail and three statistics queries keyed by a ChienDich id; returning
 * IQueryable lets callers add filters or grouping before anything is executed.
 */
using System.Linq;
using EmailMarketting.MVC.Data.Models.EmailMarketing;

namespace EmailMarketting.MVC.Services.EMarketingServices.Interface
{
    public interface ILyLichEmailServices
    {
        string Insert(LyLichEmail lyLichEmail);

        IQueryable<LyLichEmail> ThongKeEmailMo(string idChienDich, string tenNhom);

        IQueryable<LyLichEmail> ThongKeNhomEmail(string idChienDich);

        IQueryable<LyLichEmail> ThongKeLinkMo(string idChienDich);
    }
}
