/*
 * Manages user groups (HT_NhomUser) and group membership rows (HT_UserThuocNhom) by delegating to
 * an IGroupUsersRepository held in one field. Group reads start from GetListGroups and are then
 * filtered, paged or counted with LINQ. Membership checks are built on the repository's CheckNhom,
 * which returns rows carrying a userId for a group code. Writes go through Save, Delete and the
 * membership insert and delete calls, with SaveChange as its own call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EmailMarketting.MVC.Services.PhanQuyenServices.Interface;
using EmailMarketting.MVC.Data.DataAccess.PhanQuyenDataAccess;
using EmailMarketting.MVC.Data.DataAccess.PhanQuyenDataAccess.SqlServer;
using EmailMarketting.MVC.Data.DataAccess.PhanQuyenDataAccess.Interface;

namespace EmailMarketting.MVC.Services.PhanQuyenServices.Implements
{
    public class GroupUserServices : IGroupUserServices
    {

        private IGroupUsersRepository _repository = null;
        public GroupUserServices() :this(new SqlGroupUsersRepository()) //gan mac dinh Repository
        {
        //mac dinh ham khoi tao repo
        }

        /// <summary>
        /// Throws InvalidOperationException on a null repository. The parameterless constructor
        /// passes a SqlGroupUsersRepository through this same check.
        /// </summary>
        public GroupUserServices(IGroupUsersRepository repository)
        {
            _repository = repository;
            if (_repository == null)
                throw new InvalidOperationException("Repository cannot be null");
        }

        /// <summary>
        /// Skips start groups and takes offset of them. For example, start 0 and offset 5 gives the
        /// first five.
        /// </summary>
        public List<HT_NhomUser> GetListGroup(int start, int offset)
        {
            return _repository.GetListGroups().Skip(start).Take(offset).ToList();
        }

        public void Insert(HT_NhomUser group)
        {
            _repository.Save(group);
        }

        public void SaveChange()
        {
            _repository.SaveChange();
        }

        /// <summary>
        /// Returns null when no group has this code and throws if more than one does.
        /// </summary>
        public HT_NhomUser getGroupById(string id)
        {
            var e = _repository.GetListGroups().SingleOrDefault(x => x.maNhomUser.Equals(id));
            return e;
        }

        public int GetTotalGroups()
        {
            int total = _repository.GetListGroups().Count();
            return total;
        }

        public void DeleteGroup(HT_NhomUser group)
        {
            _repository.Delete(group);
        }

        public List<HT_NhomUser> GetListGroup()
        {
            return _repository.GetListGroups().ToList();
        }

        public List<HT_NhomUser> getGroupByUser(HT_User user)
        {
            return _repository.getGroupByUser(user).ToList();
        }

        /// <summary>
        /// True when CheckNhom yields at least one row for the given group code.
        /// </summary>
        public bool CheckNhom(string id)
        {
            var d = _repository.CheckNhom(id).Count();
            if (d > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Matches on the group code or the group name when searchString is not null or empty, and
        /// filters before paging.
        /// </summary>
        public List<HT_NhomUser> GetListGroup(int start, int offset, string searchString)
        {
            if (!string.IsNullOrEmpty(searchString))
            {
                return _repository.GetListGroups().Where(d => d.maNhomUser.Contains(searchString) || d.tenNhomUser.Contains(searchString)).Skip(start).Take(offset).ToList();
            }
            else
            {
                return _repository.GetListGroups().Skip(start).Take(offset).ToList();
            }
        }

        /// <summary>
        /// Uses the same predicate as the searching GetListGroup overload, so the count fits its
        /// pages.
        /// </summary>
        public int GetTotalGroups(string searchString)
        {
            if (!string.IsNullOrEmpty(searchString))
                return _repository.GetListGroups().Where(d => d.maNhomUser.Contains(searchString) || d.tenNhomUser.Contains(searchString)).Count();
            else
                return _repository.GetListGroups().Count();
        }

        public void DeleteUserOfNhom(HT_UserThuocNhom userThuocNhom)
        {
            _repository.DeleteUserOfNhom(userThuocNhom);
        }

        /// <summary>
        /// Narrows the group's CheckNhom rows to the given userId. The result is true only if that
        /// user already has a row in that group.
        /// </summary>
        public bool CheckUserOfGroup(HT_UserThuocNhom userOfGroup)
        {
            var users = _repository.CheckNhom(userOfGroup.maNhomUser).Where(d => d.userId == userOfGroup.userId);
            return users.Count() > 0;
        }

        public void InsertUserOfGroup(List<HT_UserThuocNhom> userOfGroups)
        {
            _repository.InsertUserOfGroup(userOfGroups);
        }
    }
}
