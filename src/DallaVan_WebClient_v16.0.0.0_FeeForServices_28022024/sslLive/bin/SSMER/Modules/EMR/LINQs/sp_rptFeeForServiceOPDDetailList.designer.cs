#pragma warning disable 1591

namespace BRARETRO.Modules.EMR.LINQs
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System;

	public partial class FeeForServiceOPDDetailListResult
	{
		
		private System.Nullable<System.DateTime> _visitDate;
		
		private string _InvoiceNo;
		
		private string _eessn;
		
		private string _PatientName;
		
		private string _gender;
		
		private System.Nullable<int> _age;
		
		private string _VisitType;
		
		private string _Establishment;
		
		private string _VisitNo;
		
		private int _opdvisit;
		
		private int _EI;
		
		private int _IM;
		
		private int _IV;
		
		private int _Infusion;
		
		private int _Antibiotic;
		
		private string _DiagnosisNote;
		
		private string _ssbCode;
		
		private string _remark;
		
		private System.Nullable<decimal> _OPDCost;
		
		private decimal _ECGCost;
		
		private decimal _UCGCost;
		
		private decimal _USGCost;
		
		private decimal _LabCost;
		
		private decimal _XRayCost;
		
		private decimal _OGTTCost;
		
		private decimal _RBSCost;
		
		private decimal _OtherCost;
		
		private System.Nullable<decimal> _totalCost;
		
		private int _drugs;
		
		private int _Lab;
		
		private int _UrgentCare;
		
		private int _Nebulizer;
		
		private int _MinorSurgery;
		
		private int _Dressing;
		
		private int _hsa1;
		
		private int _hsa2;
		
		private int _refHplGov;
		
		private int _refHplPvt;
		
		private int _refSpGov;
		
		private int _refSpPvt;
		
		private int _medLeave;
		
		public FeeForServiceOPDDetailListResult()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_visitDate", DbType="DateTime")]
		public System.Nullable<System.DateTime> visitDate
		{
			get
			{
				return this._visitDate;
			}
			set
			{
				if ((this._visitDate != value))
				{
					this._visitDate = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_InvoiceNo", DbType="NVarChar(50)")]
		public string InvoiceNo
		{
			get
			{
				return this._InvoiceNo;
			}
			set
			{
				if ((this._InvoiceNo != value))
				{
					this._InvoiceNo = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_eessn", DbType="NVarChar(50)")]
		public string eessn
		{
			get
			{
				return this._eessn;
			}
			set
			{
				if ((this._eessn != value))
				{
					this._eessn = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PatientName", DbType="NVarChar(50)")]
		public string PatientName
		{
			get
			{
				return this._PatientName;
			}
			set
			{
				if ((this._PatientName != value))
				{
					this._PatientName = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_gender", DbType="NVarChar(50)")]
		public string gender
		{
			get
			{
				return this._gender;
			}
			set
			{
				if ((this._gender != value))
				{
					this._gender = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_age", DbType="Int")]
		public System.Nullable<int> age
		{
			get
			{
				return this._age;
			}
			set
			{
				if ((this._age != value))
				{
					this._age = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_VisitType", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string VisitType
		{
			get
			{
				return this._VisitType;
			}
			set
			{
				if ((this._VisitType != value))
				{
					this._VisitType = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Establishment", DbType="NVarChar(200)")]
		public string Establishment
		{
			get
			{
				return this._Establishment;
			}
			set
			{
				if ((this._Establishment != value))
				{
					this._Establishment = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_VisitNo", DbType="NVarChar(200)")]
		public string VisitNo
		{
			get
			{
				return this._VisitNo;
			}
			set
			{
				if ((this._VisitNo != value))
				{
					this._VisitNo = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_opdvisit", DbType="Int NOT NULL")]
		public int opdvisit
		{
			get
			{
				return this._opdvisit;
			}
			set
			{
				if ((this._opdvisit != value))
				{
					this._opdvisit = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EI", DbType="Int NOT NULL")]
		public int EI
		{
			get
			{
				return this._EI;
			}
			set
			{
				if ((this._EI != value))
				{
					this._EI = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IM", DbType="Int NOT NULL")]
		public int IM
		{
			get
			{
				return this._IM;
			}
			set
			{
				if ((this._IM != value))
				{
					this._IM = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IV", DbType="Int NOT NULL")]
		public int IV
		{
			get
			{
				return this._IV;
			}
			set
			{
				if ((this._IV != value))
				{
					this._IV = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Infusion", DbType="Int NOT NULL")]
		public int Infusion
		{
			get
			{
				return this._Infusion;
			}
			set
			{
				if ((this._Infusion != value))
				{
					this._Infusion = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Antibiotic", DbType="Int NOT NULL")]
		public int Antibiotic
		{
			get
			{
				return this._Antibiotic;
			}
			set
			{
				if ((this._Antibiotic != value))
				{
					this._Antibiotic = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DiagnosisNote", DbType="NVarChar(1000)")]
		public string DiagnosisNote
		{
			get
			{
				return this._DiagnosisNote;
			}
			set
			{
				if ((this._DiagnosisNote != value))
				{
					this._DiagnosisNote = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ssbCode", DbType="NVarChar(500)")]
		public string ssbCode
		{
			get
			{
				return this._ssbCode;
			}
			set
			{
				if ((this._ssbCode != value))
				{
					this._ssbCode = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_remark", DbType="VarChar(1) NOT NULL", CanBeNull=false)]
		public string remark
		{
			get
			{
				return this._remark;
			}
			set
			{
				if ((this._remark != value))
				{
					this._remark = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OPDCost", DbType="Decimal(18,2)")]
		public System.Nullable<decimal> OPDCost
		{
			get
			{
				return this._OPDCost;
			}
			set
			{
				if ((this._OPDCost != value))
				{
					this._OPDCost = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ECGCost", DbType="Decimal(38,0) NOT NULL")]
		public decimal ECGCost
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UCGCost", DbType="Decimal(38,0) NOT NULL")]
		public decimal UCGCost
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_USGCost", DbType="Decimal(38,0) NOT NULL")]
		public decimal USGCost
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LabCost", DbType="Decimal(38,0) NOT NULL")]
		public decimal LabCost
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_XRayCost", DbType="Decimal(38,0) NOT NULL")]
		public decimal XRayCost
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OGTTCost", DbType="Decimal(38,0) NOT NULL")]
		public decimal OGTTCost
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RBSCost", DbType="Decimal(38,0) NOT NULL")]
		public decimal RBSCost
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OtherCost", DbType="Decimal(38,0) NOT NULL")]
		public decimal OtherCost
		{
			get
			{
				return this._OtherCost;
			}
			set
			{
				if ((this._OtherCost != value))
				{
					this._OtherCost = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_totalCost", DbType="Decimal(38,0)")]
		public System.Nullable<decimal> totalCost
		{
			get
			{
				return this._totalCost;
			}
			set
			{
				if ((this._totalCost != value))
				{
					this._totalCost = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_drugs", DbType="Int NOT NULL")]
		public int drugs
		{
			get
			{
				return this._drugs;
			}
			set
			{
				if ((this._drugs != value))
				{
					this._drugs = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Lab", DbType="Int NOT NULL")]
		public int Lab
		{
			get
			{
				return this._Lab;
			}
			set
			{
				if ((this._Lab != value))
				{
					this._Lab = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UrgentCare", DbType="Int NOT NULL")]
		public int UrgentCare
		{
			get
			{
				return this._UrgentCare;
			}
			set
			{
				if ((this._UrgentCare != value))
				{
					this._UrgentCare = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Nebulizer", DbType="Int NOT NULL")]
		public int Nebulizer
		{
			get
			{
				return this._Nebulizer;
			}
			set
			{
				if ((this._Nebulizer != value))
				{
					this._Nebulizer = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MinorSurgery", DbType="Int NOT NULL")]
		public int MinorSurgery
		{
			get
			{
				return this._MinorSurgery;
			}
			set
			{
				if ((this._MinorSurgery != value))
				{
					this._MinorSurgery = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Dressing", DbType="Int NOT NULL")]
		public int Dressing
		{
			get
			{
				return this._Dressing;
			}
			set
			{
				if ((this._Dressing != value))
				{
					this._Dressing = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_hsa1", DbType="Int NOT NULL")]
		public int hsa1
		{
			get
			{
				return this._hsa1;
			}
			set
			{
				if ((this._hsa1 != value))
				{
					this._hsa1 = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_hsa2", DbType="Int NOT NULL")]
		public int hsa2
		{
			get
			{
				return this._hsa2;
			}
			set
			{
				if ((this._hsa2 != value))
				{
					this._hsa2 = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_refHplGov", DbType="Int NOT NULL")]
		public int refHplGov
		{
			get
			{
				return this._refHplGov;
			}
			set
			{
				if ((this._refHplGov != value))
				{
					this._refHplGov = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_refHplPvt", DbType="Int NOT NULL")]
		public int refHplPvt
		{
			get
			{
				return this._refHplPvt;
			}
			set
			{
				if ((this._refHplPvt != value))
				{
					this._refHplPvt = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_refSpGov", DbType="Int NOT NULL")]
		public int refSpGov
		{
			get
			{
				return this._refSpGov;
			}
			set
			{
				if ((this._refSpGov != value))
				{
					this._refSpGov = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_refSpPvt", DbType="Int NOT NULL")]
		public int refSpPvt
		{
			get
			{
				return this._refSpPvt;
			}
			set
			{
				if ((this._refSpPvt != value))
				{
					this._refSpPvt = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_medLeave", DbType="Int NOT NULL")]
		public int medLeave
		{
			get
			{
				return this._medLeave;
			}
			set
			{
				if ((this._medLeave != value))
				{
					this._medLeave = value;
				}
			}
		}
	}
}
#pragma warning restore 1591
