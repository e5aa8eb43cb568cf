#pragma warning disable 1591

namespace BRARETRO.Modules.EMR.LINQs
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System;

	public partial class SP_GetMonthlyBirthServiceVisitResult
	{
		
		private string _RowNumber;
		
		private string _ClinicName;
		
		private System.Nullable<int> _NSVDCount;
		
		private System.Nullable<int> _LCSCount;
		
		private System.Nullable<int> _AbortionCount;
		
		private System.Nullable<int> _VaccumCount;
		
		private System.Nullable<int> _EctopicCount;
		
		private System.Nullable<int> _TotalChildBirthCount;
		
		private System.Nullable<int> _SpecialistOGOPDCount;
		
		private System.Nullable<int> _TransferCount;
		
		private System.Nullable<int> _TotalCount;
		
		public SP_GetMonthlyBirthServiceVisitResult()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RowNumber", DbType="NVarChar(10)")]
		public string RowNumber
		{
			get
			{
				return this._RowNumber;
			}
			set
			{
				if ((this._RowNumber != value))
				{
					this._RowNumber = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ClinicName", DbType="NVarChar(255)")]
		public string ClinicName
		{
			get
			{
				return this._ClinicName;
			}
			set
			{
				if ((this._ClinicName != value))
				{
					this._ClinicName = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NSVDCount", DbType="Int")]
		public System.Nullable<int> NSVDCount
		{
			get
			{
				return this._NSVDCount;
			}
			set
			{
				if ((this._NSVDCount != value))
				{
					this._NSVDCount = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LCSCount", DbType="Int")]
		public System.Nullable<int> LCSCount
		{
			get
			{
				return this._LCSCount;
			}
			set
			{
				if ((this._LCSCount != value))
				{
					this._LCSCount = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AbortionCount", DbType="Int")]
		public System.Nullable<int> AbortionCount
		{
			get
			{
				return this._AbortionCount;
			}
			set
			{
				if ((this._AbortionCount != value))
				{
					this._AbortionCount = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_VaccumCount", DbType="Int")]
		public System.Nullable<int> VaccumCount
		{
			get
			{
				return this._VaccumCount;
			}
			set
			{
				if ((this._VaccumCount != value))
				{
					this._VaccumCount = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EctopicCount", DbType="Int")]
		public System.Nullable<int> EctopicCount
		{
			get
			{
				return this._EctopicCount;
			}
			set
			{
				if ((this._EctopicCount != value))
				{
					this._EctopicCount = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TotalChildBirthCount", DbType="Int")]
		public System.Nullable<int> TotalChildBirthCount
		{
			get
			{
				return this._TotalChildBirthCount;
			}
			set
			{
				if ((this._TotalChildBirthCount != value))
				{
					this._TotalChildBirthCount = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SpecialistOGOPDCount", DbType="Int")]
		public System.Nullable<int> SpecialistOGOPDCount
		{
			get
			{
				return this._SpecialistOGOPDCount;
			}
			set
			{
				if ((this._SpecialistOGOPDCount != value))
				{
					this._SpecialistOGOPDCount = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TransferCount", DbType="Int")]
		public System.Nullable<int> TransferCount
		{
			get
			{
				return this._TransferCount;
			}
			set
			{
				if ((this._TransferCount != value))
				{
					this._TransferCount = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TotalCount", DbType="Int")]
		public System.Nullable<int> TotalCount
		{
			get
			{
				return this._TotalCount;
			}
			set
			{
				if ((this._TotalCount != value))
				{
					this._TotalCount = value;
				}
			}
		}
	}
}
#pragma warning restore 1591
