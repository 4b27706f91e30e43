/*
 * A LINQ to SQL repository for user groups (HT_NhomUser) and user-to-group membership rows
 * (HT_UserThuocNhom). Save and Delete only queue changes until SaveChange is called.
 * DeleteUserOfNhom and InsertUserOfGroup call SubmitChanges themselves, which also writes any
 * other change already queued on this instance's context. The query methods return deferred
 * IQueryable results.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Linq.SqlClient;
using System.Data.Linq;
using System.Linq.Expressions;
using EmailMarketting.MVC.Data.DataAccess.PhanQuyenDataAccess.Interface;
namespace EmailMarketting.MVC.Data.DataAccess.PhanQuyenDataAccess.SqlServer
{
    public class SqlGroupUsersRepository : IGroupUsersRepository
    {
        /// <summary>
        /// One context per instance; objects passed to Delete must be tracked by this same context.
        /// </summary>
        LinqPhanQuyenDataContext _dataContext;

        public SqlGroupUsersRepository()
        {
            _dataContext = new LinqPhanQuyenDataContext();
        }

        #region GroupRepository Members

        public IQueryable<HT_NhomUser> GetListGroups()
        {
            var data = from m in _dataContext.HT_NhomUsers
                       select m;

            return data;
        }

        public void Save(HT_NhomUser group)
        {
            _dataContext.HT_NhomUsers.InsertOnSubmit(group);
        }

        public void SaveChange()
        {
            _dataContext.SubmitChanges();
        }

        public void Delete(HT_NhomUser group)
        {
            _dataContext.HT_NhomUsers.DeleteOnSubmit(group);
        }

        #endregion

        #region IGroupUsersRepository Members


        /// <summary>
        /// Returns the groups the user belongs to by joining through the membership rows on
        /// maNhomUser and filtering on user.userId.
        /// </summary>
        public IQueryable<HT_NhomUser> getGroupByUser(HT_User user)
        {
            var dataGroup =
                from g in _dataContext.HT_NhomUsers
                join g_u in _dataContext.HT_UserThuocNhoms on g.maNhomUser equals g_u.maNhomUser
                where g_u.userId == user.userId
                select g;
            return dataGroup;
        }

        /// <summary>
        /// Returns the membership rows for group id; an empty result means the group has no users.
        /// </summary>
        public IQueryable<HT_UserThuocNhom> CheckNhom(string id)
        {
            var list = from g in _dataContext.HT_UserThuocNhoms
                       where g.maNhomUser.Equals(id)
                       select g;
            return list;
        }

        /// <summary>
        /// SingleOrDefault throws if more than one row matches; when none match, nothing is deleted.
        /// </summary>
        public void DeleteUserOfNhom(HT_UserThuocNhom userThuocNhom)
        {
            var list = from t in _dataContext.HT_UserThuocNhoms
                       where t.maNhomUser.Equals(userThuocNhom.maNhomUser) && t.userId == userThuocNhom.userId
                       select t;

            var userOfNhom = list.SingleOrDefault();
            if (userOfNhom != null)
                _dataContext.HT_UserThuocNhoms.DeleteOnSubmit(userOfNhom);
            // Runs even when no row matched, so any other pending change on this context is still
            // written here.
            _dataContext.SubmitChanges();
        }

        public void InsertUserOfGroup(List<HT_UserThuocNhom> userOfGroups)
        {
            _dataContext.HT_UserThuocNhoms.InsertAllOnSubmit(userOfGroups);
            // Submits at once, together with anything already queued.
            _dataContext.SubmitChanges();
        }
        #endregion
    }
}
