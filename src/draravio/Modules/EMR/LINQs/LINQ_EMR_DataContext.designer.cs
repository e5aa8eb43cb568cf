#pragma warning disable 1591

namespace BRARETRO.Modules.EMR.LINQs
{
	using System.Data.Linq;
	using global::System.Data.Linq.Mapping;
	using System.Data;
	using System.Reflection;
	using System.Linq.Expressions;
	using System;

	[global::System.Data.Linq.Mapping.DatabaseAttribute(Name="EMR_SS_SSB")]
	public partial class LINQ_EMRDataContext : System.Data.Linq.DataContext
	{
		
		private static System.Data.Linq.Mapping.MappingSource mappingSource = new AttributeMappingSource();

		partial void OnCreated();

    public LINQ_EMRDataContext() : 
    base(global::System.Configuration.ConfigurationManager.ConnectionStrings["EMR_SS_SingleConnectionString"].ConnectionString, mappingSource)
    {
        OnCreated();
    }

    public LINQ_EMRDataContext(IDbConnection connection) : 
            base(connection, mappingSource)
        {
            OnCreated();
        }

        public LINQ_EMRDataContext(string connection, MappingSource mappingSource) : 
            base(connection, mappingSource)
        {
            OnCreated();
        }

        public LINQ_EMRDataContext(IDbConnection connection, MappingSource mappingSource) : 
            base(connection, mappingSource)
        {
            OnCreated();
        }
		
		public System.Data.Linq.Table<EMR_Complaint> EMR_Complaints
		{
			get
			{
				return this.GetTable<EMR_Complaint>();
			}
		}
		
		public System.Data.Linq.Table<EMR_PhysicalExam> EMR_PhysicalExams
		{
			get
			{
				return this.GetTable<EMR_PhysicalExam>();
			}
		}
		
		public System.Data.Linq.Table<EMR_DocComment> EMR_DocComments
		{
			get
			{
				return this.GetTable<EMR_DocComment>();
			}
		}
		
		public System.Data.Linq.Table<EMR_ProgressNote> EMR_ProgressNotes
		{
			get
			{
				return this.GetTable<EMR_ProgressNote>();
			}
		}
		
		public System.Data.Linq.Table<EMR_Patient_ID> EMR_Patient_IDs
		{
			get
			{
				return this.GetTable<EMR_Patient_ID>();
			}
		}
		
		public System.Data.Linq.Table<EMR_Patient_IDView> EMR_Patient_IDViews
		{
			get
			{
				return this.GetTable<EMR_Patient_IDView>();
			}
		}
		
		public System.Data.Linq.Table<EMR_Patient_OtherName> EMR_Patient_OtherNames
		{
			get
			{
				return this.GetTable<EMR_Patient_OtherName>();
			}
		}
		
		public System.Data.Linq.Table<EMR_Patient_OtherNameView> EMR_Patient_OtherNameViews
		{
			get
			{
				return this.GetTable<EMR_Patient_OtherNameView>();
			}
		}
		
		public System.Data.Linq.Table<EMR_FamilyHistory> EMR_FamilyHistories
		{
			get
			{
				return this.GetTable<EMR_FamilyHistory>();
			}
		}
		
		public System.Data.Linq.Table<EMR_SocialHistory> EMR_SocialHistories
		{
			get
			{
				return this.GetTable<EMR_SocialHistory>();
			}
		}
		
		public System.Data.Linq.Table<EMR_Diagnosi> EMR_Diagnosis
		{
			get
			{
				return this.GetTable<EMR_Diagnosi>();
			}
		}
		
		public System.Data.Linq.Table<EMR_PastMedicalHistory> EMR_PastMedicalHistories
		{
			get
			{
				return this.GetTable<EMR_PastMedicalHistory>();
			}
		}
		
		public System.Data.Linq.Table<EMR_ComplaintView> EMR_ComplaintViews
		{
			get
			{
				return this.GetTable<EMR_ComplaintView>();
			}
		}
		
		public System.Data.Linq.Table<EMR_PhysicalExamView> EMR_PhysicalExamViews
		{
			get
			{
				return this.GetTable<EMR_PhysicalExamView>();
			}
		}
		
