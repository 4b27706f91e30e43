/*
 * Maps rows of dbo.E_NhomEmail to LINQ to SQL objects with change notification. Each E_NhomEmail
 * owns a set of E_NhomEmailChiTiet rows whose idNhomEmail equals its id. Setters skip unchanged
 * values; otherwise they raise PropertyChanging before the write and PropertyChanged after, framed
 * by partial hooks. The set's attach/detach callbacks keep each detail row's E_NhomEmail reference
 * consistent with membership.
 */
namespace EmailMarketting.MVC.Data.DataAccess.EMaketingDataAccess
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.E_NhomEmail")]
	public partial class E_NhomEmail : INotifyPropertyChanging, INotifyPropertyChanged
	{

		/// <summary>
		/// A single shared args object with an empty name, reused for every changing notice to
		/// avoid per-change allocation.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private string _id;

		private string _tenNhom;

		private string _ghiChu;

		/// <summary>
		/// Detail rows of this row, created in the constructor and never reassigned.
		/// </summary>
		private EntitySet<E_NhomEmailChiTiet> _E_NhomEmailChiTiets;

		partial void OnCreated();
		partial void OnidChanging(string value);
		partial void OnidChanged();
		partial void OntenNhomChanging(string value);
		partial void OntenNhomChanged();
		partial void OnghiChuChanging(string value);
		partial void OnghiChuChanged();

		public E_NhomEmail()
		{
			// Wiring happens before OnCreated, so a partial OnCreated can rely on the set
			// existing.
			this._E_NhomEmailChiTiets = new EntitySet<E_NhomEmailChiTiet>(new Action<E_NhomEmailChiTiet>(this.attach_E_NhomEmailChiTiets), new Action<E_NhomEmailChiTiet>(this.detach_E_NhomEmailChiTiets));
			OnCreated();
		}

		/// <summary>
		/// Primary key, VarChar(30) NOT NULL, with no check in the setter for length or null.
		/// </summary>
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
					this.OnidChanging(value);
					this.SendPropertyChanging();
					this._id = value;
					this.SendPropertyChanged("id");
					this.OnidChanged();
				}
			}
		}

		/// <summary>
		/// NVarChar(50) NOT NULL. A value longer than 50 characters or a null passes the setter and
		/// fails only at the database.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tenNhom", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string tenNhom
		{
			get
			{
				return this._tenNhom;
			}
			set
			{
				if ((this._tenNhom != value))
				{
					this.OntenNhomChanging(value);
					this.SendPropertyChanging();
					this._tenNhom = value;
					this.SendPropertyChanged("tenNhom");
					this.OntenNhomChanged();
				}
			}
		}

		/// <summary>
		/// NVarChar(250) and nullable, so null is a valid stored value here.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ghiChu", DbType="NVarChar(250)")]
		public string ghiChu
		{
			get
			{
				return this._ghiChu;
			}
			set
			{
				if ((this._ghiChu != value))
				{
					this.OnghiChuChanging(value);
					this.SendPropertyChanging();
					this._ghiChu = value;
					this.SendPropertyChanged("ghiChu");
					this.OnghiChuChanged();
				}
			}
		}

		/// <summary>
		/// Links id to E_NhomEmailChiTiet.idNhomEmail for a one-to-many relation.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="E_NhomEmail_E_NhomEmailChiTiet", Storage="_E_NhomEmailChiTiets", ThisKey="id", OtherKey="idNhomEmail")]
		public EntitySet<E_NhomEmailChiTiet> E_NhomEmailChiTiets
		{
			get
			{
				return this._E_NhomEmailChiTiets;
			}
			set
			{
				// Copies the incoming items into the existing set, keeping its callbacks.
				this._E_NhomEmailChiTiets.Assign(value);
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

		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// On add, announces the parent change, then points the detail row's E_NhomEmail at this
		/// row.
		/// </summary>
		private void attach_E_NhomEmailChiTiets(E_NhomEmailChiTiet entity)
		{
			this.SendPropertyChanging();
			entity.E_NhomEmail = this;
		}

		/// <summary>
		/// On remove, announces the parent change, then clears the detail row's E_NhomEmail.
		/// </summary>
		private void detach_E_NhomEmailChiTiets(E_NhomEmailChiTiet entity)
		{
			this.SendPropertyChanging();
			entity.E_NhomEmail = null;
		}
	}
}
#pragma warning restore 1591
