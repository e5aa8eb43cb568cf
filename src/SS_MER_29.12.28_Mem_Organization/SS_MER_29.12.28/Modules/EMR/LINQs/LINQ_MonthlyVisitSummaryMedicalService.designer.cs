#pragma warning disable 1591

namespace BRARETRO.Modules.EMR.LINQs
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System;

	public partial class spCalculateCostByTypeResult
	{
		
		private System.Nullable<decimal> _DrugCost;
		
		private System.Nullable<decimal> _ECGCost;
		
		private System.Nullable<decimal> _USGCost;
		
		private System.Nullable<decimal> _UCGCost;
		
		private System.Nullable<decimal> _XRayCost;
		
		private System.Nullable<decimal> _LabCost;
		
		private System.Nullable<decimal> _RBSCost;
		
		private System.Nullable<decimal> _ConsultationFee;
		
		private System.Nullable<decimal> _ProcedureCost;
		
		private System.Nullable<decimal> _OGTTCost;
		
		public spCalculateCostByTypeResult()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DrugCost", DbType="Decimal(10,2)")]
		public System.Nullable<decimal> DrugCost
		{
			get
			{
				return this._DrugCost;
			}
			set
			{
				if ((this._DrugCost != value))
				{
					this._DrugCost = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ECGCost", DbType="Decimal(10,2)")]
		public System.Nullable<decimal> ECGCost
		{
			get
			{
				return this._ECGCost;
			}
			set
			{
				if ((this._ECGCost != value))
				{
					this._ECGCost = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_USGCost", DbType="Decimal(10,2)")]
		public System.Nullable<decimal> USGCost
		{
			get
			{
				return this._USGCost;
			}
			set
			{
				if ((this._USGCost != value))
				{
					this._USGCost = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UCGCost", DbType="Decimal(10,2)")]
		public System.Nullable<decimal> UCGCost
		{
			get
			{
				return this._UCGCost;
			}
			set
			{
				if ((this._UCGCost != value))
				{
					this._UCGCost = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_XRayCost", DbType="Decimal(10,2)")]
		public System.Nullable<decimal> XRayCost
		{
			get
			{
				return this._XRayCost;
			}
			set
			{
				if ((this._XRayCost != value))
				{
					this._XRayCost = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LabCost", DbType="Decimal(10,2)")]
		public System.Nullable<decimal> LabCost
		{
			get
			{
				return this._LabCost;
			}
			set
			{
				if ((this._LabCost != value))
				{
					this._LabCost = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RBSCost", DbType="Decimal(10,2)")]
		public System.Nullable<decimal> RBSCost
		{
			get
			{
				return this._RBSCost;
			}
			set
			{
				if ((this._RBSCost != value))
				{
					this._RBSCost = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ConsultationFee", DbType="Decimal(10,2)")]
		public System.Nullable<decimal> ConsultationFee
		{
			get
			{
				return this._ConsultationFee;
			}
			set
			{
				if ((this._ConsultationFee != value))
				{
					this._ConsultationFee = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProcedureCost", DbType="Decimal(10,2)")]
		public System.Nullable<decimal> ProcedureCost
		{
			get
			{
				return this._ProcedureCost;
			}
			set
			{
				if ((this._ProcedureCost != value))
				{
					this._ProcedureCost = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OGTTCost", DbType="Decimal(10,2)")]
		public System.Nullable<decimal> OGTTCost
		{
			get
			{
				return this._OGTTCost;
			}
			set
			{
				if ((this._OGTTCost != value))
				{
					this._OGTTCost = value;
				}
			}
		}
	}
}
#pragma warning restore 1591
