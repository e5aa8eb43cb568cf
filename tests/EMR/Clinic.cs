/*
 * Builds the clinic-side fixtures through the EMR, master and system web services, mostly
 * returning the new record's ID. Station is the composite step: each call makes a fresh township
 * and resolves the clinic type by name, reusing a stored one or creating it. Schedule chains
 * Station, Doctor and Speciality into one schedule and returns all four IDs. Speciality first
 * saves a group of its own. Codes and names come from Api.Unique, so repeated runs do not collide
 * on them.
 */
using System.Text.Json;
using Xunit;

namespace BRARETRO.Tests.EMR
{
    // Creates, through the web services, the clinic records that the EMR tests rest on; each returns the new record's ID.
    public static class Clinic
    {
        /// <summary>
        /// Post joins this prefix to the service name and ".asmx".
        /// </summary>
        public const string Svc = "/Modules/EMR/WebServices/";

        public static string Id(string saved)
        {
            Assert.StartsWith("Success~", saved);
            // A reply of "Success~X9~Y" gives "X9"; any other prefix fails the test.
            return saved.Split('~')[1];
        }

        public static string Post(string service, string method, params (string, string)[] fields)
        {
            return Api.Post(Svc + service + ".asmx", method, fields);
        }

        // A user of the given role (ROLE-ADMIN has every right, ROLE-NONE none).
        public static string User(string role)
        {
            // The code is unique per call, and the role is passed through unchanged. The
            // department is "X" and the password is fixed.
            return Id(Api.Post("/Modules/SYSTEM/WebServices/WebService_SysUser.asmx", "Save_User", ("sysuser_id", ""), ("user_id", Api.Admin),
                ("sysuser_code", Api.Unique("N")), ("sysuser_name", "Clinic User"), ("dept_id", "X"), ("station_id", ""), ("role_id", role),
                ("password", "p"), ("email", ""), ("remark", ""), ("RequestID", Api.Admin), ("Addition_ID", ""), ("warehouse", ""), ("mobile", ""),
                ("is_login", ""), ("device_type", ""), ("address", ""), ("NRC", "")));
        }

        public static string SaveClinicType(string name)
        {
            // The type's name travels in country_title, with fixed fee and sequence values.
            return Id(Post("Webservice_ClinicType", "SaveClinicType", ("country_id", ""), ("user_id", Api.Admin), ("country_title", name), ("clinic_type", "false"),
                ("consultation_fee", "1000"), ("ogopd_consultation_fee", "500"), ("seq_no", "1"), ("RequestID", Api.Admin)));
        }

        // The clinic type of that name (names are unique: a repeated one is numbered), made when missing.
        public static string ClinicType(string name)
        {
            // The list arrives as JSON text inside the XML reply. Names are compared with ==, so
            // the match is exact and case-sensitive, and the first match wins.
            foreach (var t in JsonDocument.Parse(Post("Webservice_ClinicType", "GetAllClinicTypeJSON", ("RequestID", Api.Admin))).RootElement.EnumerateArray())
                if (t.GetProperty("ClinicTypeName").GetString() == name) return t.GetProperty("ClinicTypeID").GetString();
            // Reached only when no stored type has that exact name.
            return SaveClinicType(name);
        }

        public static string Township()
        {
            // Both the code and the name are unique, so every call adds a new township.
            return Id(Api.Post("/Modules/Master/WebServices/WebService_MstTownship.asmx", "SaveTownship", ("Township_id", ""), ("user_id", Api.Admin),
                ("Township_code", Api.Unique("T")), ("Township_name", Api.Unique("Township")), ("Township_name2", ""), ("note", ""), ("region_id", ""), ("RequestID", Api.Admin)));
        }

        public static string Station(string name, string clinicTypeName = "Capitation", string requestId = Api.Admin)
        {
            // Township() and ClinicType() run while the field list is built, left to right, before
            // the post. So each call adds a township even when the save is refused. The reply is
            // not passed through Id, so a test can check a refusal, for example one made with
            // another requestId.
            return Post("WebService_EMR_Station", "SaveStation", ("station_id", ""), ("user_id", Api.Admin), ("station_code", ""), ("station_title", name),
                ("remark", "r"), ("address", "Yangon"), ("country_id", "MM"), ("township_id", Township()), ("can_print_leave_letter", "true"),
                ("clinic_type", ClinicType(clinicTypeName)), ("status", "Active"), ("payment_method", "Cash"), ("enroll_count", "5"), ("RequestID", requestId));
        }