		public System.Data.Linq.Table<EMR_DocCommentView> EMR_DocCommentViews
		{
			get
			{
				return this.GetTable<EMR_DocCommentView>();
			}
		}
		
		public System.Data.Linq.Table<EMR_ProgressNoteView> EMR_ProgressNoteViews
		{
			get
			{
				return this.GetTable<EMR_ProgressNoteView>();
			}
		}
		
		public System.Data.Linq.Table<EMR_FamilyHistoryView> EMR_FamilyHistoryViews
		{
			get
			{
				return this.GetTable<EMR_FamilyHistoryView>();
			}
		}
		
		public System.Data.Linq.Table<EMR_SocialHistoryView> EMR_SocialHistoryViews
		{
			get
			{
				return this.GetTable<EMR_SocialHistoryView>();
			}
		}
		
		public System.Data.Linq.Table<EMR_DiagnosisView> EMR_DiagnosisViews
		{
			get
			{
				return this.GetTable<EMR_DiagnosisView>();
			}
		}
		
		public System.Data.Linq.Table<EMR_PastMedicalHistoryView> EMR_PastMedicalHistoryViews
		{
			get
			{
				return this.GetTable<EMR_PastMedicalHistoryView>();
			}
		}
		
		public System.Data.Linq.Table<EMR_Allergy> EMR_Allergies
		{
			get
			{
				return this.GetTable<EMR_Allergy>();
			}
		}
		
		public System.Data.Linq.Table<EMR_AllergyView> EMR_AllergyViews
		{
			get
			{
				return this.GetTable<EMR_AllergyView>();
			}
		}
		
		public System.Data.Linq.Table<EMR_Recommendation> EMR_Recommendations
		{
			get
			{
				return this.GetTable<EMR_Recommendation>();
			}
		}
		
		public System.Data.Linq.Table<EMR_RecommendationView> EMR_RecommendationViews
		{
			get
			{
				return this.GetTable<EMR_RecommendationView>();
			}
		}
		
		public System.Data.Linq.Table<EMR_LetterTypeView> EMR_LetterTypeViews
		{
			get
			{
				return this.GetTable<EMR_LetterTypeView>();
			}
		}
		
		public System.Data.Linq.Table<EMR_LetterType> EMR_LetterTypes
		{
			get
			{
				return this.GetTable<EMR_LetterType>();
			}
		}
		
		public System.Data.Linq.Table<EMR_GenericView> EMR_GenericViews
		{
			get
			{
				return this.GetTable<EMR_GenericView>();
			}
		}
		
		public System.Data.Linq.Table<EMR_Generic> EMR_Generics
		{
			get
			{
				return this.GetTable<EMR_Generic>();
			}
		}
		
		public System.Data.Linq.Table<EMR_Country> EMR_Countries
		{
			get
			{
				return this.GetTable<EMR_Country>();
			}
		}
		
		public System.Data.Linq.Table<EMR_CountryView> EMR_CountryViews
		{
			get
			{
				return this.GetTable<EMR_CountryView>();
			}
		}
		
		public System.Data.Linq.Table<EMR_StationSpeciality> EMR_StationSpecialities
		{
			get
			{
				return this.GetTable<EMR_StationSpeciality>();
			}
		}
		
		public System.Data.Linq.Table<EMR_StationUser> EMR_StationUsers
		{
			get
			{
				return this.GetTable<EMR_StationUser>();
			}
		}
		
		public System.Data.Linq.Table<EMR_StationDoctor> EMR_StationDoctors
		{
			get
			{
				return this.GetTable<EMR_StationDoctor>();
			}
		}
		
		public System.Data.Linq.Table<EMR_StationSpecialityView> EMR_StationSpecialityViews
		{
			get
			{
				return this.GetTable<EMR_StationSpecialityView>();
			}
		}
		
		public System.Data.Linq.Table<EMR_StationItem> EMR_StationItems
		{
			get
			{
				return this.GetTable<EMR_StationItem>();
			}
		}
		
		public System.Data.Linq.Table<EMR_StationItemView> EMR_StationItemViews
		{
			get
			{
				return this.GetTable<EMR_StationItemView>();
			}
		}
		
