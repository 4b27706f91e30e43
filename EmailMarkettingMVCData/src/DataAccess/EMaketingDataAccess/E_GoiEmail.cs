/*
 * Maps rows of dbo.E_GoiEmail to LINQ to SQL objects. There is one property per column, plus the
 * one-to-many set of E_ChienDichEmail rows whose idGoiEmail equals this row's id. Every column
 * setter runs the same sequence: partial Changing hook, PropertyChanging, field write,
 * PropertyChanged, partial Changed hook. The setter skips the whole sequence when the new value
 * equals the stored one. Adding to or removing from E_ChienDichEmails calls back into
 * attach/detach, which keep each child's E_GoiEmail reference in step with the set.
 */
namespace EmailMarketting.MVC.Data.DataAccess.EMaketingDataAccess
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.E_GoiEmail")]
	public partial class E_GoiEmail : INotifyPropertyChanging, INotifyPropertyChanged
	{

		/// <summary>
		/// Shared by every instance and every setter. Its property name is empty, so
		/// PropertyChanging listeners learn only that this object is about to change, not which
		/// column. No new args object is allocated per change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private string _id;

		private string _Goi;

		private int _thoiGian;

		/// <summary>
		/// This field and the two that follow map to Decimal(9,0) columns that allow NULL. A null
		/// here is stored as SQL NULL, and the column holds up to nine digits with no fractional
		/// part.
		/// </summary>
		private System.Nullable<decimal> _chiPhiKhoiTao;

		private System.Nullable<decimal> _chiPhiHieuQua;

		private System.Nullable<decimal> _chiPhiChuaCoVAT;

		private System.Nullable<decimal> _soLuongMailDuocMo;

		/// <summary>
		/// Holds the E_ChienDichEmail rows linked to this row. It is created once in the
		/// constructor and the property setter never replaces the reference, so the attach/detach
		/// callbacks stay bound to it.
		/// </summary>
		private EntitySet<E_ChienDichEmail> _E_ChienDichEmails;

		/// <summary>
		/// Partial method hooks: each call compiles away unless another part of this partial class
		/// implements it. The Changing hooks receive the incoming value before the field is
		/// written; the Changed hooks run after.
		/// </summary>
		partial void OnCreated();
		partial void OnidChanging(string value);
		partial void OnidChanged();
		partial void OnGoiChanging(string value);
		partial void OnGoiChanged();
		partial void OnthoiGianChanging(int value);
		partial void OnthoiGianChanged();
		partial void OnchiPhiKhoiTaoChanging(System.Nullable<decimal> value);
		partial void OnchiPhiKhoiTaoChanged();
		partial void OnchiPhiHieuQuaChanging(System.Nullable<decimal> value);
		partial void OnchiPhiHieuQuaChanged();
		partial void OnchiPhiChuaCoVATChanging(System.Nullable<decimal> value);
		partial void OnchiPhiChuaCoVATChanged();
		partial void OnsoLuongMailDuocMoChanging(System.Nullable<decimal> value);
		partial void OnsoLuongMailDuocMoChanged();

		public E_GoiEmail()
		{
			// The set is built before OnCreated runs, so an OnCreated implementation can already
			// use E_ChienDichEmails. EntitySet invokes the two delegates on each add and each
			// remove.
			this._E_ChienDichEmails = new EntitySet<E_ChienDichEmail>(new Action<E_ChienDichEmail>(this.attach_E_ChienDichEmails), new Action<E_ChienDichEmail>(this.detach_E_ChienDichEmails));
			OnCreated();
		}

		/// <summary>
		/// Primary key, VarChar(50) NOT NULL. The setter itself checks neither length nor null, so
		/// a longer or null value only fails once the database receives it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_id", DbType="VarChar(50) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string id
		{
			get
			{
				return this._id;
			}
			set
			{
				// String != compares contents, so assigning an equal string raises no events and
				// leaves the entity unmodified for change tracking.
				if ((this._id != value))
				{
					// The hook and PropertyChanging fire before the write, so listeners such as a
					// tracking DataContext still see the old value. PropertyChanged and the
					// Changed hook fire only after the field holds the new one.
					this.OnidChanging(value);
					this.SendPropertyChanging();
					this._id = value;
					this.SendPropertyChanged("id");
					this.OnidChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Goi", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string Goi
		{
			get
			{
				return this._Goi;
			}
			set
			{
				if ((this._Goi != value))
				{
					this.OnGoiChanging(value);
					this.SendPropertyChanging();
					this._Goi = value;
					this.SendPropertyChanged("Goi");
					this.OnGoiChanged();
				}
			}
		}

		/// <summary>
		/// NOT NULL int: a freshly constructed object holds 0 here until it is set, and 0 is what
		/// an insert would write.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_thoiGian", DbType="Int NOT NULL")]
		public int thoiGian
		{
			get
			{
				return this._thoiGian;
			}
			set
			{
				if ((this._thoiGian != value))
				{
					this.OnthoiGianChanging(value);
					this.SendPropertyChanging();
					this._thoiGian = value;
					this.SendPropertyChanged("thoiGian");
					this.OnthoiGianChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_chiPhiKhoiTao", DbType="Decimal(9,0)")]
		public System.Nullable<decimal> chiPhiKhoiTao
		{
			get
			{
				return this._chiPhiKhoiTao;
			}
			set
			{
				// Lifted != on Nullable<decimal>: null to null counts as equal and raises nothing,
				// while null to 0 counts as a change.
				if ((this._chiPhiKhoiTao != value))
				{
					this.OnchiPhiKhoiTaoChanging(value);
					this.SendPropertyChanging();
					this._chiPhiKhoiTao = value;
					this.SendPropertyChanged("chiPhiKhoiTao");
					this.OnchiPhiKhoiTaoChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_chiPhiHieuQua", DbType="Decimal(9,0)")]
		public System.Nullable<decimal> chiPhiHieuQua
		{
			get
			{
				return this._chiPhiHieuQua;
			}
			set
			{
				if ((this._chiPhiHieuQua != value))
				{
					this.OnchiPhiHieuQuaChanging(value);
					this.SendPropertyChanging();
					this._chiPhiHieuQua = value;
					this.SendPropertyChanged("chiPhiHieuQua");
					this.OnchiPhiHieuQuaChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_chiPhiChuaCoVAT", DbType="Decimal(9,0)")]
		public System.Nullable<decimal> chiPhiChuaCoVAT
		{
			get
			{
				return this._chiPhiChuaCoVAT;
			}
			set
			{
				if ((this._chiPhiChuaCoVAT != value))
				{
					this.OnchiPhiChuaCoVATChanging(value);
					this.SendPropertyChanging();
					this._chiPhiChuaCoVAT = value;
					this.SendPropertyChanged("chiPhiChuaCoVAT");
					this.OnchiPhiChuaCoVATChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_soLuongMailDuocMo", DbType="Decimal(9,0)")]
		public System.Nullable<decimal> soLuongMailDuocMo
		{
			get
			{
				return this._soLuongMailDuocMo;
			}
			set
			{
				if ((this._soLuongMailDuocMo != value))
				{
					this.OnsoLuongMailDuocMoChanging(value);
					this.SendPropertyChanging();
					this._soLuongMailDuocMo = value;
					this.SendPropertyChanged("soLuongMailDuocMo");
					this.OnsoLuongMailDuocMoChanged();
				}
			}
		}

		/// <summary>
		/// Joins this row's id to E_ChienDichEmail.idGoiEmail, so the set below holds the children
		/// whose idGoiEmail equals id.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="E_GoiEmail_E_ChienDichEmail", Storage="_E_ChienDichEmails", ThisKey="id", OtherKey="idGoiEmail")]
		public EntitySet<E_ChienDichEmail> E_ChienDichEmails
		{
			get
			{
				return this._E_ChienDichEmails;
			}
			set
			{
				// Assign copies the given items into the existing set instead of swapping the
				// reference, so the callbacks wired in the constructor still fire.
				this._E_ChienDichEmails.Assign(value);
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Uses the shared empty-named args and does nothing when no handler is attached.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		/// <summary>
		/// Unlike SendPropertyChanging, each call allocates new args carrying the column's property
		/// name.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// Runs when an item is added to the set. This object is announced as changing first, then
		/// the child's E_GoiEmail reference is pointed here.
		/// </summary>
		private void attach_E_ChienDichEmails(E_ChienDichEmail entity)
		{
			this.SendPropertyChanging();
			entity.E_GoiEmail = this;
		}

		/// <summary>
		/// Runs when an item is removed. After announcing the change, the child's back-reference is
		/// cleared to null.
		/// </summary>
		private void detach_E_ChienDichEmails(E_ChienDichEmail entity)
		{
			this.SendPropertyChanging();
			entity.E_GoiEmail = null;
		}
	}
}
