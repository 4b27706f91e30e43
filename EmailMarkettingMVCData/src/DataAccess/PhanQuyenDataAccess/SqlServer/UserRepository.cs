/*
 * Reads and writes user accounts, their group memberships and the tasks they may reach, all
 * through one LINQ to SQL data context created per repository instance. The insert and delete
 * methods only queue changes in that context, and nothing reaches the database until SaveChange
 * calls SubmitChanges. Callers therefore queue their edits first and then call SaveChange once.
 * The query methods return deferred IQueryable projections into the Users model, which run against
 * the same context when enumerated. GetCongViecsByUser instead runs a stored procedure and
 * materializes its rows at once.
 */
using EmailMarketting.MVC.Data.DataAccess.PhanQuyenDataAccess.Interface;
using EmailMarketting.MVC.Data.Models.PhanQuyen;
using System.Linq;
using System.Collections.Generic;
using System;
using System.Data.Linq;
using System.Data;
namespace EmailMarketting.MVC.Data.DataAccess.PhanQuyenDataAccess.SqlServer
{
    public class UserRepository : IUserRepository
    {          
        /// <summary>
        /// Shared by every method, so inserts and deletes queued by different calls stay pending
        /// together until SaveChange submits them.
        /// </summary>
        private LinqPhanQuyenDataContext _dataContext;

        public UserRepository()
        {
            _dataContext = new LinqPhanQuyenDataContext();
        }        

        public IQueryable<Users> GetListUser()
        {
            return from m in _dataContext.HT_Users
                   select new Users
                   {
                       UserId = m.userId,
                       UserName = m.userName,
                       Password = m.password,
                       Email=m.email,
                       Telephone=m.telephone,
                       Note=m.note,
                       Status=(bool)m.status,
                       hoTen=m.hoTen,
                       chucDanh=m.chucDanh,
                       NhomUsers = m.HT_UserThuocNhoms.Select(d => d.HT_NhomUser).ToList()
                   };            
        }       
        public void Save(HT_User user)
        {
            _dataContext.HT_Users.InsertOnSubmit(user);
        }
        public void SaveChange()
        {
            _dataContext.SubmitChanges();
        }
        public HT_User getUserById(int id)
        {
            // SingleOrDefault gives null when no user has this id, and throws if more than one row
            // matches.
            return _dataContext.HT_Users.SingleOrDefault(d => d.userId == id);
        }
        public IQueryable<HT_User> checkUser(HT_User user)
        {
          // Only the userName of the argument is compared. An empty result means no stored user
          // has that name.
          return  _dataContext.HT_Users.Where(m => m.userName == user.userName);
        }
        public void Delete(HT_User user)
        {
           // The user's membership rows are queued for removal along with the user. After
           // SaveChange, no group link is left pointing at a deleted account.
           var thanhVienNhoms= _dataContext.HT_UserThuocNhoms.Where(m => m.userId ==user.userId);
            // Count runs its own COUNT query. When the user belongs to no group, the deletion call
            // is skipped.
            if(thanhVienNhoms.Count()>0)
            {
            _dataContext.HT_UserThuocNhoms.DeleteAllOnSubmit(thanhVienNhoms);
            }
            _dataContext.HT_Users.DeleteOnSubmit(user);
        }
        public void SaveUserThuocNhom(HT_UserThuocNhom userThuocNhom)
        {
            _dataContext.HT_UserThuocNhoms.InsertOnSubmit(userThuocNhom);
        }
        public void DeleteAllNhomOfUser(HT_User user)
        {
            // Only membership rows are queued here and the user row stays. Groups can then be
            // re-added with SaveUserThuocNhom and everything submitted in one SaveChange.
            var userThuocNhom = _dataContext.HT_UserThuocNhoms.Where(m => m.userId == user.userId);
            if (userThuocNhom.Count() > 0)
            {
                _dataContext.HT_UserThuocNhoms.DeleteAllOnSubmit(userThuocNhom);
            }
        }
        public List<HT_CongViec> GetCongViecsByUser(string userName)
        {
            // The stored procedure is called with the user name, and each row is copied into a new
            // HT_CongViec. ToList runs the call immediately.
            var congviec = from t in _dataContext.sp_HT_CongViecs(userName)
                           select new HT_CongViec
                           {
                             maCongViec=t.maCongViec,
                             tenCongViec=t.tenCongViec,
                             tenController=t.tenController,
                             tenAction=t.tenAction,
                             maCha=t.maCha,
                             ghiChu=t.ghiChu
                           };
            return congviec.ToList();
        }


        public IQueryable<Users> FindAll()
        {
            // Unlike GetListUser, only rows whose status is true are kept.
            var user = from m in _dataContext.HT_Users.Where(m => m.status == true)
                       select new Users
                       {
                           UserId = m.userId,
                           UserName = m.userName,
                           Password = m.password,
                           Email = m.email,
                           Telephone = m.telephone,
                           Note = m.note,
                           Status = (bool)m.status,
                           NhomUsers = m.HT_UserThuocNhoms.Select(d => d.HT_NhomUser).ToList(),
                           hoTen=m.hoTen,
                           chucDanh=m.chucDanh
                       };
            return user;
        }

        /// <summary>
        /// Users of group nhom; null or "" gives every user.
        /// </summary>
        public IQueryable<Users> GetListUser(string nhom)
        {
            if (string.IsNullOrEmpty(nhom))
                return GetListUser();
            // The id subquery stays deferred, so the Contains filter becomes part of a single SQL
            // query. For example, if group "A" has members 3 and 7, only users 3 and 7 are
            // returned.
            var userIds = _dataContext.HT_UserThuocNhoms.Where(t => t.maNhomUser == nhom).Select(t => t.userId);
            return GetListUser().Where(u => userIds.Contains(u.UserId));
        }

        /// <summary>
        /// Users whose groups hold any right on the task.
        /// </summary>
        public IQueryable<Users> GetUserByMaCongViec(string maCongViec)
        {
            // A user in two groups that both hold this task would come out of the joins twice.
            // Distinct reduces that to one row per user.
            var users = (from m in _dataContext.HT_Users
                         join t in _dataContext.HT_UserThuocNhoms on m.userId equals t.userId
                         join q in _dataContext.HT_CongViecVaVuViecs on t.maNhomUser equals q.maNhomUser
                         where q.maCongViec == maCongViec
                         select m).Distinct();
            return from m in users
                   select new Users
                   {
                       // Password and NhomUsers are not set in this projection, so they keep their
                       // default values in this result.
                       UserId = m.userId,
                       UserName = m.userName,
                       Email = m.email,
                       Telephone = m.telephone,
                       Note = m.note,
                       Status = (bool)m.status,
                       hoTen = m.hoTen,
                       chucDanh = m.chucDanh
                   };
        }
    }
}
