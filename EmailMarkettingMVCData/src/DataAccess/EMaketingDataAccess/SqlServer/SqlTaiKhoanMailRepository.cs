/*
 * Maps stored mail-account rows to and from TaiKhoanMail models through one
 * LinqEMarketingDataContext, which each repository instance creates and keeps. FindAll returns a
 * deferred query with the highest ids first. Insert, Update and Remove build or select rows, copy
 * fields through SetData, then call SubmitChanges. The write methods return null on success and
 * return the exception's text on any failure instead of throwing.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using EmailMarketting.MVC.Data.DataAccess.EMaketingDataAccess.Interface;
using EmailMarketting.MVC.Data.Models.EmailMarketing;
using System.Linq;
using ValneTec.MVC.DravoZa.Data.Common;

namespace EmailMarketting.MVC.Data.DataAccess.EMaketingDataAccess.SqlServer
{
    public class SqlTaiKhoanMailRepository:ITaiKhoanMailRepository
    {
        LinqEMarketingDataContext _dataContext = null;
        public SqlTaiKhoanMailRepository()
        {
            _dataContext = new LinqEMarketingDataContext();
        }

        public System.Linq.IQueryable<EmailMarketting.MVC.Data.Models.EmailMarketing.TaiKhoanMail> FindAll()
        {
            // The query runs only when enumerated. A null port becomes 0, and ChienDichMail is
            // filled with its ID only.
            return _dataContext.E_TaiKhoanMails
                .OrderByDescending(p => p.id)
                .Select(p => new EmailMarketting.MVC.Data.Models.EmailMarketing.TaiKhoanMail()
                {
                    ID = p.id,
                    Email = p.email,
                    MatKhau = p.matKhau,
                    Host = p.host,
                    Port = p.port ?? 0,
                    NgayTao = p.ngayTao,
                    ChienDichMail = new EmailMarketting.MVC.Data.Models.EmailMarketing.ChienDichMail()
                    {
                        ID = p.idChienDich
                    },
                    HoTen = p.hoTen,
                    HoTenKhongDau =p.hoTenKhongDau
                });
        }

        /// <summary>
        /// Copies only the editable fields and leaves out id and ngayTao, so Update never changes
        /// them. hoTenKhongDau is always recomputed from HoTen, and tk.ChienDichMail must not be
        /// null.
        /// </summary>
        private void SetData(TaiKhoanMail tk,ref E_TaiKhoanMail _tk)
        {
            _tk.email = tk.Email;
            _tk.matKhau = tk.MatKhau;
            _tk.host = tk.Host;
            _tk.port = tk.Port;
            _tk.idChienDich = tk.ChienDichMail.ID;
            _tk.hoTen = tk.HoTen;
            _tk.hoTenKhongDau = StringUtil.ConvertToUnsign(tk.HoTen);
        }

        public string Insert(EmailMarketting.MVC.Data.Models.EmailMarketing.TaiKhoanMail tk)
        {
            try
            {
                E_TaiKhoanMail _tk = new E_TaiKhoanMail();
                // The id comes from the caller, not from the database.
                _tk.id = tk.ID;
                _tk.ngayTao = tk.NgayTao;
                SetData(tk,ref _tk);
               
                
                    _dataContext.E_TaiKhoanMails.InsertOnSubmit(_tk);
                    _dataContext.SubmitChanges();
                
                return null;
            }
            catch (Exception ex)
            {
                return ex.ToString();
            }
        }

        public string Update(TaiKhoanMail tk)
        {
            try
            {
                // If no row has this id, _tk is null, SetData throws, and the exception text is
                // returned.
                E_TaiKhoanMail _tk = _dataContext.E_TaiKhoanMails.Where(d => d.id.Equals(tk.ID)).SingleOrDefault();
       
                     SetData(tk,ref _tk);
                    _dataContext.SubmitChanges();
                return null;
            }
            catch (Exception ex)
            {
                return ex.ToString();
            }
        }

        public string Remove(string[] ids)
        {
            try
            {
                // ids.Contains becomes an SQL IN list, so an empty array matches no rows and
                // deletes nothing.
                var _tks = _dataContext.E_TaiKhoanMails
                   .Where(d => ids.Contains(d.id));
                _dataContext.E_TaiKhoanMails.DeleteAllOnSubmit(_tks);
                _dataContext.SubmitChanges();
               
                return null;
            }
            catch (Exception ex)
            {
                return ex.ToString();
            }
        }
    }
}
