/*
 * Builds a JSON array text of active visits recorded on one calendar day, optionally limited to a
 * single status. The date string is parsed as yyyy-MM-dd, or today is used when it is empty. The
 * visit view is then queried, each row is copied into a JObject with the same eleven fields, and
 * the array is serialized. On any exception the message text is returned instead, so callers
 * always get a string.
 */
using System;
using System.Linq;
using Newtonsoft.Json.Linq;
using BRARETRO.Modules.EMR.LINQs;

namespace BRARETRO.Modules.EMR.Controllers
{
    public partial class Controller_EMRVisit
    {
        /// <summary>
        /// An empty visit_date selects today, and visit_status "All" turns the status filter off;
        /// any other status value must equal Status exactly.
        /// </summary>
        public static String GetAllVisitDailyJSON(string visit_date, string visit_status, string RequestID)
        {
            string json = "";
            try
            {
                LINQ_EMRDataContext EMRQuery = new LINQ_EMRDataContext();

                // Today is kept only when visit_date is exactly empty, because a null visit_date
                // still reaches the parse below.
                DateTime visitdate = DateTime.Today;
                if (visit_date != "")
                {
                    // The boolean result is ignored; on a failed parse (null, or a slash-separated
                    // value) the out parameter becomes DateTime.MinValue, so the query then looks
                    // for visits on that day rather than today.
                    DateTime.TryParseExact(visit_date, "yyyy-MM-dd", new System.Globalization.CultureInfo("en-US"), System.Globalization.DateTimeStyles.None, out visitdate);
                }
                dynamic JSONArray_data = new JArray();

                // This comparison runs in C# before the query and is case-sensitive, so "all"
                // takes the else branch and filters for Status equal to "all".
                if (visit_status == "All")
                {
                    // Projecting into EMR_VisitView limits the columns read; this branch lists the
                    // newest visits first.
                    var data_Visit = (from c in EMRQuery.EMR_VisitViews
                                      where c.Active == true && c.VisitOn.Value.Date == visitdate.Date
                                      orderby c.VisitOn descending
                                      select new EMR_VisitView
                                      {
                                          VisitID = c.VisitID,
                                          VisitNo = c.VisitNo,                                         
                                          PatientNo = c.PatientNo,                                          
                                          PatientName = c.PatientName,
                                          Remark = c.Remark,
                                          Status = c.Status,
                                          LocationName = c.LocationName,
                                          DoctorName = c.DoctorName,
                                          SpecialityTitle = c.SpecialityTitle, 
                                          VisitType = c.VisitType,
                                          VisitOn = c.VisitOn
                                      }).ToList();

                    foreach (var c in data_Visit)
                    {
                        // Each dynamic assignment adds a JSON property, and output order follows
                        // assignment order, so VisitType appears before DoctorName.
                        dynamic JSONObject_Visit = new JObject();

                        JSONObject_Visit.VisitID = c.VisitID;
                        JSONObject_Visit.VisitNo = c.VisitNo;
                        JSONObject_Visit.PatientNo = c.PatientNo;
                        JSONObject_Visit.PatientName = c.PatientName;
                        JSONObject_Visit.Remark = c.Remark;
                        JSONObject_Visit.Status = c.Status;
                        JSONObject_Visit.LocationName = c.LocationName;
                        JSONObject_Visit.VisitType = c.VisitType;
                        JSONObject_Visit.DoctorName = c.DoctorName;
                        JSONObject_Visit.SpecialityTitle = c.SpecialityTitle;
                        JSONObject_Visit.VisitOn = c.VisitOn;
                        
                        JSONArray_data.Add(JSONObject_Visit);
                    }
                }
                else
                {
                    // Same projection as the "All" branch, but ordered oldest first; a status with
                    // no matching visits yields an empty array.
                    var data_Visit = (from c in EMRQuery.EMR_VisitViews
                                      where c.Active == true && c.VisitOn.Value.Date == visitdate.Date && c.Status == visit_status
                                      orderby c.VisitOn
                                      select new EMR_VisitView
                                      {
                                          VisitID = c.VisitID,
                                          VisitNo = c.VisitNo,                                          
                                          PatientNo = c.PatientNo,
                                          PatientName = c.PatientName,                                        
                                          Remark = c.Remark,
                                          Status = c.Status,
                                          LocationName = c.LocationName,
                                          DoctorName = c.DoctorName,
                                          SpecialityTitle = c.SpecialityTitle,
                                          VisitType = c.VisitType,
                                          VisitOn = c.VisitOn
                                      }).ToList();

                    foreach (var c in data_Visit)
                    {
                        dynamic JSONObject_Visit = new JObject();

                        JSONObject_Visit.VisitID = c.VisitID;
                        JSONObject_Visit.VisitNo = c.VisitNo;
                        JSONObject_Visit.PatientNo = c.PatientNo;
                        JSONObject_Visit.PatientName = c.PatientName;
                        JSONObject_Visit.Remark = c.Remark;
                        JSONObject_Visit.Status = c.Status;
                        JSONObject_Visit.LocationName = c.LocationName;
                        JSONObject_Visit.VisitType = c.VisitType;
                        JSONObject_Visit.DoctorName = c.DoctorName;
                        JSONObject_Visit.SpecialityTitle = c.SpecialityTitle;
                        JSONObject_Visit.VisitOn = c.VisitOn;

                        JSONArray_data.Add(JSONObject_Visit);
                    }
                }
                                
                // JArray.ToString writes indented JSON, and an empty result gives "[]".
                return json = JSONArray_data.ToString();
            }
            catch (Exception ex)
            {
                // The caller receives plain message text in place of a JSON array and can tell the
                // two apart only by trying to parse the result.
                json = ex.Message;
            }
            return json;
        }
    }
}
