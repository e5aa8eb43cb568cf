#pragma warning disable 1591

namespace BRARETRO.Modules.EMR.LINQs
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System;

	public partial class SP_GETMonthlyVisitSummarybyClinicTypeResult
	{
		
		private string _RowNumber;
		
		private string _ClinicType;
		
		private System.Nullable<int> _MaleCount;
		
		private System.Nullable<int> _FemaleCount;
		
		private System.Nullable<int> _TotalCount;
		
		private System.Nullable<int> _TransferCount;
		
		public SP_GETMonthlyVisitSummarybyClinicTypeResult()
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ClinicType", DbType="NVarChar(255)")]
		public string ClinicType
		{
			get
			{
				return this._ClinicType;
			}
			set
			{
				if ((this._ClinicType != value))
				{
					this._ClinicType = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MaleCount", DbType="Int")]
		public System.Nullable<int> MaleCount
		{
			get
			{
				return this._MaleCount;
			}
			set
			{
				if ((this._MaleCount != value))
				{
					this._MaleCount = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FemaleCount", DbType="Int")]
		public System.Nullable<int> FemaleCount
		{
			get
			{
				return this._FemaleCount;
			}
			set
			{
				if ((this._FemaleCount != value))
				{
					this._FemaleCount = value;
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
	}
}
#pragma warning restore 1591
