/*
 * Contract for LyLichEmail records: a general FindAll, two ThongKe queries that return the same
 * entity type, and an Insert that returns a String, with no Update or Remove.
 */
using EmailMarketting.MVC.Data.Models.EmailMarketing;
using System;
using System.Linq;

namespace EmailMarketting.MVC.Data.DataAccess.EMaketingDataAccess.Interface {
    public interface ILyLichEmailRepository {
        IQueryable<LyLichEmail> FindAll();
        IQueryable<LyLichEmail> ThongKeEmailMo();
        IQueryable<LyLichEmail> ThongKeLinkMo();
        String Insert(LyLichEmail lyLichEmail);
    }
}
