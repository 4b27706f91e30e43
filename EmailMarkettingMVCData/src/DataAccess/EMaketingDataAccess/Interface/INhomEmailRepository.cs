/*
 * Contract for NhomEmail and its NhomEmailChiTiet detail rows, with the header set and the detail
 * set read and written through separate members.
 */
using EmailMarketting.MVC.Data.Models.EmailMarketing;
using System;
using System.Collections.Generic;
using System.Linq;

namespace EmailMarketting.MVC.Data.DataAccess.EMaketingDataAccess.Interface {
    public interface INhomEmailRepository {
        IQueryable<NhomEmail> FindAll();
        /// <summary>
        /// Filters the NhomEmail set by a ChienDichMail id string and returns a query rather than a
        /// materialized list.
        /// </summary>
        IQueryable<NhomEmail> DialogNhomEmail(String idChienDichMail);
        String Insert(NhomEmail item);
        String Update(NhomEmail item);
        String Remove(String[] ids);

        IQueryable<NhomEmailChiTiet> FindAllDetails();
        String InsertDetails(List<NhomEmailChiTiet> nhomEmails);
        /// <summary>
        /// Unlike the header's Update, a detail is changed through its id and a single email string
        /// rather than a whole entity.
        /// </summary>
        String UpdateDetail(String idNhomEmailDetail, String email);
        String RemoveDetails(String[] idNhomEmailDetails);
    }
}
