/*
 * Declares the service contract for GoiEmail records: paged and full listing, a total count,
 * lookup by string id, insert, update, and removal of several ids at once.
 */
using System.Collections.Generic;
using EmailMarketting.MVC.Data.Models.EmailMarketing;

namespace EmailMarketting.MVC.Services.EMarketingServices.Interface
{
    public interface IGoiEmailServices
    {
        List<GoiEmail> GetList(int start, int offset);
        List<GoiEmail> GetList();
        int GetTotalRecord();
        GoiEmail GetGoiEmail(string id);
        string Insert(GoiEmail goiEmail);
        string Update(GoiEmail goiEmail);
        string Remove(string[] ids);
    }
}
