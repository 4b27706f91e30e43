namespace EmailMarketting.MVC.Data.DataAccess.EMaketingDataAccess
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.E_SenMailChiTiet")]
	public class E_SenMailChiTiet : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private string _id;
		
		private string _idSenMail;
		
		private string _idSendMail_NhomEmail;
		
		private string _email;
		
		private System.Nullable<int> _trangThai;
		
		private string _errorString;
		
		private string _idNhomEmailChiTiet;
		
		private string _Sex;
		
		private string _Name;
		
		private EntitySet<E_LyLichEmail> _E_LyLichEmails;
		
		private EntityRef<E_SendMail> _E_SendMail;
		
		private EntityRef<E_SenMail_NhomEmail> _E_SenMail_NhomEmail;

		
		public E_SenMailChiTiet()
		{
			this._E_LyLichEmails = new EntitySet<E_LyLichEmail>(new Action<E_LyLichEmail>(this.attach_E_LyLichEmails), new Action<E_LyLichEmail>(this.detach_E_LyLichEmails));
			this._E_SendMail = default(EntityRef<E_SendMail>);
			this._E_SenMail_NhomEmail = default(EntityRef<E_SenMail_NhomEmail>);
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_id", DbType="VarChar(30) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string id
		{
			get
			{
				return this._id;
			}
			set
			{
				if ((this._id != value))
				{
					this.SendPropertyChanging();
					this._id = value;
					this.SendPropertyChanged("id");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idSenMail", DbType="VarChar(30) NOT NULL", CanBeNull=false)]
		public string idSenMail
		{
			get
			{
				return this._idSenMail;
			}
			set
			{
				if ((this._idSenMail != value))
				{
					if (this._E_SendMail.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._idSenMail = value;
					this.SendPropertyChanged("idSenMail");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idSendMail_NhomEmail", DbType="VarChar(50)")]
		public string idSendMail_NhomEmail
		{
			get
			{
				return this._idSendMail_NhomEmail;
			}
			set
			{
				if ((this._idSendMail_NhomEmail != value))
				{
					if (this._E_SenMail_NhomEmail.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._idSendMail_NhomEmail = value;
					this.SendPropertyChanged("idSendMail_NhomEmail");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_email", DbType="NVarChar(250)")]
		public string email
		{
			get
			{
				return this._email;
			}
			set
			{
				if ((this._email != value))
				{
					this.SendPropertyChanging();
					this._email = value;
					this.SendPropertyChanged("email");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_trangThai", DbType="Int")]
		public System.Nullable<int> trangThai
		{
			get
			{
				return this._trangThai;
			}
			set
			{
				if ((this._trangThai != value))
				{
					this.SendPropertyChanging();
					this._trangThai = value;
					this.SendPropertyChanged("trangThai");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_errorString", DbType="NVarChar(MAX)")]
		public string errorString
		{
			get
			{
				return this._errorString;
			}
			set
			{
				if ((this._errorString != value))
				{
					this.SendPropertyChanging();
					this._errorString = value;
					this.SendPropertyChanged("errorString");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idNhomEmailChiTiet", DbType="VarChar(30)")]
		public string idNhomEmailChiTiet
		{
			get
			{
				return this._idNhomEmailChiTiet;
			}
			set
			{
				if ((this._idNhomEmailChiTiet != value))
				{
					this.SendPropertyChanging();
					this._idNhomEmailChiTiet = value;
					this.SendPropertyChanged("idNhomEmailChiTiet");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Sex", DbType="NVarChar(20)")]
		public string Sex
		{
			get
			{
				return this._Sex;
			}
			set
			{
				if ((this._Sex != value))
				{
					this.SendPropertyChanging();
					this._Sex = value;
					this.SendPropertyChanged("Sex");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Name", DbType="NVarChar(250)")]
		public string Name
		{
			get
			{
				return this._Name;
			}
			set
			{
				if ((this._Name != value))
				{
					this.SendPropertyChanging();
					this._Name = value;
					this.SendPropertyChanged("Name");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="E_SenMailChiTiet_E_LyLichEmail", Storage="_E_LyLichEmails", ThisKey="id", OtherKey="idSendMailChiTiet")]
		public EntitySet<E_LyLichEmail> E_LyLichEmails
		{
			get
			{
				return this._E_LyLichEmails;
			}
			set
			{
				this._E_LyLichEmails.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="E_SendMail_E_SenMailChiTiet", Storage="_E_SendMail", ThisKey="idSenMail", OtherKey="id", IsForeignKey=true, DeleteOnNull=true, DeleteRule="CASCADE")]
		public E_SendMail E_SendMail
		{
			get
			{
				return this._E_SendMail.Entity;
			}
			set
			{
				E_SendMail previousValue = this._E_SendMail.Entity;
				if (((previousValue != value) 
							|| (this._E_SendMail.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._E_SendMail.Entity = null;
						previousValue.E_SenMailChiTiets.Remove(this);
					}
					this._E_SendMail.Entity = value;
					if ((value != null))
					{
						value.E_SenMailChiTiets.Add(this);
						this._idSenMail = value.id;
					}
					else
					{
						this._idSenMail = default(string);
					}
					this.SendPropertyChanged("E_SendMail");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="E_SenMail_NhomEmail_E_SenMailChiTiet", Storage="_E_SenMail_NhomEmail", ThisKey="idSendMail_NhomEmail", OtherKey="id", IsForeignKey=true)]
		public E_SenMail_NhomEmail E_SenMail_NhomEmail
		{
			get
			{
				return this._E_SenMail_NhomEmail.Entity;
			}
			set
			{
				E_SenMail_NhomEmail previousValue = this._E_SenMail_NhomEmail.Entity;
				if (((previousValue != value) 
							|| (this._E_SenMail_NhomEmail.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._E_SenMail_NhomEmail.Entity = null;
						previousValue.E_SenMailChiTiets.Remove(this);
					}
					this._E_SenMail_NhomEmail.Entity = value;
					if ((value != null))
					{
						value.E_SenMailChiTiets.Add(this);
						this._idSendMail_NhomEmail = value.id;
					}
					else
					{
						this._idSendMail_NhomEmail = default(string);
					}
					this.SendPropertyChanged("E_SenMail_NhomEmail");
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(string propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		private void attach_E_LyLichEmails(E_LyLichEmail entity)
		{
			this.SendPropertyChanging();
			entity.E_SenMailChiTiet = this;
		}
		
		private void detach_E_LyLichEmails(E_LyLichEmail entity)
		{
			this.SendPropertyChanging();
			entity.E_SenMailChiTiet = null;
		}
	}
}
