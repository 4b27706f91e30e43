/*
 * Answers a send-email workflow by querying and forwarding to repositories. Sends, their recipient
 * detail rows, group links and links come from the send-email repository. The campaign and
 * mail-account repositories supply creation defaults and the sending account. Lookups filter a
 * repository's full set by id and return the first match or null. Writes and status updates pass
 * straight to the repository and return its string result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EmailMarketting.MVC.Data.Models.EmailMarketing;
using EmailMarketting.MVC.Services.EMarketingServices.Interface;
using EmailMarketting.MVC.Data.DataAccess.EMaketingDataAccess.Interface;
using EmailMarketting.MVC.Data.DataAccess.EMaketingDataAccess.SqlServer;

namespace EmailMarketting.MVC.Services.EMarketingServices.Implements
{
    public class SendEmailServices : ISendEmailServices
    {
        /// <summary>
        /// Wires SQL Server repositories and a new NhomEmailServices into the injecting
        /// constructor, so both paths share its check.
        /// </summary>
        public SendEmailServices()
            : this(
            new SqlSendEmailRepository(), new SqlChienDichMailRepository(), new NhomEmailServices(), new SqlTaiKhoanMailRepository()
            )
        {

        }

        private ISendEmailRepository _repository = null;
        private IChienDichMailRepository _chienDichRepository = null;
        private INhomEmailServices _nhomEmailServices = null;
        private ITaiKhoanMailRepository _taiKhoanMailRepository = null;

        public SendEmailServices(ISendEmailRepository repository, IChienDichMailRepository chienDichRepository, INhomEmailServices nhomEmailServices, ITaiKhoanMailRepository taiKhoanMailRepository)
        {
            _repository = repository;
            _chienDichRepository = chienDichRepository;
            _nhomEmailServices = nhomEmailServices;
            _taiKhoanMailRepository = taiKhoanMailRepository;
            // Only _repository is checked, after all four are assigned; a null in another argument
            // surfaces only when a method uses it.
            if (_repository == null) throw new InvalidOperationException("Repository cannot be null");
        }
        public List<SendEmail> GetList(string idChienDich, int start, int offset)
        {
            // start is how many matching sends to skip and offset how many to return at most:
            // start 20, offset 10 yields the 21st to 30th, in FindAll's order.
            return _repository.FindAll().Where(d => d.chienDichMail.ID.Equals(idChienDich)).Skip(start).Take(offset).ToList();
        }
        public int GetTotalRecord(string idChienDich)
        {
            // Uses the same campaign filter as the paged GetList, so both agree on the total.
            return _repository.FindAll().Where(d => d.chienDichMail.ID.Equals(idChienDich)).Count();
        }

        public System.Linq.IQueryable<SendEmail> GetList(string idChienDich)
        {
            // Returns the filtered query unexecuted, for the caller to page or filter further.
            return _repository.FindAll().Where(d => d.chienDichMail.ID.Equals(idChienDich));
        }

        public SendEmail GetDetail(string idSendEmail)
        {
            // FirstOrDefault gives null for an unknown id, and null is returned then.
            var item = _repository.FindAll().Where(d => d.ID.Equals(idSendEmail)).FirstOrDefault();
            if (item == null)
                return null;
            // Replaces the stored account reference with the full record matched on its ID;
            // item.taiKhoanMail must be set, and an unknown ID leaves it null.
            item.taiKhoanMail = _taiKhoanMailRepository.FindAll().Where(d => d.ID.Equals(item.taiKhoanMail.ID)).FirstOrDefault();
            // Group links are fetched for the whole campaign, then narrowed to this send and to
            // rows flagged isNhomEmail; item.chienDichMail must be non-null.
            item.nhomEmails = _repository.FindAllSendEmail_NhomEmail(item.chienDichMail.ID).Where(d => d.idSenEmail.Equals(idSendEmail) && d.isNhomEmail).ToList();
            item.sendEmailChiTiet = _repository.FindAllDetails().Where(d => d.idSendEmail.Equals(idSendEmail)).ToList();
            return item;
        }

        public SendEmail GetDetail2(string idSendEmail)
        {
            // Same lookup as GetDetail, without loading account, groups or details.
            return _repository.FindAll().Where(d => d.ID.Equals(idSendEmail)).FirstOrDefault();
        }

        public SendEmailChiTiet GetChiTiet(string idChiTiet)
        {
            return _repository.FindAllDetails().Where(d => d.ID.Equals(idChiTiet)).FirstOrDefault();
        }

        public string Insert(SendEmail item)
        {
            return _repository.Insert(item);
        }

        public string Update(SendEmail item)
        {
            return _repository.Update(item);
        }

        public string removes(string[] ids)
        {
            return _repository.Remove(ids);
        }

        public SendEmail GetInfoToCreate(string idChienDich)
        {
            // Builds an unsaved SendEmail from the campaign: subject is the campaign name, reply
            // address is ReplyTo, and the body is the campaign content. ID stays unset, and null
            // comes back when no campaign matches.
            var item = (from p in _chienDichRepository.FindAll().Where(p => p.ID.Equals(idChienDich))
                        select new SendEmail
                        {
                            chienDichMail = new ChienDichMail
                             {
                                 ID = p.ID,
                                 TenChienDich = p.TenChienDich
                             },
                            tieuDeEmail = p.TenChienDich,
                            replyBy = p.ReplyTo,
                            noiDungEmail = p.NoiDungChienDich
                        }
                        ).FirstOrDefault();

            return item;
        }

        public string GetMax()
        {
            // IDs compare as strings, so ordering is textual: "9" ranks above "10".
            return _repository.FindAll().Max(d => d.ID);
        }

        public IQueryable<SendEmailChiTiet> LoadGridDanhSachEmail(string idSendEmail, string idNhomEmail)
        {
            // A null or empty idNhomEmail returns every detail row of the send; otherwise only
            // rows whose sendEmail_NhomEmail has that ID.
            return _repository.FindAllDetails().Where(d => d.idSendEmail.Equals(idSendEmail) && (string.IsNullOrEmpty(idNhomEmail) || (!string.IsNullOrEmpty(idNhomEmail) && d.sendEmail_NhomEmail.ID.Equals(idNhomEmail))));
        }

        public List<SendEmail_NhomEmail> GetListNhomEmail(string idSendEmail)
        {
            try
            {
                // Null goes as the campaign argument; rows are narrowed by send id here.
                return _repository.FindAllSendEmail_NhomEmail(null).Where(d => d.idSenEmail.Equals(idSendEmail)).ToList();
            }
            catch
            {
                // Any exception yields an empty list, so a failure looks like a send with no
                // groups.
                return new List<SendEmail_NhomEmail>();
            }
        }

        public string UpdateSoLanGui(string idSendEmail)
        {
            return _repository.UpdateSoLanGui(idSendEmail);
        }

        public string UpdateTrangThaiChiTiet(string idSendEmailChiTiet, int trangThai, string error)
        {
            return _repository.UpdateTrangThaiChiTiet(idSendEmailChiTiet, trangThai, error);
        }

        public SendEmail NoiDungGui(string idSendEmail)
        {
            return _repository.FindAll().Where(d => d.ID.Equals(idSendEmail)).FirstOrDefault();
        }

        public SendEmailChiTiet AutoClick(string idSendEmail, int soLuongEmailMo, int soLuongLinkMo, int soThuTu)
        {
            return _repository.AutoClick(idSendEmail, soLuongEmailMo, soLuongLinkMo, soThuTu);
        }

        public SendEmail_Link SendEmail_Link(string id)
        {
            // Matches on the link's lowercase id; null when nothing matches.
            return _repository.FindAllSendEmail_Link().Where(d => d.id.Equals(id)).FirstOrDefault();
        }
    }
}
