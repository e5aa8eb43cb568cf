/*
 * Maps each row of the dbo.stateRegion table to an object that LINQ to SQL can load, track and
 * write back. Each column property's setter acts only when the incoming value differs, and then
 * runs a fixed sequence: a partial Changing hook, the PropertyChanging event, the field write, the
 * PropertyChanged event, then a partial Changed hook. The column attributes name the private
 * fields as Storage, so rows read from the database fill those fields directly and skip the
 * setters. Hooks and events therefore fire only for changes made in code.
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.stateRegion")]
	public partial class stateRegion : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance with an empty property name is passed on every PropertyChanging
		/// raise, so no allocation happens per change, but listeners are not told which property is
		/// about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private string _id;
		
		private string _stateCode;
		
		private string _stateName;
		
		private string _stateNameMM;
		
		private string _nrcStateCode;
		
		private System.Nullable<int> _sortOrder;
		
		private bool _active;
		
		/// <summary>
		/// Holds the server-generated rowversion. Because every column sets UpdateCheck.Never and
		/// this is the only IsVersion column, update and delete conflicts are detected through this
		/// value rather than by comparing other columns.
		/// </summary>
		private System.Data.Linq.Binary _timestampCode;
		
		private System.DateTime _createdOn;
		
		private string _createdBy;
		
		private System.Nullable<System.DateTime> _modifiedOn;
		
		private string _modifiedBy;
		
    #region Extensibility Method Definitions
    /// <summary>
    /// A partial method with no implementing part is removed together with its call sites, so these
    /// hooks cost nothing unless another partial part of stateRegion gives them a body. Each
    /// Changing hook sees the new value while the field still holds the old one.
    /// </summary>
    partial void OnCreated();
    partial void OnidChanging(string value);
    partial void OnidChanged();
    partial void OnstateCodeChanging(string value);
    partial void OnstateCodeChanged();
    partial void OnstateNameChanging(string value);
    partial void OnstateNameChanged();
    partial void OnstateNameMMChanging(string value);
    partial void OnstateNameMMChanged();
    partial void OnnrcStateCodeChanging(string value);
    partial void OnnrcStateCodeChanged();
    partial void OnsortOrderChanging(System.Nullable<int> value);
    partial void OnsortOrderChanged();
    partial void OnactiveChanging(bool value);
    partial void OnactiveChanged();
    partial void OntimestampCodeChanging(System.Data.Linq.Binary value);
    partial void OntimestampCodeChanged();
    partial void OncreatedOnChanging(System.DateTime value);
    partial void OncreatedOnChanged();
    partial void OncreatedByChanging(string value);
    partial void OncreatedByChanged();
    partial void OnmodifiedOnChanging(System.Nullable<System.DateTime> value);
    partial void OnmodifiedOnChanged();
    partial void OnmodifiedByChanging(string value);
    partial void OnmodifiedByChanged();
    #endregion
		/// <summary>
		/// OnCreated is the only construction hook. It runs for objects built in code and for those
		/// LINQ to SQL creates when materializing query results, in both cases before any column
		/// field is filled.
		/// </summary>
		public stateRegion()
		{
			OnCreated();
		}
		
		/// <summary>
		/// Primary key, used by LINQ to SQL to match tracked instances to their rows.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_id", DbType="VarChar(50) NOT NULL", CanBeNull=false, IsPrimaryKey=true, UpdateCheck=UpdateCheck.Never)]
		public string id
		{
			get
			{
				return this._id;
			}
			set
			{
				// String != compares contents, so assigning an equal string, or null over null,
				// raises nothing and leaves the entity unchanged in the tracker.
				if ((this._id != value))
				{
					this.OnidChanging(value);
					// Must come before the assignment. LINQ to SQL listens for PropertyChanging to
					// capture the entity's original values before its first change, and it later
					// compares against them to build the update.
					this.SendPropertyChanging();
					this._id = value;
					this.SendPropertyChanged("id");
					this.OnidChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_stateCode", DbType="VarChar(50) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string stateCode
		{
			get
			{
				return this._stateCode;
			}
			set
			{
				if ((this._stateCode != value))
				{
					this.OnstateCodeChanging(value);
					this.SendPropertyChanging();
					this._stateCode = value;
					this.SendPropertyChanged("stateCode");
					this.OnstateCodeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_stateName", DbType="VarChar(150) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string stateName
		{
			get
			{
				return this._stateName;
			}
			set
			{
				if ((this._stateName != value))
				{
					this.OnstateNameChanging(value);
					this.SendPropertyChanging();
					this._stateName = value;
					this.SendPropertyChanged("stateName");
					this.OnstateNameChanged();
				}
			}
		}
		
		/// <summary>
		/// NVarChar stores Unicode text, unlike the VarChar stateName, and allows 250 characters
		/// where stateName allows 150.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_stateNameMM", DbType="NVarChar(250) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string stateNameMM
		{
			get
			{
				return this._stateNameMM;
			}
			set
			{
				if ((this._stateNameMM != value))
				{
					this.OnstateNameMMChanging(value);
					this.SendPropertyChanging();
					this._stateNameMM = value;
					this.SendPropertyChanged("stateNameMM");
					this.OnstateNameMMChanged();
				}
			}
		}
		
		/// <summary>
		/// Has no NOT NULL and no CanBeNull=false, so this column may hold null, as may modifiedBy.
		/// The other string columns are required.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_nrcStateCode", DbType="VarChar(50)", UpdateCheck=UpdateCheck.Never)]
		public string nrcStateCode
		{
			get
			{
				return this._nrcStateCode;
			}
			set
			{
				if ((this._nrcStateCode != value))
				{
					this.OnnrcStateCodeChanging(value);
					this.SendPropertyChanging();
					this._nrcStateCode = value;
					this.SendPropertyChanged("nrcStateCode");
					this.OnnrcStateCodeChanged();
				}
			}
		}
		
		/// <summary>
		/// For Nullable&lt;int&gt;, the lifted != in the setter treats two nulls as equal and a
		/// null against a number as different.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sortOrder", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> sortOrder
		{
			get
			{
				return this._sortOrder;
			}
			set
			{
				if ((this._sortOrder != value))
				{
					this.OnsortOrderChanging(value);
					this.SendPropertyChanging();
					this._sortOrder = value;
					this.SendPropertyChanged("sortOrder");
					this.OnsortOrderChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_active", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool active
		{
			get
			{
				return this._active;
			}
			set
			{
				if ((this._active != value))
				{
					this.OnactiveChanging(value);
					this.SendPropertyChanging();
					this._active = value;
					this.SendPropertyChanged("active");
					this.OnactiveChanged();
				}
			}
		}
		
		/// <summary>
		/// AutoSync.Always makes LINQ to SQL read the new rowversion back after every insert and
		/// update, and IsDbGenerated keeps it out of inserted values, so code normally leaves this
		/// setter alone.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_timestampCode", AutoSync=AutoSync.Always, DbType="rowversion NOT NULL", CanBeNull=false, IsDbGenerated=true, IsVersion=true, UpdateCheck=UpdateCheck.Never)]
		public System.Data.Linq.Binary timestampCode
		{
			get
			{
				return this._timestampCode;
			}
			set
			{
				if ((this._timestampCode != value))
				{
					this.OntimestampCodeChanging(value);
					this.SendPropertyChanging();
					this._timestampCode = value;
					this.SendPropertyChanged("timestampCode");
					this.OntimestampCodeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_createdOn", DbType="DateTime NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public System.DateTime createdOn
		{
			get
			{
				return this._createdOn;
			}
			set
			{
				if ((this._createdOn != value))
				{
					this.OncreatedOnChanging(value);
					this.SendPropertyChanging();
					this._createdOn = value;
					this.SendPropertyChanged("createdOn");
					this.OncreatedOnChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_createdBy", DbType="VarChar(50) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string createdBy
		{
			get
			{
				return this._createdBy;
			}
			set
			{
				if ((this._createdBy != value))
				{
					this.OncreatedByChanging(value);
					this.SendPropertyChanging();
					this._createdBy = value;
					this.SendPropertyChanged("createdBy");
					this.OncreatedByChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_modifiedOn", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> modifiedOn
		{
			get
			{
				return this._modifiedOn;
			}
			set
			{
				if ((this._modifiedOn != value))
				{
					this.OnmodifiedOnChanging(value);
					this.SendPropertyChanging();
					this._modifiedOn = value;
					this.SendPropertyChanged("modifiedOn");
					this.OnmodifiedOnChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_modifiedBy", DbType="VarChar(50)", UpdateCheck=UpdateCheck.Never)]
		public string modifiedBy
		{
			get
			{
				return this._modifiedBy;
			}
			set
			{
				if ((this._modifiedBy != value))
				{
					this.OnmodifiedByChanging(value);
					this.SendPropertyChanging();
					this._modifiedBy = value;
					this.SendPropertyChanged("modifiedBy");
					this.OnmodifiedByChanged();
				}
			}
		}
		
		/// <summary>
		/// These events implement INotifyPropertyChanging and INotifyPropertyChanged. LINQ to SQL
		/// subscribes to them for change tracking.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Virtual so a subclass can alter notification. The null test skips the raise when no
		/// handler is attached.
		/// </summary>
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
	}
}
#pragma warning restore 1591