        public static string Doctor(string name)
        {
            // Every field other than the name is fixed. The name fills both doctor_name and
            // doctor_eng.
            return Id(Post("WebService_MstDoctor", "SaveDoctor", ("doctor_id", ""), ("user_id", Api.Admin), ("doctor_name", name), ("doctor_eng", name),
                ("doctor_no", ""), ("DOB", "1980/01/01"), ("contact", "09"), ("emer_contact", "09"), ("address", "a"), ("email", "d@x.org"), ("title", "Dr"),
                ("speciality", "GP"), ("qualification", "MBBS"), ("gender", "M"), ("type", "Doctor"), ("remark", ""), ("medical_no", "M1"),
                ("license_expired_date", "2030/01/01"), ("RequestID", Api.Admin)));
        }

        public static string Location(string name)
        {
            // A Hospital-type location with the literal township "TS". Claims.Station pairs it
            // with a station.
            return Id(Post("WebService_MstLocation", "SaveLocation", ("locationid", ""), ("location_code", ""), ("locationtype", "Hospital"), ("locationgroup", "G"),
                ("desc", "d"), ("township_id", "TS"), ("township_name", "Yangon"), ("status", "Active"), ("istransfer", "true"), ("location_name", name),
                ("user_id", Api.Admin), ("RequestID", Api.Admin)));
        }

        public static string Speciality(string title)
        {
            // Each speciality gets a new group of its own, with a unique group name.
            string group = Id(Post("Webservice_EMR_SpecialityGroup", "SaveSpecialityGroup", ("spe_group_id", ""), ("user_id", Api.Admin),
                ("spe_group_name", Api.Unique("G")), ("show_seq", "1"), ("desc", ""), ("status", "Active"), ("RequestID", Api.Admin)));
            // The one title fills the code, the title and the speciality_title_mm field.
            return Id(Post("WebService_EMR_Speciality", "SaveSpeciality", ("special_id", ""), ("user_id", Api.Admin), ("special_group_id", group),
                ("speciality_code_no", title), ("status", "Active"), ("seq", "1"), ("desc", ""), ("special_title", title), ("speciality_title_mm", title),
                ("RequestID", Api.Admin), ("isLeaveLimit", "false"), ("fromLimit", "0"), ("toLimit", "0")));
        }

        // A schedule of a doctor of a speciality at a station: (schedule, station, doctor, speciality).
        public static (string, string, string, string) Schedule()
        {
            // The station reply goes through Id here, since Station itself returns the raw reply.
            string station = Id(Station(Api.Unique("Clinic"))), doctor = Doctor(Api.Unique("Dr")), speciality = Speciality(Api.Unique("S"));
            string saved = Post("WebService_EMR_Schedule", "SaveSchedule", ("schedule_id", ""), ("user_id", Api.Admin), ("schedule_no", ""),
                ("special_id", speciality), ("doctor_id", doctor), ("station_id", station), ("status", "Active"), ("remark", "r"), ("RequestID", Api.Admin));
            return (Id(saved), station, doctor, speciality);
        }

        public static string ScheduleInfo(string schedule, string day, string from, string to)
        {
            // from and to are times appended to the fixed day "2026/12/14 ". For example,
            // "09:00:00 AM" becomes "2026/12/14 09:00:00 AM". The raw reply is returned.
            return Post("WebService_EMR_ScheduleInfo", "SaveScheduleInfoID", ("scheduleInfo_id", ""), ("user_id", Api.Admin), ("schedule_id", schedule),
                ("scheduleInfo_no", ""), ("day", day), ("start_time", "2026/12/14 " + from), ("end_time", "2026/12/14 " + to), ("count", "2"), ("RequestID", Api.Admin));
        }
    }
}
