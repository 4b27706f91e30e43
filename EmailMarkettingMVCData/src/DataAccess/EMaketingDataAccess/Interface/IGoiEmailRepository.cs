/*
 * Contract for GoiEmail storage: FindAll returns an IQueryable that callers can filter further,
 * while Insert, Update and Remove by id array each return a String.
 */
using EmailMarketting.MVC.Data.Models.EmailMarketing;
using System;
using System.Linq;

namespace EmailMarketting.MVC.Data.DataAccess.EMaketingDataAccess.Interface {
    public interface IGoiEmailRepository {
        IQueryable<GoiEmail> FindAll();
        String Insert(GoiEmail goiEmail);
        String Update(GoiEmail goiEmail);
        String Remove(string[] ids);
    }
}