		public System.Data.Linq.Table<EMR_EnrolledMonthlyPayment> EMR_EnrolledMonthlyPayments
		{
			get
			{
				return this.GetTable<EMR_EnrolledMonthlyPayment>();
			}
		}
		
		public System.Data.Linq.Table<EMR_EnrolledMonthlyPaymentView> EMR_EnrolledMonthlyPaymentViews
		{
			get
			{
				return this.GetTable<EMR_EnrolledMonthlyPaymentView>();
			}
		}
		
		public System.Data.Linq.Table<EMR_VitalSign> EMR_VitalSigns
		{
			get
			{
				return this.GetTable<EMR_VitalSign>();
			}
		}
		
		public System.Data.Linq.Table<EMR_StationLocation> EMR_StationLocations
		{
			get
			{
				return this.GetTable<EMR_StationLocation>();
			}
		}
		
		public System.Data.Linq.Table<EMR_DosageView> EMR_DosageViews
		{
			get
			{
				return this.GetTable<EMR_DosageView>();
			}
		}
		
		public System.Data.Linq.Table<EMR_Dosage> EMR_Dosages
		{
			get
			{
				return this.GetTable<EMR_Dosage>();
			}
		}
		
		public System.Data.Linq.Table<EMR_ClaimRequestItem> EMR_ClaimRequestItems
		{
			get
			{
				return this.GetTable<EMR_ClaimRequestItem>();
			}
		}
		
		public System.Data.Linq.Table<EMR_EnrolledPayment> EMR_EnrolledPayments
		{
			get
			{
				return this.GetTable<EMR_EnrolledPayment>();
			}
		}
		
		public System.Data.Linq.Table<EMR_EnrolledPaymentView> EMR_EnrolledPaymentViews
		{
			get
			{
				return this.GetTable<EMR_EnrolledPaymentView>();
			}
		}
		
		public System.Data.Linq.Table<EMR_MedicalRecordHistory> EMR_MedicalRecordHistories
		{
			get
			{
				return this.GetTable<EMR_MedicalRecordHistory>();
			}
		}
		
		public System.Data.Linq.Table<EMR_PatientDetail> EMR_PatientDetails
		{
			get
			{
				return this.GetTable<EMR_PatientDetail>();
			}
		}
		
		public System.Data.Linq.Table<EMR_PatientDetailView> EMR_PatientDetailViews
		{
			get
			{
				return this.GetTable<EMR_PatientDetailView>();
			}
		}
		
		public System.Data.Linq.Table<EMR_Monthly_Enroll> EMR_Monthly_Enrolls
		{
			get
			{
				return this.GetTable<EMR_Monthly_Enroll>();
			}
		}
		
		public System.Data.Linq.Table<EMR_MMU_ClaimRequestItem> EMR_MMU_ClaimRequestItems
		{
			get
			{
				return this.GetTable<EMR_MMU_ClaimRequestItem>();
			}
		}
		
		public System.Data.Linq.Table<EMR_FeeForService_OPDItem> EMR_FeeForService_OPDItems
		{
			get
			{
				return this.GetTable<EMR_FeeForService_OPDItem>();
			}
		}
		
		public System.Data.Linq.Table<EMR_ClaimRequest> EMR_ClaimRequests
		{
			get
			{
				return this.GetTable<EMR_ClaimRequest>();
			}
		}
		
		public System.Data.Linq.Table<EMR_ClaimRequestView> EMR_ClaimRequestViews
		{
			get
			{
				return this.GetTable<EMR_ClaimRequestView>();
			}
		}
		
		public System.Data.Linq.Table<EMR_FeeForService_OPDView> EMR_FeeForService_OPDViews
		{
			get
			{
				return this.GetTable<EMR_FeeForService_OPDView>();
			}
		}
		
		public System.Data.Linq.Table<EMR_FeeForService_OPD> EMR_FeeForService_OPDs
		{
			get
			{
				return this.GetTable<EMR_FeeForService_OPD>();
			}
		}
		
		public System.Data.Linq.Table<EMR_MMU_ClaimRequest> EMR_MMU_ClaimRequests
		{
			get
			{
				return this.GetTable<EMR_MMU_ClaimRequest>();
			}
		}
		
