/*
 * Declares the data-access contract for ChienDichMail: a queryable read, Insert and Update of one
 * item, Remove by an array of ids, and writing and reading ChienDich_User rows, with every write
 * returning a String.
 */
using EmailMarketting.MVC.Data.Models.EmailMarketing;
using System;
using System.Collections.Generic;
using System.Linq;

namespace EmailMarketting.MVC.Data.DataAccess.EMaketingDataAccess.Interface {
    public interface IChienDichMailRepository {
        IQueryable<ChienDichMail> FindAll();
        String Insert(ChienDichMail item);
        String Update(ChienDichMail item);
        String Remove(String[] ids);
        String InsertChienDichUser(List<ChienDich_User> cds, String idChienDich);
        IQueryable<ChienDich_User> FindAllUserChienDich();
    }
}
