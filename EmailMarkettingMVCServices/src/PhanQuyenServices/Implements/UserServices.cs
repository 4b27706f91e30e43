/*
 * Serves user records from an IUserRepository that is injected or created by the parameterless
 * constructor. Most methods delegate to the repository, and listing methods filter by a group code
 * and an optional case-insensitive user-name substring before applying Skip/Take paging, with
 * matching count methods for page totals. InsertNhom and UpdateNhom call the repository's
 * SaveChange themselves, while Insert and DeleteUser do not, and SaveChange exposes that call to
 * the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EmailMarketting.MVC.Services.PhanQuyenServices.Interface;
using EmailMarketting.MVC.Data.DataAccess.PhanQuyenDataAccess;
using EmailMarketting.MVC.Data.DataAccess.PhanQuyenDataAccess.Interface;
using EmailMarketting.MVC.Data.DataAccess.PhanQuyenDataAccess.SqlServer;
using EmailMarketting.MVC.Data.Models.PhanQuyen;

namespace EmailMarketting.MVC.Services.PhanQuyenServices.Implements
{
    public class UserServices : IUserServices
    {

        /// <summary>
        /// Chains to the injecting constructor with a new UserRepository, so both paths pass the
        /// same null check.
        /// </summary>
        public UserServices() : this(new UserRepository()) { }

        private IUserRepository _repository = null;
        /// <summary>
        /// Rejecting a null repository here means no other method needs its own null check on
        /// _repository.
        /// </summary>
        public UserServices(IUserRepository repository)
        {
            this._repository = repository;
            if (this._repository == null)
            {
                throw new InvalidOperationException("Repository cannot be null");
            }
        }
        public List<HT_CongViec> GetCongViecByUser(string userName)
        {
            return this._repository.GetCongViecsByUser(userName);
        }
        
        public List<Users> GetListUser(int start, int offset,string nhom)
        {
            var rusult = new List<Users>();
            // Only the exact empty string selects the unfiltered list; null goes to
            // GetListUser(null). With start 20 and offset 10, the result holds items 21 to 30 of
            // the chosen list.
            if(nhom=="")
            rusult = this._repository.GetListUser().Skip(start).Take(offset).ToList();
            else rusult = this._repository.GetListUser(nhom).Skip(start).Take(offset).ToList();
            return rusult;
        }

        public void Insert(HT_User user)
        {
            this._repository.Save(user);
        }
        public void SaveChange()
        {
            this._repository.SaveChange();
        }
        public HT_User getUserById(int id)
        {
            return this._repository.getUserById(id);
        }
        public int GetTotalUsers(string nhom)
        {
            var rusult = 0;
            // Same mapping as GetListUser(start, offset, nhom): "" counts every user, any other
            // value, null included, counts the filtered list, so totals match that method's pages.
            if (nhom != "")
            {
                rusult = this._repository.GetListUser(nhom).Count();
            }
            else
            {
                rusult = this._repository.GetListUser().Count();
            }
            return rusult;
        }
        public bool checkUser(HT_User user)
        {
            // Any match of at least one row counts as true.
            var count = this._repository.checkUser(user).Count();
            if (count > 0) return true;
            else return false;
        }
        public void DeleteUser(HT_User user)
        {
            this._repository.Delete(user);
        }
        public void InsertNhom(HT_User user, string[] nhoms)
        {
            // An empty array writes nothing and skips SaveChange; duplicate codes each stage their
            // own membership row.
            if (nhoms.Length > 0)
            {
                for (int i = 0; i < nhoms.Length; i++)
                {
                    HT_UserThuocNhom userThuocNhom = new HT_UserThuocNhom();
                    userThuocNhom.userId = user.userId;
                    userThuocNhom.maNhomUser = nhoms[i];

                    _repository.SaveUserThuocNhom(userThuocNhom);
                }
                // A single SaveChange after the loop commits all staged memberships together.
                _repository.SaveChange();
            }
        }
        public void UpdateNhom(HT_User user, string[] nhoms)
        {
            // Existing memberships are removed and committed first, so the new array replaces the
            // user's groups rather than adding to them; an empty array leaves the user in no
            // group.
            _repository.DeleteAllNhomOfUser(user);
            _repository.SaveChange();
            if (nhoms.Length > 0)
            {
                for (int i = 0; i < nhoms.Length; i++)
                {
                    HT_UserThuocNhom userThuocNhom = new HT_UserThuocNhom();
                    userThuocNhom.userId = user.userId;
                    userThuocNhom.maNhomUser = nhoms[i];

                    _repository.SaveUserThuocNhom(userThuocNhom);
                    // Unlike InsertNhom, each row is committed as soon as it is staged, so a
                    // failure partway leaves the earlier rows saved and the old groups already
                    // gone.
                    _repository.SaveChange();
                }
            }
        }

        public Users ValidateUser(string userName, string password)
        {
            try
            {
                // Equals compares name and password exactly and case-sensitively; SingleOrDefault
                // gives null for no match and throws when more than one user matches, which the
                // catch also turns into null.
                var user = this._repository.GetListUser().Where(d => d.UserName.Equals(userName) && d.Password.Equals(password)).SingleOrDefault();
                return user;
            }
            catch (Exception ex)
            {

                ex.ToString();
                return null;
            }

        }
        public List<Users> GetUserByMaCongViec(string maCongViec)
        {
            return this._repository.GetUserByMaCongViec(maCongViec).ToList();
        }
        public Users ChecUserForgetPassword(string userName)
        {
            // No try here, so two users with the same name make SingleOrDefault throw instead of
            // returning null.
            return this._repository.GetListUser().Where(d => d.UserName.Equals(userName)).SingleOrDefault();
        }
        public Users GetUserByUserName(string userName)
        {
            // Takes a count first and then asks for one page of that size starting at 0, which
            // pulls in every user before matching the name with ==; a duplicate name throws.
            return this.GetListUser(0, this.GetTotalUsers(""),"").SingleOrDefault(vv => vv.UserName == userName);
        }
        #region Userpb
        public int GetTotalUsersInPB(int maPhongBan)
        {
            return this.CreateQuery(maPhongBan).Count();
        }
        public List<Users> GetListUserInPB(int start, int offset, int maPhongBan)
        {
            return this.CreateQuery(maPhongBan).Skip(start).Take(offset).ToList();
        }

        private IEnumerable<Users> CreateQuery(int maPhongBan)
        {
            // ToList loads every user into memory before the projection, so the paging in
            // GetListUserInPB runs in memory.
            var model = this._repository.GetListUser().ToList();
            // Builds new Users objects holding only these nine properties; any other property
            // keeps its default value.
            var result = from us in model
                         select new Users
                         {
                             UserId = us.UserId,
                             UserName = us.UserName,
                             Password = us.Password,
                             Email = us.Email,
                             Note = us.Note,
                             Telephone = us.Telephone,
                             Status = us.Status,
                             hoTen = us.hoTen,
                             chucDanh = us.chucDanh
                         };
            return result;

        }
        #endregion

        public int GetTotalUsers(string maNhom, string searchString)
        {
            var result = 0;
            // String.IsNullOrEmpty treats null and "" alike here, unlike GetTotalUsers(string),
            // which tests for "" alone.
            if (!String.IsNullOrEmpty(maNhom))
            {
                if (!String.IsNullOrEmpty(searchString))
                {
                    // The list is loaded with ToList before matching, and both sides are lowered
                    // so the search ignores case: "ab" matches "xABy".
                    var models = this._repository.GetListUser(maNhom).ToList();
                    result = models.Where(d => d.UserName.ToLower().Contains(searchString.ToLower())).Count();
                }
                else
                    result = this._repository.GetListUser(maNhom).Count();
            }
            else
            {
                if (!String.IsNullOrEmpty(searchString))
                {
                    var models = this._repository.GetListUser().ToList();
                    result = models.Where(d => d.UserName.ToLower().Contains(searchString.ToLower())).Count();
                }
                else
                    result = this._repository.GetListUser().Count();
            }
            return result;

        }
        /// <summary>
        /// Follows the same four branches as GetTotalUsers(maNhom, searchString), so a count from
        /// there matches what this method pages through; filtering always happens before Skip/Take.
        /// </summary>
        public List<Users> GetListUser(int start, int offset, string maNhom, string searchString)
        {

            var result = new List<Users>();
            if (!String.IsNullOrEmpty(maNhom))
            {
                if (!String.IsNullOrEmpty(searchString))
                {
                    var models = this._repository.GetListUser(maNhom).ToList();
                    result = models.Where(d => d.UserName.ToLower().Contains(searchString.ToLower())).Skip(start).Take(offset).ToList();
                }
                else result = this._repository.GetListUser(maNhom).Skip(start).Take(offset).ToList();
            }
            else
            {
                if (!String.IsNullOrEmpty(searchString))
                {
                    var models = this._repository.GetListUser().ToList();
                    result = models.Where(d => d.UserName.ToLower().Contains(searchString.ToLower())).Skip(start).Take(offset).ToList();
                }
                else result = this._repository.GetListUser().Skip(start).Take(offset).ToList();
            }
            return result;
        }

        public List<Users> GetListUserByArrMaNV()
        {

            return this._repository.GetListUser().ToList();

        }
        public IQueryable<Users> GetListUser(string maNhom, int[] idUsers)
        {
            // Keeps users of the group whose UserId is not in idUsers; an empty array removes
            // none, and the query runs only when the caller enumerates it.
            return this._repository.GetListUser(maNhom).Where(d => !idUsers.Contains(d.UserId));
        }
    }
}
