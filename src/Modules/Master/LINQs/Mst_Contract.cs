/*
 * Maps dbo.Mst_Contract, keyed on Contract_ID, for LINQ to SQL reads and writes, and
 * dbo.Mst_ContractView as a query-only shape with no key. The view type adds station, clinic type,
 * township and office names next to the contract fields. It leaves out Birth_Services, RegionID,
 * TownshipID, TownshipOfficeID and most audit columns.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.Master.LINQS
{
    [Table(Name = "dbo.Mst_Contract")]
    public partial class Mst_Contract
    {
        [Column(IsPrimaryKey = true)] public string Contract_ID { get; set; }
        [Column] public string Contract_Name { get; set; }
        [Column] public string Clinic_ID { get; set; }
        /// <summary>
        /// Non-nullable DateTime: a new Mst_Contract holds DateTime.MinValue here until it is set,
        /// and a NULL in the column makes loading the row throw.
        /// </summary>
        [Column] public DateTime Contract_StartDate { get; set; }
        [Column] public DateTime Contract_EndDate { get; set; }
        /// <summary>
        /// Nullable int count, so null means the column was NULL, which is different from 0.
        /// </summary>
        [Column] public int? Enrolled_Count { get; set; }
        [Column] public string Services { get; set; }
        [Column] public string Birth_Services { get; set; }
        [Column] public string Tsp_Office_Code { get; set; }
        [Column] public string Payment_Method { get; set; }
        [Column] public string Acc_Holder_Name { get; set; }
        [Column] public string Acc_No { get; set; }
        [Column] public string Representative_Name { get; set; }
        [Column] public string Status { get; set; }
        [Column] public string Clinic_TypeID { get; set; }
        [Column] public string RegionID { get; set; }
        [Column] public string TownshipID { get; set; }
        [Column] public string TownshipOfficeID { get; set; }
        /// <summary>
        /// Duration is its own nullable decimal column. Nothing in this type computes it from the
        /// start and end dates, so the three values can differ.
        /// </summary>
        [Column] public decimal? Duration { get; set; }
        [Column] public bool? Active { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
        [Column] public string ModifiedBy { get; set; }
        [Column] public DateTime? ModifiedOn { get; set; }
        [Column] public string LastAction { get; set; }
    }

    [Table(Name = "dbo.Mst_ContractView")]
    public partial class Mst_ContractView
    {
        [Column] public string Contract_ID { get; set; }
        [Column] public string Contract_Name { get; set; }
        [Column] public string Clinic_ID { get; set; }
        [Column] public string StationName { get; set; }
        [Column] public string StationCode { get; set; }
        [Column] public string ClinicType { get; set; }
        [Column] public string Clinic_TypeID { get; set; }
        [Column] public string ClinicTypeName { get; set; }
        /// <summary>
        /// Nullable in the view though not in the table, so view rows with NULL dates load as null
        /// instead of throwing.
        /// </summary>
        [Column] public DateTime? Contract_StartDate { get; set; }
        [Column] public DateTime? Contract_EndDate { get; set; }
        [Column] public int? Enrolled_Count { get; set; }
        [Column] public string Services { get; set; }
        [Column] public string Tsp_Office_Code { get; set; }
        [Column] public string Payment_Method { get; set; }
        [Column] public string Acc_Holder_Name { get; set; }
        [Column] public string Acc_No { get; set; }
        [Column] public string Representative_Name { get; set; }
        [Column] public string Status { get; set; }
        [Column] public decimal? Duration { get; set; }
        [Column] public string TownshipCode { get; set; }
        [Column] public string TownshipName { get; set; }
        [Column] public string OfficeCode { get; set; }
        [Column] public bool? Active { get; set; }
        [Column] public string CreatedByCode { get; set; }
    }
}
