/*
 * A LINQ to SQL entity that maps one row of dbo.E_LyLichEmail, holding open and link counts, a URL
 * and a time for one send-detail record within a mail campaign. Each scalar setter does nothing
 * when the value is unchanged. Otherwise it raises PropertyChanging, writes the field, then raises
 * PropertyChanged, so a DataContext can track the edit. Two EntityRef associations point to
 * E_SendMail and E_SenMailChiTiet. Their setters keep the parent's E_LyLichEmails collection and
 * the matching key string in step, and the raw key setters refuse changes once the reference is
 * loaded or assigned.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.ComponentModel;

namespace EmailMarketting.MVC.Data.DataAccess.EMaketingDataAccess {
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.E_LyLichEmail")]
	public class E_LyLichEmail : INotifyPropertyChanging, INotifyPropertyChanged {
		
		/// <summary>
		/// One shared instance with an empty property name is reused for every changing
		/// notification, so handlers of PropertyChanging are not told which property is about to
		/// change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private string _id;
		
		private string _idSenMail;
		
		private string _idSendMailChiTiet;
		
		private System.Nullable<int> _soLuongEmailMo;
		
		private System.Nullable<int> _soLuongLinkMo;
		
		private string _url;
		
		private System.Nullable<System.DateTime> _thoiGian;
		
		/// <summary>
		/// HasLoadedOrAssignedValue on this reference decides whether idSenMail may still be
		/// written directly.
		/// </summary>
		private EntityRef<E_SendMail> _E_SendMail;
		
		private EntityRef<E_SenMailChiTiet> _E_SenMailChiTiet;

		/// <summary>
		/// Constructor
		/// </summary>
		public E_LyLichEmail() {
			// A default EntityRef starts unassigned, so HasLoadedOrAssignedValue is false and the
			// key setters work until an association is set or loaded.
			this._E_SendMail = default(EntityRef<E_SendMail>);
			this._E_SenMailChiTiet = default(EntityRef<E_SenMailChiTiet>);
		}
		
		/// <summary>
		/// Primary key
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_id", DbType="VarChar(30) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string id {
			get {
				return this._id;
			}
			set {
				// Assigning the same id again raises no events and marks nothing as changed.
				if ((this._id != value)) {
					this.SendPropertyChanging();
					this._id = value;
					this.SendPropertyChanged("id");
				}
			}
		}
		
		/// <summary>
		/// ID chiến dịch mail
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idSenMail", DbType="VarChar(30) NOT NULL", CanBeNull=false)]
		public string idSenMail {
			get {
				return this._idSenMail;
			}
			set {
				if ((this._idSenMail != value)) {
					// Once the related E_SendMail is loaded or assigned, changing the key alone
					// would leave it disagreeing with the reference, so this throws
					// ForeignKeyReferenceAlreadyHasValueException; change the key through
					// E_SendMail instead.
					if (this._E_SendMail.HasLoadedOrAssignedValue) {
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._idSenMail = value;
					this.SendPropertyChanged("idSenMail");
				}
			}
		}
		
		/// <summary>
		/// ID email chi tiết - ai
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idSendMailChiTiet", DbType="VarChar(30) NOT NULL", CanBeNull=false)]
		public string idSendMailChiTiet {
			get {
				return this._idSendMailChiTiet;
			}
			set {
				if ((this._idSendMailChiTiet != value)) {
					// Same rule as idSenMail, guarded by the E_SenMailChiTiet reference.
					if (this._E_SenMailChiTiet.HasLoadedOrAssignedValue) {
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._idSendMailChiTiet = value;
					this.SendPropertyChanged("idSendMailChiTiet");
				}
			}
		}
		
		/// <summary>
		/// Số lượng email mở
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_soLuongEmailMo", DbType="Int")]
		public System.Nullable<int> soLuongEmailMo {
			get {
				return this._soLuongEmailMo;
			}
			set {
				if ((this._soLuongEmailMo != value)) {
					this.SendPropertyChanging();
					this._soLuongEmailMo = value;
					this.SendPropertyChanged("soLuongEmailMo");
				}
			}
		}
		
		/// <summary>
		/// Số lượng link được click
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_soLuongLinkMo", DbType="Int")]
		public System.Nullable<int> soLuongLinkMo {
			get {
				return this._soLuongLinkMo;
			}
			set {
				if ((this._soLuongLinkMo != value)) {
					this.SendPropertyChanging();
					this._soLuongLinkMo = value;
					this.SendPropertyChanged("soLuongLinkMo");
				}
			}
		}
		
		/// <summary>
		/// Link PURL
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_url", DbType="NVarChar(MAX)")]
		public string url {
			get {
				return this._url;
			}
			set {
				if ((this._url != value)) {
					this.SendPropertyChanging();
					this._url = value;
					this.SendPropertyChanged("url");
				}
			}
		}
		
		/// <summary>
		/// Thời gian
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_thoiGian", DbType="DateTime")]
		public System.Nullable<System.DateTime> thoiGian {
			get {
				return this._thoiGian;
			}
			set {
				if ((this._thoiGian != value)) {
					this.SendPropertyChanging();
					this._thoiGian = value;
					this.SendPropertyChanged("thoiGian");
				}
			}
		}
		
		/// <summary>
		/// With DeleteOnNull, setting E_SendMail to null marks this row for deletion instead of
		/// leaving it without a campaign; the database also cascades deletes from the campaign.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="E_SendMail_E_LyLichEmail", Storage="_E_SendMail", ThisKey="idSenMail", OtherKey="id", IsForeignKey=true, DeleteOnNull=true, DeleteRule="CASCADE")]
		public E_SendMail E_SendMail {
			get {
				return this._E_SendMail.Entity;
			}
			set {
				E_SendMail previousValue = this._E_SendMail.Entity;
				// The second test lets the first assignment through even when both values are
				// null, which marks the reference as assigned.
				if (((previousValue != value) 
							|| (this._E_SendMail.HasLoadedOrAssignedValue == false))) {
					this.SendPropertyChanging();
					if ((previousValue != null)) {
						// The row is detached from the old parent before being attached to the new
						// one, so it sits in only one E_LyLichEmails collection.
						this._E_SendMail.Entity = null;
						previousValue.E_LyLichEmails.Remove(this);
					}
					this._E_SendMail.Entity = value;
					if ((value != null)) {
						value.E_LyLichEmails.Add(this);
						// The backing field is written directly, because the idSenMail setter
						// would now throw with the reference assigned.
						this._idSenMail = value.id;
					}
					else {
						// Clearing the association also clears the key to null.
						this._idSenMail = default(string);
					}
					this.SendPropertyChanged("E_SendMail");
				}
			}
		}
		
		/// <summary>
		/// Unlike E_SendMail, there is no DeleteOnNull here, so setting this to null clears the key
		/// without marking the row for deletion.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="E_SenMailChiTiet_E_LyLichEmail", Storage="_E_SenMailChiTiet", ThisKey="idSendMailChiTiet", OtherKey="id", IsForeignKey=true)]
		public E_SenMailChiTiet E_SenMailChiTiet {
			get {
				return this._E_SenMailChiTiet.Entity;
			}
			set {
				E_SenMailChiTiet previousValue = this._E_SenMailChiTiet.Entity;
				if (((previousValue != value) 
							|| (this._E_SenMailChiTiet.HasLoadedOrAssignedValue == false))) {
					this.SendPropertyChanging();
					if ((previousValue != null)) {
						this._E_SenMailChiTiet.Entity = null;
						previousValue.E_LyLichEmails.Remove(this);
					}
					this._E_SenMailChiTiet.Entity = value;
					if ((value != null)) {
						value.E_LyLichEmails.Add(this);
						// The field is written directly for the same reason as _idSenMail above.
						this._idSendMailChiTiet = value.id;
					}
					else {
						this._idSendMailChiTiet = default(string);
					}
					this.SendPropertyChanged("E_SenMailChiTiet");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// This is raised before the field write, so a change tracker can record the original
		/// values first; being virtual, it can be overridden.
		/// </summary>
		protected virtual void SendPropertyChanging() {
			if ((this.PropertyChanging != null)) {
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Unlike the changing event, this builds new args carrying the property name, for example
		/// "url".
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName) {
			if ((this.PropertyChanged != null)) {
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