		public System.Data.Linq.Table<EMR_MMU_ClaimRequestView> EMR_MMU_ClaimRequestViews
		{
			get
			{
				return this.GetTable<EMR_MMU_ClaimRequestView>();
			}
		}
		
		public System.Data.Linq.Table<EMR_FeeForServiceDrugClaimView> EMR_FeeForServiceDrugClaimViews
		{
			get
			{
				return this.GetTable<EMR_FeeForServiceDrugClaimView>();
			}
		}
		
		public System.Data.Linq.Table<EMR_FeeForServiceDrugClaim> EMR_FeeForServiceDrugClaims
		{
			get
			{
				return this.GetTable<EMR_FeeForServiceDrugClaim>();
			}
		}
		
		public System.Data.Linq.Table<EMR_FeeForServiceItemDrugClaim> EMR_FeeForServiceItemDrugClaims
		{
			get
			{
				return this.GetTable<EMR_FeeForServiceItemDrugClaim>();
			}
		}
		
		public System.Data.Linq.Table<EMR_ClaimRequestItemView> EMR_ClaimRequestItemViews
		{
			get
			{
				return this.GetTable<EMR_ClaimRequestItemView>();
			}
		}
		
		public System.Data.Linq.Table<EMR_FeeForServiceDrugClaimItemView> EMR_FeeForServiceDrugClaimItemViews
		{
			get
			{
				return this.GetTable<EMR_FeeForServiceDrugClaimItemView>();
			}
		}
		
		public System.Data.Linq.Table<EMR_MMU_ClaimRequestItemView> EMR_MMU_ClaimRequestItemViews
		{
			get
			{
				return this.GetTable<EMR_MMU_ClaimRequestItemView>();
			}
		}
		
		public System.Data.Linq.Table<EMR_FeeForService_OPDItemView> EMR_FeeForService_OPDItemViews
		{
			get
			{
				return this.GetTable<EMR_FeeForService_OPDItemView>();
			}
		}
		
		public System.Data.Linq.Table<EMR_FeeForService_OG_OPD> EMR_FeeForService_OG_OPDs
		{
			get
			{
				return this.GetTable<EMR_FeeForService_OG_OPD>();
			}
		}
		
		public System.Data.Linq.Table<EMR_FeeForService_OG_OPDItem> EMR_FeeForService_OG_OPDItems
		{
			get
			{
				return this.GetTable<EMR_FeeForService_OG_OPDItem>();
			}
		}
		
		public System.Data.Linq.Table<EMR_FeeForService_OG_OPDView> EMR_FeeForService_OG_OPDViews
		{
			get
			{
				return this.GetTable<EMR_FeeForService_OG_OPDView>();
			}
		}
		
		public System.Data.Linq.Table<EMR_VitalSignView> EMR_VitalSignViews
		{
			get
			{
				return this.GetTable<EMR_VitalSignView>();
			}
		}
		
		public System.Data.Linq.Table<EMR_StationLocationView> EMR_StationLocationViews
		{
			get
			{
				return this.GetTable<EMR_StationLocationView>();
			}
		}
		
		public System.Data.Linq.Table<EMR_LabClaimItem> EMR_LabClaimItems
		{
			get
			{
				return this.GetTable<EMR_LabClaimItem>();
			}
		}
		
		public System.Data.Linq.Table<EMR_IndentClaimRequest> EMR_IndentClaimRequests
		{
			get
			{
				return this.GetTable<EMR_IndentClaimRequest>();
			}
		}
		
		public System.Data.Linq.Table<EMR_IndentClaimRequestView> EMR_IndentClaimRequestViews
		{
			get
			{
				return this.GetTable<EMR_IndentClaimRequestView>();
			}
		}
		
		public System.Data.Linq.Table<EMR_IndentClaimRequestItemView> EMR_IndentClaimRequestItemViews
		{
			get
			{
				return this.GetTable<EMR_IndentClaimRequestItemView>();
			}
		}
		
		public System.Data.Linq.Table<EMR_IndentClaimRequestItem> EMR_IndentClaimRequestItems
		{
			get
			{
				return this.GetTable<EMR_IndentClaimRequestItem>();
			}
		}
		
