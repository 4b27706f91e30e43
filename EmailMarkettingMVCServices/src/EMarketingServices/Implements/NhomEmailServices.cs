using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using EmailMarketting.MVC.Data.DataAccess.EMaketingDataAccess.Interface;
using EmailMarketting.MVC.Data.DataAccess.EMaketingDataAccess.SqlServer;
using EmailMarketting.MVC.Data.Models.EmailMarketing;
using EmailMarketting.MVC.Services.EMarketingServices.Interface;

namespace EmailMarketting.MVC.Services.EMarketingServices.Implements {
    public class NhomEmailServices : INhomEmailServices {
        #region Constructor
        /// <summary>
        /// The parameterless constructor always wires up the SQL Server repositories.
        /// </summary>
        public NhomEmailServices() : this(new SqlNhomEmailRepository(), new SqlSendEmailRepository()) {
        }

        private INhomEmailRepository _repository = null;
        private ISendEmailRepository _sendEmailRepository = null;

        public NhomEmailServices(INhomEmailRepository repository, ISendEmailRepository sendEmailRepository) {
            this._repository = repository;
            this._sendEmailRepository = sendEmailRepository;

            // Only the group repository is checked here. A null send repository is first used in
            // GetListDetails, where the catch turns the failure into an empty list.
            if (this._repository == null) throw new InvalidOperationException("Repository cannot be null");
        }

        #endregion

        #region GROUP
        /// <summary>
        /// Get all list nhom email
        /// </summary>
        /// <returns>List NhomEmail</returns>
        public List<NhomEmail> GetList() {
            return this._repository.FindAll().ToList();
        }
        /// <summary>
        /// Get list nhom email
        /// </summary>
        /// <param name="start">start</param>
        /// <param name="offset">offset</param>
        /// <returns>List NhomEmail</returns>
        public List<NhomEmail> GetList(int start, int offset) {
            // start is the number of rows to skip and offset is the page size, applied in the
            // order FindAll returns.
            return this._repository.FindAll().Skip(start).Take(offset).ToList();
        }
        /// <summary>
        /// Get list nhom email
        /// </summary>
        /// <param name="idNhomEmails">array ID nhom email</param>
        /// <returns>List NhomEmail</returns>
        public List<NhomEmail> GetList(string[] idNhomEmails) {
            return this._repository.FindAll().Where(d => idNhomEmails.Contains(d.ID)).ToList();
        }
        /// <summary>
        /// total nhom email
        /// </summary>
        /// <returns>int</returns>
        public int GetTotalRecord() {
            return this._repository.FindAll().Count();
        }

        public string Insert(NhomEmail item) {
            return this._repository.Insert(item);
        }

        public string Update(NhomEmail item) {
            return this._repository.Update(item);
        }

        public string Remove(string[] ids) {
            return this._repository.Remove(ids);
        }

        public NhomEmail GetNhomEmail(string id) {
            // Returns null when no group has this id, and throws if more than one does.
            return this._repository.FindAll().Where(d => d.ID.Equals(id)).SingleOrDefault();
        }
        #endregion

