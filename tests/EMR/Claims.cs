using Xunit;

namespace BRARETRO.Tests.EMR
{
    // Creates, through the web services, the records that claims are gathered from: a station with a hospital location,
    // a visit there in November 2026 and a completed invoice on it.
    public static class Claims
    {
        public const string From = "2026/11/01 12:00:00 AM", To = "2026/11/30 11:59:59 PM", On = "2026/11/15 10:00:00 AM";

        public static string Post(string service, string method, params (string, string)[] fields)
        {
            return Api.Post(Clinic.Svc + service + ".asmx", method, fields);
        }

        // A station of the clinic type with a hospital location: (station, location).
        public static (string, string) Station(string clinicType = "Capitation", string name = null)
        {
            string station = Clinic.Id(Clinic.Station(name ?? Api.Unique("Claim clinic"), clinicType)), location = Clinic.Location(Api.Unique("Ward"));
            Clinic.Id(Post("WebService_EMR_StationRelation", "SaveStationLocation", ("stationlocation_id", ""), ("user_id", Api.Admin),
                ("station_id", station), ("location_id", location), ("isStockInOutwareHouse", "false"), ("RequestID", Api.Admin)));
            // A visit needs the clinic's active contract for its service.
            Clinic.Id(Api.Post("/Modules/Master/WebServices/WebService_MstContract.asmx", "SaveContract", ("Contract_ID", ""), ("Contract_Name", "Claims"),
                ("Clinic_ID", station), ("Contract_Start", "2026/01/01 12:00:00 AM"), ("Contract_End", "2026/12/31 12:00:00 AM"), ("Enrolled_Count", "100"),
                ("services", "Primary Care, Specialist"), ("birth_services", ""), ("Tsp_Office_Code", ""), ("Payment_Method", ""), ("Acc_Holder_Name", ""),
                ("Acc_No", ""), ("Representative_Name", ""), ("status", "Active"), ("clinic_type", ""), ("region_id", ""), ("township_id", ""),
                ("township_office_id", ""), ("duration", "12"), ("RequestID", Api.Admin)));
            return (station, location);
        }

        // A completed visit of the patient at the location of the service type: (visit, visit no).
        public static (string, string) Visit(string location, string serviceType = "Primary Care", string patient = null)
        {
            string saved = Post("WebService_EMR_Visit", "SaveVisit", ("visit_id", ""), ("user_id", Api.Admin), ("patient_id", patient ?? Api.Unique("P")),
                ("visit_on", On), ("visit_no", ""), ("remark", ""), ("status", "Completed"), ("location_id", location), ("doctor_id", ""), ("special_id", ""),
                ("sec_special_id", ""), ("ter_special_id", ""), ("visit_type", "OPD"), ("service_type", serviceType), ("procedure_type", ""), ("RequestID", Api.Admin));
            return (Clinic.Id(saved), saved.Split('~')[2]);
        }

        // A visit at the location of the service type, with a completed invoice of the type holding one item of the item type: (invoice, invoice no).
        public static (string, string) Invoice(string location, string serviceType, string invoiceType = "Service", string itemType = "Service", int cost = 3000)
        {
            var (visit, _) = Visit(location, serviceType);
            string saved = Billing.Post("WebService_EMRInvoice", "SaveInvoice", ("invoice_id", ""), ("user_id", Api.Admin), ("invoice_no", ""),
                ("invoice_type", invoiceType), ("visit_id", visit), ("patient_id", ""), ("invoice_on", On), ("status", "Completed"), ("payment", "0"),
                ("total_cost", "0"), ("disc_per", "0"), ("disc", "0"), ("balance", "0"), ("other1", ""), ("other1_amount", "0"), ("other2", ""),
                ("other2_amount", "0"), ("remark", "r"), ("currency", ""), ("location_id", location), ("RequestID", Api.Admin));
            string invoice = Clinic.Id(saved);
            var (item, unit) = Billing.Item(itemType, Api.Unique("Claimed"));
            Clinic.Id(Billing.SaveInvoiceItem("", invoice, item, unit, cost, 1));
            return (invoice, saved.Split('~')[2]);
        }

        // Uploads a claim of the station for November 2026 with the web method and answers its ID.
        public static string Upload(string service, string method, string station, string requestId = Api.Admin)
        {
            return Clinic.Id(Post(service, method, ("station_id", station), ("from_date", From), ("to_date", To), ("request_on", On), ("RequestID", requestId)));
        }
    }
}