		public System.Data.Linq.Table<EMR_Schedule> EMR_Schedules
		{
			get
			{
				return this.GetTable<EMR_Schedule>();
			}
		}
		
		public System.Data.Linq.Table<EMR_ScheduleInfo> EMR_ScheduleInfos
		{
			get
			{
				return this.GetTable<EMR_ScheduleInfo>();
			}
		}
		
		public System.Data.Linq.Table<EMR_ScheduleView> EMR_ScheduleViews
		{
			get
			{
				return this.GetTable<EMR_ScheduleView>();
			}
		}
		
		public System.Data.Linq.Table<EMR_ScheduleInfoView> EMR_ScheduleInfoViews
		{
			get
			{
				return this.GetTable<EMR_ScheduleInfoView>();
			}
		}
		
		public System.Data.Linq.Table<EMR_Appointment> EMR_Appointments
		{
			get
			{
				return this.GetTable<EMR_Appointment>();
			}
		}
		
		public System.Data.Linq.Table<EMR_AppointmentView> EMR_AppointmentViews
		{
			get
			{
				return this.GetTable<EMR_AppointmentView>();
			}
		}
		
		public System.Data.Linq.Table<EMR_Visit> EMR_Visits
		{
			get
			{
				return this.GetTable<EMR_Visit>();
			}
		}
		
		public System.Data.Linq.Table<EMR_VisitView> EMR_VisitViews
		{
			get
			{
				return this.GetTable<EMR_VisitView>();
			}
		}
		
		public System.Data.Linq.Table<EMR_AppConfig> EMR_AppConfigs
		{
			get
			{
				return this.GetTable<EMR_AppConfig>();
			}
		}
		
		public System.Data.Linq.Table<EMR_AppConfigView> EMR_AppConfigViews
		{
			get
			{
				return this.GetTable<EMR_AppConfigView>();
			}
		}
		
		public System.Data.Linq.Table<EMR_APPStep> EMR_APPSteps
		{
			get
			{
				return this.GetTable<EMR_APPStep>();
			}
		}
		
		public System.Data.Linq.Table<EMR_APPStepView> EMR_APPStepViews
		{
			get
			{
				return this.GetTable<EMR_APPStepView>();
			}
		}
		
		public System.Data.Linq.Table<EMR_LabClaim> EMR_LabClaims
		{
			get
			{
				return this.GetTable<EMR_LabClaim>();
			}
		}
		
		public System.Data.Linq.Table<EMR_LabClaimView> EMR_LabClaimViews
		{
			get
			{
				return this.GetTable<EMR_LabClaimView>();
			}
		}
		
		public System.Data.Linq.Table<EMR_CapitationItem> EMR_CapitationItems
		{
			get
			{
				return this.GetTable<EMR_CapitationItem>();
			}
		}
		
		public System.Data.Linq.Table<EMR_CapitationItemView> EMR_CapitationItemViews
		{
			get
			{
				return this.GetTable<EMR_CapitationItemView>();
			}
		}
		
		public System.Data.Linq.Table<EMR_StationCapitationItem> EMR_StationCapitationItems
		{
			get
			{
				return this.GetTable<EMR_StationCapitationItem>();
			}
		}
		
		public System.Data.Linq.Table<EMR_StationCapitationItemView> EMR_StationCapitationItemViews
		{
			get
			{
				return this.GetTable<EMR_StationCapitationItemView>();
			}
		}
		
		public System.Data.Linq.Table<EMR_StationDoctorView> EMR_StationDoctorViews
		{
			get
			{
				return this.GetTable<EMR_StationDoctorView>();
			}
		}
		
		public System.Data.Linq.Table<EMR_LabClaimItemView> EMR_LabClaimItemViews
		{
			get
			{
				return this.GetTable<EMR_LabClaimItemView>();
			}
		}
		
		public System.Data.Linq.Table<EMR_VisitForAllDataView> EMR_VisitForAllDataViews
		{
			get
			{
				return this.GetTable<EMR_VisitForAllDataView>();
			}
		}
		
		public System.Data.Linq.Table<EMR_VitalSignForAllDataView> EMR_VitalSignForAllDataViews
		{
			get
			{
				return this.GetTable<EMR_VitalSignForAllDataView>();
			}
		}
		