        #region EMAIL
        /// <summary>
        /// Get list Email trong nhom email
        /// </summary>
        /// <param name="idChienDich">ID chien dich</param>
        /// <param name="idNhomEmail">id nhom email</param>
        /// <param name="soLuongEmail">so luong cau lenh dieu kien load</param>
        /// <returns>List NhomEmailChiTiet</returns>
        public List<NhomEmailChiTiet> GetListDetails(string idChienDich, string idNhomEmail, int soLuongEmail) {
            // Any exception from either repository yields an empty list, so callers cannot tell a
            // failure from a group with no addresses.
            List<NhomEmailChiTiet> arr;
            try {
                // danh sach array ID nhom email da gui trong chien dich idChienDich
                var arrIdNhomEmail_ChienDich = this._sendEmailRepository.FindAllSendEmail_NhomEmail(idChienDich).Where(d => d.idChienDichMail.Equals(idChienDich) && d.idNhomEmail.Equals(idNhomEmail)).Select(d => d.ID).ToArray();
                // danh sach email da gui trong cac ID nhom email
                var arrEmailDaGui = this._sendEmailRepository.FindAllDetails().Where(d => arrIdNhomEmail_ChienDich.Contains(d.sendEmail_NhomEmail.ID)).Select(d => d.email).ToArray();
                var arrEmailNhomEmail = this._repository.FindAllDetails();
                // Keeps only addresses in this group that have not yet been sent in this campaign
                // for this group.
                Expression<Func<NhomEmailChiTiet, bool>> predicate = d => d.IDNhomEmail.Equals(idNhomEmail) && (!arrEmailDaGui.Contains(d.Email));

                // pagging 
                arr = arrEmailNhomEmail.Where(predicate).Skip(0).Take(soLuongEmail).ToList();
                // When too few unsent addresses remain, the shortfall is taken only from unsent
                // addresses not yet in the list, so none is listed twice or sent again. For
                // example, 100 requested with 70 unsent gives conLai = 30.
                if (arr.Count() < soLuongEmail) {
                    var conLai = soLuongEmail - arr.Count();
                    var arrIdDaCo = arr.Select(d => d.ID).ToArray();
                    var nguyenLieu = this._repository.FindAllDetails().Where(predicate).Where(d => !arrIdDaCo.Contains(d.ID)).Skip(0).Take(conLai).ToList();
                    arr.AddRange(nguyenLieu);
                }
            } catch {
                arr = new List<NhomEmailChiTiet>();
            }
            return arr;
        }

        public List<NhomEmailChiTiet> GetListDetails(string idNhomEmail, int start, int offset) {
            return this._repository.FindAllDetails().Where(d => d.IDNhomEmail.Equals(idNhomEmail)).Skip(start).Take(offset).ToList();
        }
        public int GetTotalRecordDetails(string idNhomEmail) {
            return this._repository.FindAllDetails().Where(d => d.IDNhomEmail.Equals(idNhomEmail)).Count();
        }

        public string InsertDetails(List<NhomEmailChiTiet> nhomEmails) {
            return this._repository.InsertDetails(nhomEmails);
        }
        public string UpdateDetail(string idNhomEmailDetail, string email) {
            return this._repository.UpdateDetail(idNhomEmailDetail, email);
        }
        public string RemoveDetails(string[] idNhomEmailDetails) {
            return this._repository.RemoveDetails(idNhomEmailDetails);
        }
        public List<string> arrListEmail(string idNhomEmail) {
            return this._repository.FindAllDetails().Where(d => d.IDNhomEmail.Equals(idNhomEmail)).Select(d => d.Email).ToList();
        }
        public List<NhomEmailChiTiet> GetListDetails(string idNhomEmail) {
            return this._repository.FindAllDetails().Where(d => d.IDNhomEmail.Equals(idNhomEmail)).ToList();
        }
        #endregion

        #region DIALOG NHOMEMAIL
        public IQueryable<NhomEmail> LoadGridNhomEmail(string idChienDich, string[] nhomEmailDaChons) {
            // Leaves out groups already chosen and groups whose SoLuong is not above zero.
            return this._repository.DialogNhomEmail(idChienDich).Where(d => !nhomEmailDaChons.Contains(d.ID) && d.SoLuong > 0);
        }
        #endregion

        #region DIALOG EMAIL
        public IQueryable<NhomEmailChiTiet> LoadGridEmail(string idNhomEmail, string[] emailDaChons) {
            // A null or empty idNhomEmail searches addresses across every group. Addresses already
            // chosen are always excluded.
            return this._repository.FindAllDetails().Where(d => (string.IsNullOrEmpty(idNhomEmail) || (!string.IsNullOrEmpty(idNhomEmail) && d.IDNhomEmail.Equals(idNhomEmail))) && !emailDaChons.Contains(d.Email));
        }
        #endregion

        #region EMAIL INFORMATION
        public NhomEmailChiTiet EmailInfo(string idNhomEmailChiTiet) {
            var obj = this._repository.FindAllDetails().Where(d => d.ID.Equals(idNhomEmailChiTiet)).FirstOrDefault();
            // Never returns null. An unknown id gives a new empty NhomEmailChiTiet.
            if (obj == null) obj = new NhomEmailChiTiet();

            return obj;
        }
        #endregion
    }
}
