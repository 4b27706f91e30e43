/*
 * Declares the operations a service for ChienDichMail records exposes: paged and full listing, a
 * total count, GetMax, lookup by string id, insert, update and removal by an id array, plus
 * writing and reading the ChienDich_User rows tied to one ChienDichMail id.
 */
using System.Collections.Generic;
using EmailMarketting.MVC.Data.Models.EmailMarketing;

namespace EmailMarketting.MVC.Services.EMarketingServices.Interface
{
    public interface IChienDichMailServices
    {
        List<ChienDichMail> GetList(int start, int offset);
        List<ChienDichMail> GetList();
        int GetTotalRecord();
        string GetMax();
        ChienDichMail GetChienDich(string id);
        string Insert(ChienDichMail item);
        string Update(ChienDichMail item);
        string Remove(string[] ids);
        string InsertChienDichUser(List<ChienDich_User> cds, string idChienDich);
        List<ChienDich_User> GetListUserChienDich(string idChienDich);
        List<ChienDichMail> GetList(int userId);
    }
}
