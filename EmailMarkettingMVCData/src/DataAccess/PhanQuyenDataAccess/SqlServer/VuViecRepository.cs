/*
 * Repository that reads and writes HT_VuViec rows through a LINQ to SQL data context and links
 * them to tasks, user groups and users. Save and Remove only queue an insert or delete, and
 * nothing reaches the database until SaveChange runs SubmitChanges. Every query returns a deferred
 * IQueryable, so it runs only when enumerated, against this repository's own context.
 */
using System.Linq;
using EmailMarketting.MVC.Data.Models.PhanQuyen;
using EmailMarketting.MVC.Data.DataAccess.PhanQuyenDataAccess.Interface;

namespace EmailMarketting.MVC.Data.DataAccess.PhanQuyenDataAccess.SqlServer
{
    public class VuViecRepository : IVuViecRepository
    {
        /// <summary>
        /// Created once per repository, so every queued change and every query from one instance
        /// share this context.
        /// </summary>
        private LinqPhanQuyenDataContext _dataContext;

        public VuViecRepository()
        {
            _dataContext = new LinqPhanQuyenDataContext();
        }

        public IQueryable<HT_VuViec> FindAll()
        {
            // Identity select returns the whole table as a deferred query that callers can still
            // filter.
            return _dataContext.HT_VuViecs.Select(vuViec => vuViec);
        }

        public void Save(HT_VuViec vuViec)
        {
            // Only marks the row for insertion; SaveChange must follow for it to be written.
            _dataContext.HT_VuViecs.InsertOnSubmit(vuViec);
        }

        public void SaveChange()
        {
            // Writes every insert and delete queued on this context since the last submit, in one
            // call.
            _dataContext.SubmitChanges();
        }

        public void Remove(HT_VuViec vuViec)
        {
            // Only marks the row for deletion; nothing is removed until SaveChange.
            _dataContext.HT_VuViecs.DeleteOnSubmit(vuViec);
        }

        public IQueryable<HT_VuViec> GetVuViecByCongViecVaNhomUser(string maCongViec, string maNhomUser)
        {
            // Inner join, so an action with no link row for this task and group never appears.
            return _dataContext.HT_VuViecs.Join(_dataContext.HT_CongViecVaVuViecs, 
                                                vuViec => vuViec.maVuViec, 
                                                congViec_VuViec => congViec_VuViec.maVuViec, 
                                                (vuViec, congViec_VuViec) => new {
                                                                                    vuViec = vuViec, 
                                                                                    congViec_VuViec = congViec_VuViec
                                                }).Where(joined => ((joined.congViec_VuViec.maCongViec == maCongViec) && (joined.congViec_VuViec.maNhomUser == maNhomUser)))
                                                                                        .Select(joined => joined.vuViec);
        }

        /// <summary>
        /// Actions the user holds on the task through any of their groups; an action granted by
        /// several groups appears once per group.
        /// </summary>
        public IQueryable<HT_VuViec> GetVuViecByCongViecVaUserName(string maCongViec, string userName)
        {
            // An unknown userName yields an empty result rather than an error.
            return from u in _dataContext.HT_Users
                   join t in _dataContext.HT_UserThuocNhoms on u.userId equals t.userId
                   join q in _dataContext.HT_CongViecVaVuViecs on t.maNhomUser equals q.maNhomUser
                   join v in _dataContext.HT_VuViecs on q.maVuViec equals v.maVuViec
                   where u.userName == userName && q.maCongViec == maCongViec
                   select v;
        }

        /// <summary>
        /// Users whose groups hold any of the given actions on the task, each once.
        /// </summary>
        public IQueryable<Users> GetUsersByMaCongViec(string[] maVuViecs, string maCongViec)
        {
            // The array filter becomes an IN condition over the link table's action codes.
            var users = (from u in _dataContext.HT_Users
                         join t in _dataContext.HT_UserThuocNhoms on u.userId equals t.userId
                         join q in _dataContext.HT_CongViecVaVuViecs on t.maNhomUser equals q.maNhomUser
                         where q.maCongViec == maCongViec && maVuViecs.Contains(q.maVuViec)
                         select u).Distinct();
            // Projects onto Users and fills only these five fields; other members keep their
            // defaults.
            return from u in users
                   select new Users
                   {
                       UserId = u.userId,
                       UserName = u.userName,
                       Email = u.email,
                       hoTen = u.hoTen,
                       chucDanh = u.chucDanh
                   };
        }
    }
}
