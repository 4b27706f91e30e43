/*
 * Maps email campaigns and their user links between LINQ to SQL rows and the ChienDichMail and
 * ChienDich_User models, through one data context created per repository instance. Reads return
 * deferred IQueryable projections, so they run only when enumerated and against this repository's
 * context. Writes copy model fields onto rows and commit with SubmitChanges. Each write method
 * returns null on success and the exception text on failure instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EmailMarketting.MVC.Data.DataAccess.EMaketingDataAccess.Interface;
using EmailMarketting.MVC.Data.Models.EmailMarketing;
using EmailMarketting.MVC.Data.Models.PhanQuyen;
using EmailMarketting.MVC.Data.DataAccess.PhanQuyenDataAccess;

namespace EmailMarketting.MVC.Data.DataAccess.EMaketingDataAccess.SqlServer
{
    public class SqlChienDichMailRepository : IChienDichMailRepository
    {
        /// <summary>
        /// All methods share this context, so its tracked rows and pending changes persist between
        /// calls on the same repository.
        /// </summary>
        LinqEMarketingDataContext _dataContext = null;

        public SqlChienDichMailRepository()
        {
            this._dataContext = new LinqEMarketingDataContext();
        }

        /// <summary>
        /// Builds a query, newest id first, that also derives per-campaign statistics from the
        /// campaign's send batches (E_SendMails) on the server.
        /// </summary>
        public IQueryable<ChienDichMail> FindAll()
        {
            var chiendichmails = (from p in _dataContext.E_ChienDichEmails
                                  orderby p.id descending
                                  select new ChienDichMail
                                  {
                                      ID = p.id,
                                      TenChienDich = p.tenChienDich,
                                      NoiDungChienDich = p.noiDungChienDich,
                                       NgayBatDau=p.ngayBatDau,
                                      NgayKetThuc=p.ngayKetThuc,
                                      KhachHang=new KhachHang
                                      {
                                          ID=p.E_KhachHang.id,
                                          TenKhachHang=p.E_KhachHang.tenKhachHang,
                                         
                                      },
                                      SoLuong = (double)p.soLuongMail,
                                      GoiEmail=new GoiEmail 
                                      {
                                           ID=p.E_GoiEmail.id,
                                           Goi=p.E_GoiEmail.Goi,
                                          
                                      },
                                      ReplyTo=p.replyTo,


                                      SoLuongEmailChienDich =p.E_TaiKhoanMails.Where(d=>d.idChienDich.Equals(p.id)).Count(),
                                      soLuongEmailDaGui = (double) _dataContext.E_SenMailChiTiets.Where(d=>p.E_SendMails.Select(x=>x.id).ToArray().Contains(d.idSenMail)).Count(),
                                      soLuongEmailMo = (double)_dataContext.E_LyLichEmails.Where(d => p.E_SendMails.Select(x => x.id).ToArray().Contains(d.idSenMail) && d.soLuongEmailMo!=0).Count(),
                                      soLuongLinkMo = (double)_dataContext.E_LyLichEmails.Where(d => p.E_SendMails.Select(x => x.id).ToArray().Contains(d.idSenMail) && d.soLuongLinkMo != 0).Count(),
                                      
                                      soLanGui=(double)p.E_SendMails.Count(),
                                      ngayBatDauGuiChienDich = p.E_SendMails.Min(d => d.ngayGui),
                                      ngayKetThucGuiChienDich = p.E_SendMails.Max(d => d.ngayGui),
                                      soLuongUser = (double)p.E_ChienDich_Users.Count()
                                  });
            return chiendichmails;
        }

        /// <summary>
        /// Copies every editable field except id. KhachHang and GoiEmail must be non-null, or the
        /// NullReferenceException surfaces as Insert's or Update's returned error text.
        /// </summary>
        void SetData(ChienDichMail item, ref E_ChienDichEmail _item)
        {
            _item.tenChienDich = item.TenChienDich;
            _item.noiDungChienDich = item.NoiDungChienDich;
            _item.ngayBatDau = item.NgayBatDau;
            _item.ngayKetThuc = item.NgayKetThuc;
            _item.idKhachHang = item.KhachHang.ID;
            _item.soLuongMail = (decimal)item.SoLuong;
            _item.idGoiEmail = item.GoiEmail.ID;
            _item.replyTo = item.ReplyTo;
        }

        public string Insert(ChienDichMail item)
        {
            try
            {
                var _item = new E_ChienDichEmail();
                // The id comes from the caller and is not generated here.
                _item.id = item.ID;

                SetData(item, ref _item);
                _dataContext.E_ChienDichEmails.InsertOnSubmit(_item);
                // A failed commit, such as one rejected by the database, is caught below and
                // returned as text.
                _dataContext.SubmitChanges();
                return null;

            }
            catch (Exception ex)
            {

                return ex.ToString();
            }
        }

        public string Update(ChienDichMail item)
        {
            try
            {
                // SingleOrDefault yields null when no campaign has this id; SetData then throws
                // and the text is returned as the error.
                var _item = _dataContext.E_ChienDichEmails.Where(d => d.id.Equals(item.ID)).SingleOrDefault();
                SetData(item, ref _item);
                _dataContext.SubmitChanges();
                return null;
            }
            catch (Exception ex)
            {

                return ex.ToString();
            }
        }

        
        public string Remove(String[] ids)
        {
            try
            {
                // Ids with no matching campaign are ignored, and an empty array deletes nothing.
                var _item = _dataContext.E_ChienDichEmails.Where(d => ids.Contains(d.id));
                _dataContext.E_ChienDichEmails.DeleteAllOnSubmit(_item);
                // The deletes are queued above and are sent to the database only when this commit
                // runs.
                _dataContext.SubmitChanges();
                return null;
            }
            catch (Exception ex)
            {

                return ex.ToString();
            }
        }

        public string InsertChienDichUser(List<ChienDich_User> cds, string idChienDich)
        {
            try
            {
                // Replaces the campaign's user links. The old rows are queued for deletion and the
                // new ones for insertion, and both go to the database in one SubmitChanges.
                var _cds=_dataContext.E_ChienDich_Users.Where(d=>d.idChienDich.Equals(idChienDich));
               _dataContext.E_ChienDich_Users.DeleteAllOnSubmit(_cds);
               List<E_ChienDich_User> _newCds = new List<E_ChienDich_User>();
               foreach (var _i in cds)
               {
                   E_ChienDich_User _cd = new E_ChienDich_User();
                   _cd.id = _i.id;
                   _cd.idChienDich = idChienDich;
                   // Each entry's user must be non-null. The caller supplies each link id.
                   _cd.userId = _i.user.UserId;
                   _newCds.Add(_cd);
               }
               _dataContext.E_ChienDich_Users.InsertAllOnSubmit(_newCds);
                  _dataContext.SubmitChanges();
                  return null;
            }
            catch (Exception ex)
            {

                return ex.ToString();
            }
        }

        public IQueryable<ChienDich_User> FindAllUserChienDich()
        {
            // For each link row, looks up the matching HT_User by userId. When no user matches,
            // FirstOrDefault leaves user null.
            var _item = (from p in _dataContext.E_ChienDich_Users
                         select new ChienDich_User
                         {
                             id = p.id,
                             idChienDich = p.idChienDich,
                             user = (from u in _dataContext.GetTable<HT_User>()
                                    where u.userId ==p.userId
                                    select new Users
                                    {
                                        // UserId is taken from the link row, which equals the
                                        // matched user's id.
                                        UserId = p.userId,
                                        UserName = u.userName,
                                        hoTen=u.hoTen,
                                        Email = u.email,
                                        
                                    }).FirstOrDefault()
                         });
            return _item;
        }
    }
}