		public System.Data.Linq.Table<EMR_Station> EMR_Stations
		{
			get
			{
				return this.GetTable<EMR_Station>();
			}
		}
		
		public System.Data.Linq.Table<EMR_StationView> EMR_StationViews
		{
			get
			{
				return this.GetTable<EMR_StationView>();
			}
		}
		
		public System.Data.Linq.Table<EMR_Approval> EMR_Approvals
		{
			get
			{
				return this.GetTable<EMR_Approval>();
			}
		}
		
		public System.Data.Linq.Table<EMR_ApprovalView> EMR_ApprovalViews
		{
			get
			{
				return this.GetTable<EMR_ApprovalView>();
			}
		}
		
		public System.Data.Linq.Table<EMR_StationUserView> EMR_StationUserViews
		{
			get
			{
				return this.GetTable<EMR_StationUserView>();
			}
		}
		
		public System.Data.Linq.Table<EMR_HSA3View> EMR_HSA3Views
		{
			get
			{
				return this.GetTable<EMR_HSA3View>();
			}
		}
		
		public System.Data.Linq.Table<EMR_HSA3> EMR_HSA3s
		{
			get
			{
				return this.GetTable<EMR_HSA3>();
			}
		}
		
		public System.Data.Linq.Table<EMR_PatientLetter> EMR_PatientLetters
		{
			get
			{
				return this.GetTable<EMR_PatientLetter>();
			}
		}
		
		public System.Data.Linq.Table<EMR_PatientLetterView> EMR_PatientLetterViews
		{
			get
			{
				return this.GetTable<EMR_PatientLetterView>();
			}
		}
		
		public System.Data.Linq.Table<EMR_Capitation_OG_OPD> EMR_Capitation_OG_OPDs
		{
			get
			{
				return this.GetTable<EMR_Capitation_OG_OPD>();
			}
		}
		
		public System.Data.Linq.Table<EMR_Capitation_OG_OPDItem> EMR_Capitation_OG_OPDItems
		{
			get
			{
				return this.GetTable<EMR_Capitation_OG_OPDItem>();
			}
		}
		
		public System.Data.Linq.Table<EMR_Capitation_OG_OPDView> EMR_Capitation_OG_OPDViews
		{
			get
			{
				return this.GetTable<EMR_Capitation_OG_OPDView>();
			}
		}
		
		public System.Data.Linq.Table<EMR_Capitation_OG_OPDItemView> EMR_Capitation_OG_OPDItemViews
		{
			get
			{
				return this.GetTable<EMR_Capitation_OG_OPDItemView>();
			}
		}
		
