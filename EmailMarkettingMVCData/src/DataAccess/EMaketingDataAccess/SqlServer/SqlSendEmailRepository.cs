/*
 * Reads and writes mail sends, their recipient rows, group rows, link rows and open and click
 * history through one LINQ to SQL context. The FindAll queries return deferred IQueryable
 * projections into model objects, so filters callers add still run as SQL. Insert and Update stage
 * the parent send, then InsertDetails replaces its groups, links and recipients, and a single
 * SubmitChanges writes everything. AutoClick picks a random recipient of a send and adds an open
 * record, plus a click record on a random link of that send when soLuongLinkMo is above zero.
 * Write methods return null on success and the exception text on failure.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EmailMarketting.MVC.Data.DataAccess.EMaketingDataAccess.Interface;
using EmailMarketting.MVC.Data.DataAccess.PhanQuyenDataAccess;
using EmailMarketting.MVC.Data.Models.EmailMarketing;

namespace EmailMarketting.MVC.Data.DataAccess.EMaketingDataAccess.SqlServer
{
    public class SqlSendEmailRepository : ISendEmailRepository
    {
        #region props
        /// <summary>
        /// One context per repository instance, shared by every method, so changes staged by one
        /// call stay pending until some method calls SubmitChanges.
        /// </summary>
        private LinqEMarketingDataContext _dataContext = null;
        #endregion

        #region contructor
        public SqlSendEmailRepository()
        {
            _dataContext = new LinqEMarketingDataContext();
        }
        #endregion

        #region methods
        #region public methods
        public IQueryable<SendEmail> FindAll()
        {
            // Projection runs as one SQL query when enumerated; the counts and user-name lookups
            // become subqueries rather than per-row round trips.
            var q = from p in _dataContext.E_SendMails
                    orderby p.id descending
                    select new SendEmail()
                    {
                        ID = p.id,
                        chienDichMail = new ChienDichMail()
                        {
                            ID = p.idChienDichMail,
                            TenChienDich = p.E_ChienDichEmail.tenChienDich,
                        },
                        taiKhoanMail = new TaiKhoanMail()
                        {
                            ID = p.idTaiKhoanMail,
                            HoTen = p.E_TaiKhoanMail.hoTen,
                            Email = p.E_TaiKhoanMail.email
                        },
                        tieuDeEmail = p.tieuDeEmail,
                        replyBy = p.replyBy,
                        noiDungEmail = p.noiDungEmail,
                        noiDungEmailGui = p.noiDungEmailGui,
                        ngayLap = p.ngayLap,
                        nguoiLap = new EmailMarketting.MVC.Data.Models.PhanQuyen.Users()
                        {
                            UserId = p.nguoiLap ?? 0,
                            hoTen = (from d in _dataContext.HT_Users where d.userId == p.nguoiLap select d.hoTen).FirstOrDefault()
                        },
                        ngayGui = p.ngayGui,
                        nguoiGui = new EmailMarketting.MVC.Data.Models.PhanQuyen.Users()
                        {
                            UserId = p.nguoiGui ?? 0,
                            hoTen = (from d in _dataContext.HT_Users where d.userId == p.nguoiGui select d.hoTen).FirstOrDefault()
                        },
                        soLanGui = p.soLanGuiMail ?? 0,
                        danhSachEmailLe = p.danhSachEmailLe,

                        soLuongEmail = p.E_SenMailChiTiets.Count(),
                        soLuongEmailMo = p.E_LyLichEmails.Where(d => d.soLuongEmailMo == 1).Count(),
                        soLuongLinkMo = p.E_LyLichEmails.Where(d => d.soLuongLinkMo == 1).Count(),
                    };
            return q;
        }
        public IQueryable<SendEmailChiTiet> FindAllDetails()
        {
            var q = from p in _dataContext.E_SenMailChiTiets
                    orderby p.id descending
                    select new SendEmailChiTiet()
                    {
                        ID = p.id,
                        idSendEmail = p.idSenMail,
                        email = p.email,
                        trangThai = p.trangThai ?? 0,
                        idNhomEmailChiTiet = p.idNhomEmailChiTiet,
                        soLuongEmailMo = p.E_LyLichEmails.Sum(d => d.soLuongEmailMo) ?? 0,
                        soLuongLinkMo = p.E_LyLichEmails.Sum(d => d.soLuongLinkMo) ?? 0,
                        sendEmail_NhomEmail = new SendEmail_NhomEmail()
                        {
                            ID = p.idSendMail_NhomEmail
                        },
                        sex = p.Sex,
                        name = p.Name
                    };
            return q;
        }
        public string Insert(SendEmail item)
        {
            try
            {
                var e_item = new E_SendMail();
                #region Set Props
                e_item.id = item.ID;
                e_item.ngayLap = item.ngayLap;
                // Read directly from the model, so a null nguoiLap or nguoiGui object throws here
                // and the exception text is returned.
                e_item.nguoiLap = item.nguoiLap.UserId;
                e_item.ngayGui = item.ngayGui;
                e_item.nguoiGui = item.nguoiGui.UserId;
                SetData(ref e_item, item);
                #endregion

                // Nothing is written until SubmitChanges, so the parent row and all detail rows
                // from InsertDetails go in one submission, which LINQ to SQL wraps in one
                // transaction.
                _dataContext.E_SendMails.InsertOnSubmit(e_item);
                InsertDetails(item);
                _dataContext.SubmitChanges();

                return null;
            }
            catch (Exception ex)
            {
                return ex.ToString();
            }
        }
        public string Update(SendEmail item)
        {
            try
            {
                // FirstOrDefault gives null for an unknown ID; SetData then throws
                // NullReferenceException, which the catch turns into the returned message.
                var obj = (from d in _dataContext.E_SendMails where d.id.Equals(item.ID) select d).FirstOrDefault();
                // Only the SetData fields change; ngayLap, nguoiLap, ngayGui and nguoiGui keep
                // their stored values, while soLanGuiMail is overwritten with item.soLanGui.
                SetData(ref obj, item);
                // Replaces all groups, links and recipients of the send with the lists on item, so
                // any list the caller leaves out of item is no longer stored after the submit.
                InsertDetails(item);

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
                // ids.Contains becomes a SQL IN list; IDs that match no row are ignored.
                var items = from d in _dataContext.E_SendMails where ids.Contains(d.id) select d;
                _dataContext.E_SendMails.DeleteAllOnSubmit(items);
                _dataContext.SubmitChanges();

                return null;
            }
            catch (Exception ex)
            {
                return ex.ToString();
            }
        }
        /// <summary>
        /// Cập nhật số lần gửi mail
        /// </summary>
        public string UpdateSoLanGui(string idSendEmail)
        {
            try
            {
                var obj = (from d in _dataContext.E_SendMails where d.id.Equals(idSendEmail) select d).FirstOrDefault();
                // A null send count starts at 1; a count that has a value is incremented. ngayGui
                // is stamped with the current time on every call.
                obj.soLanGuiMail = (obj.soLanGuiMail ?? 0) + 1;
                obj.ngayGui = DateTime.Now;
                _dataContext.SubmitChanges();

                return null;
            }
            catch (Exception ex)
            {
                return ex.ToString();
            }
        }
        public string UpdateTrangThaiChiTiet(string idSendEmailChiTiet,int trangThai, string error)
        {
            try
            {
                // An unknown ID leaves item null, so the assignment throws and the error text is
                // returned instead of a change.
                var item = (from d in _dataContext.E_SenMailChiTiets where d.id.Equals(idSendEmailChiTiet) select d).FirstOrDefault();
                item.trangThai = trangThai;
                item.errorString = error;
                _dataContext.SubmitChanges();

                return null;
            }
            catch (Exception ex)
            {
                return ex.ToString();
            }
        }
        /// <summary>
        /// Returns the chosen recipient email and clicked link, or an empty object when anything
        /// fails, for example when the send has no recipients.
        /// </summary>
        public SendEmailChiTiet AutoClick(string idSendEmail,int soLuongEmailMo, int soLuongLinkMo, int soThuTu)
        {
            try
            {
                var lstLyLich = new List<E_LyLichEmail>();

                #region click email
                var chiTiets = from d in _dataContext.E_SenMailChiTiets where d.idSenMail.Equals(idSendEmail) select d;
                // Next(count) returns a value from 0 to count minus 1; with 0 recipients it
                // returns 0, FirstOrDefault gives null and the id access below throws into the
                // catch.
                var index = new Random().Next(chiTiets.Count());
                var itemSendMailChiTiet = chiTiets.Skip(index).FirstOrDefault();

                var lyLich = new E_LyLichEmail();
                // Key is built from date parts without padding plus Ticks and soThuTu, e.g. 5
                // March 2024 with soThuTu 3 gives "F-202435" followed by the ticks and "3".
                lyLich.id = "F-" + DateTime.Now.Year + DateTime.Now.Month + DateTime.Now.Day + DateTime.Now.Ticks.ToString() + soThuTu.ToString();
                lyLich.idSenMail = idSendEmail;
                lyLich.idSendMailChiTiet = itemSendMailChiTiet.id;
                lyLich.soLuongEmailMo = 1;
                lyLich.soLuongLinkMo = 0;
                // Each call offsets the timestamp by soThuTu minutes, so callers passing
                // increasing soThuTu values spread the records over time.
                lyLich.thoiGian = DateTime.Now.AddMinutes(soThuTu);

                var ngayHienTai = string.Format("{0:dd/MM/yyyyy}", DateTime.Now);
                var ngayLyLich = string.Format("{0:dd/MM/yyyyy}", lyLich.thoiGian);
                // If the offset crossed midnight, the time is moved back one day to stay on the
                // current date, e.g. now 23:58 plus 5 minutes gives 00:03 next day, shifted to
                // 00:03 today.
                if (!ngayHienTai.Equals(ngayLyLich))
                {
                    lyLich.thoiGian = lyLich.thoiGian.Value.AddDays(-1);
                }

                lyLich.url = null;
                lstLyLich.Add(lyLich);
                #endregion
                #region Click link
                var link = string.Empty;
                // With soLuongLinkMo 0 no click record is made and link stays empty; otherwise
                // only one click record is made whatever its value.
                if (soLuongLinkMo > 0)
                {
                    var links = from d in _dataContext.E_SendEmail_Links where d.idSendEmail.Equals(idSendEmail) select d;
                    var indexLink = links.Count();
                    var indexMaxLink = new Random().Next(indexLink);

                    // A send with no links makes FirstOrDefault return null and .link throws, so
                    // the catch returns an empty result and no history is inserted.
                    link = links.Skip(indexMaxLink).FirstOrDefault().link;

                    lyLich = new E_LyLichEmail();
                    // Uses soThuTu + 1 as suffix so the click key differs from the open key built
                    // in the same call.
                    lyLich.id = "F-" + DateTime.Now.Year + DateTime.Now.Month + DateTime.Now.Day + DateTime.Now.Ticks.ToString() + (soThuTu + 1).ToString();
                    lyLich.idSenMail = idSendEmail;
                    lyLich.idSendMailChiTiet = itemSendMailChiTiet.id;
                    lyLich.soLuongEmailMo = 0;
                    lyLich.soLuongLinkMo = 1;
                    // Click is placed two minutes after the open's offset, with the same midnight
                    // adjustment as the open.
                    lyLich.thoiGian = DateTime.Now.AddMinutes(soThuTu + 2);
                    
                    var ngayHienTaiLink = string.Format("{0:dd/MM/yyyyy}", DateTime.Now);
                    var ngayLyLichLink = string.Format("{0:dd/MM/yyyyy}", lyLich.thoiGian);
                    if (!ngayHienTaiLink.Equals(ngayLyLichLink))
                    {
                        lyLich.thoiGian = lyLich.thoiGian.Value.AddDays(-1);
                    }

                    lyLich.url = link;
                    lstLyLich.Add(lyLich);
                }
                #endregion

                // Both records go in one submission, so either both are stored or neither.
                _dataContext.E_LyLichEmails.InsertAllOnSubmit(lstLyLich);
                _dataContext.SubmitChanges();

                return new SendEmailChiTiet()
                {
                    email = itemSendMailChiTiet.email,
                    link = link
                };
            }
            catch
            {
                return new SendEmailChiTiet();
            }
        }
        #endregion
        /// <summary>
        /// Stages deletion of the send's existing group rows and insertion of the new ones; nothing
        /// is written until the caller submits.
        /// </summary>
        private void InsertNhomEmail(SendEmail itemSendEmail)
        {
            var listObjs = from d in _dataContext.E_SenMail_NhomEmails where d.idSenMail.Equals(itemSendEmail.ID) select d;
            _dataContext.E_SenMail_NhomEmails.DeleteAllOnSubmit(listObjs);

            var items = new List<E_SenMail_NhomEmail>();
            E_SenMail_NhomEmail item = null;
            // A null nhomEmails list throws here, aborting the whole Insert or Update before any
            // submit.
            foreach (SendEmail_NhomEmail nhomEmail in itemSendEmail.nhomEmails)
            {
                item = new E_SenMail_NhomEmail();
                item.id = nhomEmail.ID;
                item.tenNhom = nhomEmail.tenNhom;
                item.soLuongEmail = (decimal?)nhomEmail.soLuongEmail;
                item.idSenMail = itemSendEmail.ID;
                item.idNhomEmail = nhomEmail.idNhomEmail;
                item.isNhomEmail = nhomEmail.isNhomEmail;
                item.idChienDichMail = nhomEmail.idChienDichMail;
                items.Add(item);
            }

            // Each loop pass creates a new entity, so the shared variable item never aliases two
            // rows.
            _dataContext.E_SenMail_NhomEmails.InsertAllOnSubmit(items);
        }
        private void InsertLinks(SendEmail itemSendEmail)
        {
            // Stages replacement of the send's links like InsertNhomEmail, matching old rows on
            // the send ID.
            var listObjs = from d in _dataContext.E_SendEmail_Links where d.idSendEmail.Equals(itemSendEmail.ID) select d;
            _dataContext.E_SendEmail_Links.DeleteAllOnSubmit(listObjs);

            var items = new List<E_SendEmail_Link>();
            E_SendEmail_Link item = null;
            foreach (SendEmail_Link sendEmailLink in itemSendEmail.links)
            {
                item = new E_SendEmail_Link();
                item.id = sendEmailLink.id;
                // Links keep the idSendEmail carried by each link model rather than the parent ID,
                // unlike the group rows.
                item.idSendEmail = sendEmailLink.idSendEmail;
                item.link = sendEmailLink.link;
                items.Add(item);
            }

            _dataContext.E_SendEmail_Links.InsertAllOnSubmit(items);
        }
        /// <summary>
        /// Groups and links are staged before recipients; recipient rows refer to groups through
        /// idSendMail_NhomEmail.
        /// </summary>
        private void InsertDetails(SendEmail itemSendEmail)
        {
            InsertNhomEmail(itemSendEmail);
            InsertLinks(itemSendEmail);

            // Existing recipients are found by parent ID, while new ones take idSenMail from each
            // recipient model.
            var listObjs = from d in _dataContext.E_SenMailChiTiets where d.idSenMail.Equals(itemSendEmail.ID) select d;
            _dataContext.E_SenMailChiTiets.DeleteAllOnSubmit(listObjs);

            var items = new List<E_SenMailChiTiet>();
            E_SenMailChiTiet item = null;
            foreach (SendEmailChiTiet chiTiet in itemSendEmail.sendEmailChiTiet)
            {
                item = new E_SenMailChiTiet();
                item.id = chiTiet.ID;
                item.idSenMail = chiTiet.idSendEmail;
                // Requires sendEmail_NhomEmail on every recipient model; a null there throws and
                // aborts the save.
                item.idSendMail_NhomEmail = chiTiet.sendEmail_NhomEmail.ID;
                item.email = chiTiet.email;
                item.trangThai = chiTiet.trangThai;
                item.idNhomEmailChiTiet = chiTiet.idNhomEmailChiTiet;
                item.Sex = chiTiet.sex;
                item.Name = chiTiet.name;
                items.Add(item);
            }

            _dataContext.E_SenMailChiTiets.InsertAllOnSubmit(items);
        }

        /// <summary>
        /// Returns every link of every send; callers filter by idSendEmail themselves.
        /// </summary>
        public IQueryable<SendEmail_Link> FindAllSendEmail_Link()
        {
            var q = from p in _dataContext.E_SendEmail_Links
                    select new SendEmail_Link()
                    {
                        id = p.id,
                        idSendEmail = p.idSendEmail,
                        link = p.link
                    };
            return q;
        }
        #endregion

        /// <summary>
        /// Copies the fields shared by Insert and Update onto the entity; ref lets the caller's
        /// variable be passed straight through, though only members are assigned.
        /// </summary>
        private void SetData(ref E_SendMail _item, SendEmail item)
        {
            _item.idChienDichMail = item.chienDichMail.ID;
            _item.idTaiKhoanMail = item.taiKhoanMail.ID;
            _item.tieuDeEmail = item.tieuDeEmail;
            _item.replyBy = item.replyBy;
            _item.noiDungEmail = item.noiDungEmail;
            _item.noiDungEmailGui = item.noiDungEmailGui;
            _item.soLanGuiMail = item.soLanGui;
            _item.danhSachEmailLe = item.danhSachEmailLe;
        }

        /// <summary>
        /// Groups of the sends; a null idChienDich gives the groups of every campaign.
        /// </summary>
        public IQueryable<SendEmail_NhomEmail> FindAllSendEmail_NhomEmail(string idChienDich)
        {
            var items = from p in _dataContext.E_SenMail_NhomEmails select p;
            // Where is appended before the projection so the filter runs in SQL.
            if (idChienDich != null)
                items = items.Where(p => p.idChienDichMail == idChienDich);
            var q = from p in items
                    select new SendEmail_NhomEmail()
                    {
                        ID = p.id,
                        tenNhom = p.tenNhom,
                        idSenEmail = p.idSenMail,
                        idNhomEmail = p.idNhomEmail,
                        isNhomEmail = p.isNhomEmail ?? false,
                        idChienDichMail = p.idChienDichMail,
                        soLuongEmail = (double)(p.soLuongEmail ?? 0)
                    };
            return q;
        }
    }
}
