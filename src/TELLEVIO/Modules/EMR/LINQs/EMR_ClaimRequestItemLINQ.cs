/*
 * Maps one row of dbo.EMR_ClaimRequestItem to a LINQ to SQL entity, with CS1591 suppressed until
 * the restore at the end. Storage points LINQ to SQL at the private fields when it reads rows.
 * Each setter acts only on a real change, raising PropertyChanging before the assignment and
 * PropertyChanged after it, so a DataContext can track edits. ClaimRequestID and InvoiceID are
 * plain nullable strings with no association declared, so the class offers no navigation to other
 * entities.
 */
#pragma warning disable 1591

namespace BRARETRO.Modules.EMR.LINQs
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	/// <summary>
	/// ClaimRequestItemID is the only primary key, so it is the identity under which a DataContext
	/// tracks each item.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.EMR_ClaimRequestItem")]
	public class EMR_ClaimRequestItem : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Shared by all instances, so PropertyChanging listeners never learn which property is
		/// changing.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private string _ClaimRequestItemID;
		
		private string _ClaimRequestID;
		
		private string _InvoiceID;
		
		private System.Nullable<decimal> _TotalCost;
		
		private bool _Active;
		
		private string _CreatedBy;
		
		private System.DateTime _CreatedOn;
		
		private string _ModifiedBy;
		
		private System.DateTime _ModifiedOn;
		
		private string _LastAction;
		
    /// <summary>
    /// Fields keep language defaults: null strings, null TotalCost, false Active and
    /// DateTime.MinValue timestamps, which SQL datetime rejects, so CreatedOn and ModifiedOn must
    /// be set before insert.
    /// </summary>
    public EMR_ClaimRequestItem()
    {
    }

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ClaimRequestItemID", DbType="NVarChar(50) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string ClaimRequestItemID
		{
			get
			{
				return this._ClaimRequestItemID;
			}
			set
			{
				if ((this._ClaimRequestItemID != value))
				{
					this.SendPropertyChanging();
					this._ClaimRequestItemID = value;
					this.SendPropertyChanged("ClaimRequestItemID");
				}
			}
		}
		
		/// <summary>
		/// Holds the parent's ID as a plain value; no foreign key or association is mapped here, so
		/// LINQ to SQL neither checks nor loads the parent through this class.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ClaimRequestID", DbType="NVarChar(50)")]
		public string ClaimRequestID
		{
			get
			{
				return this._ClaimRequestID;
			}
			set
			{
				if ((this._ClaimRequestID != value))
				{
					this.SendPropertyChanging();
					this._ClaimRequestID = value;
					this.SendPropertyChanged("ClaimRequestID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_InvoiceID", DbType="NVarChar(50)")]
		public string InvoiceID
		{
			get
			{
				return this._InvoiceID;
			}
			set
			{
				if ((this._InvoiceID != value))
				{
					this.SendPropertyChanging();
					this._InvoiceID = value;
					this.SendPropertyChanged("InvoiceID");
				}
			}
		}
		
		/// <summary>
		/// Decimal(18,2) keeps two fraction digits; null means no cost is stored, which differs
		/// from zero.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TotalCost", DbType="Decimal(18,2)")]
		public System.Nullable<decimal> TotalCost
		{
			get
			{
				return this._TotalCost;
			}
			set
			{
				// The nullable decimal comparison treats null to null as no change and ignores
				// trailing zeros, so replacing 10.0 with 10.00 raises nothing.
				if ((this._TotalCost != value))
				{
					this.SendPropertyChanging();
					this._TotalCost = value;
					this.SendPropertyChanged("TotalCost");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Active", DbType="Bit NOT NULL")]
		public bool Active
		{
			get
			{
				return this._Active;
			}
			set
			{
				if ((this._Active != value))
				{
					this.SendPropertyChanging();
					this._Active = value;
					this.SendPropertyChanged("Active");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CreatedBy", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string CreatedBy
		{
			get
			{
				return this._CreatedBy;
			}
			set
			{
				if ((this._CreatedBy != value))
				{
					this.SendPropertyChanging();
					this._CreatedBy = value;
					this.SendPropertyChanged("CreatedBy");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CreatedOn", DbType="DateTime NOT NULL")]
		public System.DateTime CreatedOn
		{
			get
			{
				return this._CreatedOn;
			}
			set
			{
				if ((this._CreatedOn != value))
				{
					this.SendPropertyChanging();
					this._CreatedOn = value;
					this.SendPropertyChanged("CreatedOn");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ModifiedBy", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string ModifiedBy
		{
			get
			{
				return this._ModifiedBy;
			}
			set
			{
				if ((this._ModifiedBy != value))
				{
					this.SendPropertyChanging();
					this._ModifiedBy = value;
					this.SendPropertyChanged("ModifiedBy");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ModifiedOn", DbType="DateTime NOT NULL")]
		public System.DateTime ModifiedOn
		{
			get
			{
				return this._ModifiedOn;
			}
			set
			{
				if ((this._ModifiedOn != value))
				{
					this.SendPropertyChanging();
					this._ModifiedOn = value;
					this.SendPropertyChanged("ModifiedOn");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastAction", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string LastAction
		{
			get
			{
				return this._LastAction;
			}
			set
			{
				if ((this._LastAction != value))
				{
					this.SendPropertyChanging();
					this._LastAction = value;
					this.SendPropertyChanged("LastAction");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Invokes handlers with the shared empty-name args, or does nothing when none are
		/// attached.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Creates fresh args carrying propertyName for each notification, so PropertyChanged,
		/// unlike PropertyChanging, tells listeners which member changed.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
#pragma warning restore 1591