		public System.Data.Linq.Table<EMR_FeeForService_OG_OPDItemView> EMR_FeeForService_OG_OPDItemViews
		{
			get
			{
				return this.GetTable<EMR_FeeForService_OG_OPDItemView>();
			}
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.Daily_Patient_Visit")]
		public ISingleResult<Daily_Patient_VisitResult> Daily_Patient_Visit([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Date")] System.Nullable<System.DateTime> startdate, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Date")] System.Nullable<System.DateTime> enddate)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), startdate, enddate);
			return ((ISingleResult<Daily_Patient_VisitResult>)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.Daily_Patient_Visit_By_Status")]
		public ISingleResult<Daily_Patient_Visit_By_StatusResult> Daily_Patient_Visit_By_Status([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Date")] System.Nullable<System.DateTime> startdate, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Date")] System.Nullable<System.DateTime> enddate, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="VisitStatus", DbType="NVarChar(50)")] string visitStatus)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), startdate, enddate, visitStatus);
			return ((ISingleResult<Daily_Patient_Visit_By_StatusResult>)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.Daily_Patient_VisitByStation")]
		public ISingleResult<Daily_Patient_VisitByStationResult> Daily_Patient_VisitByStation([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Date")] System.Nullable<System.DateTime> startdate, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Date")] System.Nullable<System.DateTime> enddate, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="StationID", DbType="NVarChar(100)")] string stationID)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), startdate, enddate, stationID);
			return ((ISingleResult<Daily_Patient_VisitByStationResult>)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.Daily_Patient_Visit_By_StationDetail")]
		public ISingleResult<Daily_Patient_Visit_By_StationDetailResult> Daily_Patient_Visit_By_StationDetail([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Date")] System.Nullable<System.DateTime> startdate, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Date")] System.Nullable<System.DateTime> enddate, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="VisitStatus", DbType="NVarChar(50)")] string visitStatus, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ClinicID", DbType="NVarChar(50)")] string clinicID)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), startdate, enddate, visitStatus, clinicID);
			return ((ISingleResult<Daily_Patient_Visit_By_StationDetailResult>)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.Daily_Patient_VisitDisease")]
		public ISingleResult<Daily_Patient_VisitDiseaseResult> Daily_Patient_VisitDisease([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Date")] System.Nullable<System.DateTime> startdate, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Date")] System.Nullable<System.DateTime> enddate, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="VisitStatus", DbType="NVarChar(50)")] string visitStatus, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ClinicID", DbType="NVarChar(50)")] string clinicID)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), startdate, enddate, visitStatus, clinicID);
			return ((ISingleResult<Daily_Patient_VisitDiseaseResult>)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.spGetEnrolledList")]
		public ISingleResult<spGetEnrolledListResult> spGetEnrolledList([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string clinicName, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(50)")] string fromDate, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(50)")] string toDate)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), clinicName, fromDate, toDate);
			return ((ISingleResult<spGetEnrolledListResult>)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.spGetEnrolledPaymentByNo")]
		public ISingleResult<spGetEnrolledPaymentByNoResult> spGetEnrolledPaymentByNo([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(50)")] string enrolledpaymentcode)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), enrolledpaymentcode);
			return ((ISingleResult<spGetEnrolledPaymentByNoResult>)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.Report_Patient_History")]
		public ISingleResult<Report_Patient_HistoryResult> Report_Patient_History([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(50)")] string patientId, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(50)")] string visit_id)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), patientId, visit_id);
			return ((ISingleResult<Report_Patient_HistoryResult>)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.Daily_InvoiceItem_By_StationDetail")]
		public ISingleResult<Daily_InvoiceItem_By_StationDetailResult> Daily_InvoiceItem_By_StationDetail([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Date")] System.Nullable<System.DateTime> startdate, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Date")] System.Nullable<System.DateTime> enddate, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="VisitStatus", DbType="NVarChar(50)")] string visitStatus, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ClinicID", DbType="NVarChar(50)")] string clinicID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Type", DbType="NVarChar(50)")] string type)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), startdate, enddate, visitStatus, clinicID, type);
			return ((ISingleResult<Daily_InvoiceItem_By_StationDetailResult>)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.spGetfeeForService")]
		public ISingleResult<spGetfeeForServiceResult> spGetfeeForService([global::System.Data.Linq.Mapping.ParameterAttribute(Name="ClaimRequestNo", DbType="NVarChar(50)")] string claimRequestNo)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), claimRequestNo);
			return ((ISingleResult<spGetfeeForServiceResult>)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.FeeForServiceOPDDetailList")]
		public ISingleResult<FeeForServiceOPDDetailListResult> FeeForServiceOPDDetailList([global::System.Data.Linq.Mapping.ParameterAttribute(Name="ClaimRequestNo", DbType="NVarChar(50)")] string claimRequestNo)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), claimRequestNo);
			return ((ISingleResult<FeeForServiceOPDDetailListResult>)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.feeForServiceOPDHeader")]
		public ISingleResult<feeForServiceOPDHeaderResult> feeForServiceOPDHeader([global::System.Data.Linq.Mapping.ParameterAttribute(Name="ClaimRequestNo", DbType="NVarChar(50)")] string claimRequestNo)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), claimRequestNo);
			return ((ISingleResult<feeForServiceOPDHeaderResult>)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.feeForServiceLabList")]
		public ISingleResult<feeForServiceLabListResult> feeForServiceLabList([global::System.Data.Linq.Mapping.ParameterAttribute(Name="ClaimRequestNo", DbType="NVarChar(50)")] string claimRequestNo, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="InvoiceNO", DbType="NVarChar(50)")] string invoiceNO)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), claimRequestNo, invoiceNO);
			return ((ISingleResult<feeForServiceLabListResult>)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.Report_SHA_2")]
		public ISingleResult<Report_SHA_2Result> Report_SHA_2([global::System.Data.Linq.Mapping.ParameterAttribute(Name="UserID", DbType="NVarChar(50)")] string userID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="LetterID", DbType="NVarChar(50)")] string letterID)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), userID, letterID);
			return ((ISingleResult<Report_SHA_2Result>)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.Report_SHA_4")]
		public ISingleResult<Report_SHA_4Result> Report_SHA_4([global::System.Data.Linq.Mapping.ParameterAttribute(Name="UserID", DbType="NVarChar(50)")] string userID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="LetterID", DbType="NVarChar(50)")] string letterID)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), userID, letterID);
			return ((ISingleResult<Report_SHA_4Result>)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.Report_SHA_5")]
		public ISingleResult<Report_SHA_5Result> Report_SHA_5([global::System.Data.Linq.Mapping.ParameterAttribute(Name="UserID", DbType="NVarChar(50)")] string userID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="PatientID", DbType="NVarChar(50)")] string patientID)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), userID, patientID);
			return ((ISingleResult<Report_SHA_5Result>)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.Report_SHA_6")]
		public ISingleResult<Report_SHA_6Result> Report_SHA_6([global::System.Data.Linq.Mapping.ParameterAttribute(Name="UserID", DbType="NVarChar(50)")] string userID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="LetterID", DbType="NVarChar(50)")] string letterID)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), userID, letterID);
			return ((ISingleResult<Report_SHA_6Result>)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.Report_HSA_9")]
		public ISingleResult<Report_HSA_9Result> Report_HSA_9([global::System.Data.Linq.Mapping.ParameterAttribute(Name="UserID", DbType="NVarChar(50)")] string userID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="LetterID", DbType="NVarChar(50)")] string letterID)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), userID, letterID);
			return ((ISingleResult<Report_HSA_9Result>)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.Report_KHAYA_1")]
		public ISingleResult<Report_KHAYA_1Result> Report_KHAYA_1([global::System.Data.Linq.Mapping.ParameterAttribute(Name="UserID", DbType="NVarChar(50)")] string userID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="LetterID", DbType="NVarChar(50)")] string letterID)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), userID, letterID);
			return ((ISingleResult<Report_KHAYA_1Result>)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.Report_SHA_1")]
		public ISingleResult<Report_SHA_1Result> Report_SHA_1([global::System.Data.Linq.Mapping.ParameterAttribute(Name="UserID", DbType="NVarChar(50)")] string userID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="LetterID", DbType="NVarChar(50)")] string letterID)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), userID, letterID);
			return ((ISingleResult<Report_SHA_1Result>)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.SP_GETMonthlyVisitSummarybyClinicType")]
		public ISingleResult<SP_GETMonthlyVisitSummarybyClinicTypeResult> SP_GETMonthlyVisitSummarybyClinicType([global::System.Data.Linq.Mapping.ParameterAttribute(Name="FromDate", DbType="Date")] System.Nullable<System.DateTime> fromDate, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ToDate", DbType="Date")] System.Nullable<System.DateTime> toDate)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), fromDate, toDate);
			return ((ISingleResult<SP_GETMonthlyVisitSummarybyClinicTypeResult>)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.spCalculateCostByType")]
		public ISingleResult<spCalculateCostByTypeResult> spCalculateCostByType([global::System.Data.Linq.Mapping.ParameterAttribute(Name="InvoiceNo", DbType="NVarChar(100)")] string invoiceNo)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), invoiceNo);
			return ((ISingleResult<spCalculateCostByTypeResult>)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.SP_GetMonthlyBirthServiceVisit")]
		public ISingleResult<SP_GetMonthlyBirthServiceVisitResult> SP_GetMonthlyBirthServiceVisit([global::System.Data.Linq.Mapping.ParameterAttribute(Name="FromDate", DbType="Date")] System.Nullable<System.DateTime> fromDate, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ToDate", DbType="Date")] System.Nullable<System.DateTime> toDate)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), fromDate, toDate);
			return ((ISingleResult<SP_GetMonthlyBirthServiceVisitResult>)(result.ReturnValue));
		}
	}
}
#pragma warning restore 1591
