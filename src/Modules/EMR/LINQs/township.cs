/*
 * Maps rows of dbo.township to LINQ to SQL objects with the same change-notification sequence in
 * every setter: partial Changing hook, PropertyChanging, field write, PropertyChanged with the
 * column name, then partial Changed hook. Fetched rows are written straight into the Storage
 * fields, so none of that sequence runs on load. The district link is a plain string column, and
 * no association is mapped in this class.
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.township")]
	public partial class township : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Shared by all township instances. The empty name means a changing notification never
		/// says which property is involved.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private string _id;
		
		private string _districtCode;
		
		private string _townshipCode;
		
		private string _townshipName;
		
		private string _townshipNameMM;
		
		private bool _active;
		
		/// <summary>
		/// Rowversion value. As the IsVersion column, it drives conflict detection when a township
		/// row is updated or deleted.
		/// </summary>
		private System.Data.Linq.Binary _timestampCode;
		
		private System.DateTime _createdOn;
		
		private string _createdBy;
		
		private System.Nullable<System.DateTime> _modifiedOn;
		
		private string _modifiedBy;
		
    #region Extensibility Method Definitions
    /// <summary>
    /// Each hook is optional. A body supplied in another partial part can validate or react to a
    /// value without editing the setters here, and without a body the calls disappear.
    /// </summary>
    partial void OnCreated();
    partial void OnidChanging(string value);
    partial void OnidChanged();
    partial void OndistrictCodeChanging(string value);
    partial void OndistrictCodeChanged();
    partial void OntownshipCodeChanging(string value);
    partial void OntownshipCodeChanged();
    partial void OntownshipNameChanging(string value);
    partial void OntownshipNameChanged();
    partial void OntownshipNameMMChanging(string value);
    partial void OntownshipNameMMChanged();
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
		/// Runs OnCreated for both newly constructed and materialized instances.
		/// </summary>
		public township()
		{
			OnCreated();
		}
		
		/// <summary>
		/// Primary key, held separately from townshipCode.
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
		/// Required string holding a district code. Nothing in this class checks it against any
		/// district table.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_districtCode", DbType="VarChar(50) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string districtCode
		{
			get
			{
				return this._districtCode;
			}
			set
			{
				// Strings compare by content, so an unchanged value leaves the entity unmodified
				// in the change tracker.
				if ((this._districtCode != value))
				{
					this.OndistrictCodeChanging(value);
					// Order matters: the tracker must receive the changing event while the field
					// still holds the old value, or the original value it records would already be
					// the new one.
					this.SendPropertyChanging();
					this._districtCode = value;
					this.SendPropertyChanged("districtCode");
					this.OndistrictCodeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_townshipCode", DbType="VarChar(50) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string townshipCode
		{
			get
			{
				return this._townshipCode;
			}
			set
			{
				if ((this._townshipCode != value))
				{
					this.OntownshipCodeChanging(value);
					this.SendPropertyChanging();
					this._townshipCode = value;
					this.SendPropertyChanged("townshipCode");
					this.OntownshipCodeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_townshipName", DbType="VarChar(150) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string townshipName
		{
			get
			{
				return this._townshipName;
			}
			set
			{
				if ((this._townshipName != value))
				{
					this.OntownshipNameChanging(value);
					this.SendPropertyChanging();
					this._townshipName = value;
					this.SendPropertyChanged("townshipName");
					this.OntownshipNameChanged();
				}
			}
		}
		
		/// <summary>
		/// Unicode NVarChar(150), the same length as the VarChar townshipName.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_townshipNameMM", DbType="NVarChar(150) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string townshipNameMM
		{
			get
			{
				return this._townshipNameMM;
			}
			set
			{
				if ((this._townshipNameMM != value))
				{
					this.OntownshipNameMMChanging(value);
					this.SendPropertyChanging();
					this._townshipNameMM = value;
					this.SendPropertyChanged("townshipNameMM");
					this.OntownshipNameMMChanged();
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
		/// Server generated. AutoSync.Always refreshes it after each insert or update so that the
		/// next update carries the current version.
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
				// Binary's != compares byte contents, so a refreshed rowversion with identical
				// bytes raises no notifications.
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
		
		/// <summary>
		/// Non-nullable DateTime, so a new instance holds DateTime's default value until this is
		/// set.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_createdOn", DbType="DateTime NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public System.DateTime createdOn
		{
			get
			{
				return this._createdOn;
			}
			set
			{
				// DateTime != compares ticks only, so values differing just in Kind count as equal
				// and raise nothing.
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
		
		/// <summary>
		/// Nullable like modifiedOn, so a row that was never modified can leave both empty.
		/// </summary>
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
		/// Raised by SendPropertyChanging before each field write, and the hook LINQ to SQL uses to
		/// snapshot original values.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Builds a new PropertyChangedEventArgs per raise because each carries its own column
		/// name, and raises nothing when no handler is attached.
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
