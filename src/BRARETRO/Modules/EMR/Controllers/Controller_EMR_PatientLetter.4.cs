/*
 * Searches active patient letters and returns them as a JSON array string. One LINQ query filters
 * the letter view by Active and, when search text is given, by Title or Body containing it, sorted
 * by Title. Each matching row is then copied into its own JSON object and appended to the array.
 */
using BRARETRO.Modules.EMR.LINQs;

using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using System.Data.Linq;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BRARETRO.Modules.EMR.Controllers
{
    public partial class Controller_EMR_PatientLetter
    {
        #region Search Queries
        /// <summary>
        /// An empty searchText skips the text filter and returns every active letter.
        /// </summary>
        public static string SearchAllPatientLetterDetailJSON(string RequestID, string searchText)
        {
            BRARETRO.Modules.EMR.LINQs.LINQ_EMRDataContext dbContext = new BRARETRO.Modules.EMR.LINQs.LINQ_EMRDataContext();
            // ToList runs the query in full before any JSON is built, so the loop below works on
            // in-memory rows.
            List<EMR_PatientLetterView> visitorList
                = (from c in dbContext.EMR_PatientLetterViews
                   where c.Active == true
                   && ((searchText == "") || (searchText != "" &&
                   (c.Title.Contains(searchText)
                   || c.Body.Contains(searchText)
                   )))
                   orderby c.Title
                   select c).ToList();
            // Declared dynamic so each property assignment below adds a JSON property with that
            // name.
            dynamic objJSON = new JArray();

            foreach (var detail in visitorList)
            {
                dynamic jsnObj = new JObject();

                // Keys copy the view's column names exactly, including VisitiID, so callers must
                // read these spellings.
                jsnObj.LetterID = detail.LetterID;
                jsnObj.LetterNo = detail.LetterNo;
                jsnObj.VisitiID = detail.VisitiID;
                jsnObj.VisitNo = detail.VisitNo;
                jsnObj.LetterTypeID = detail.LetterTypeID;
                jsnObj.LetterTypeName = detail.LetterTypeName;
                jsnObj.Title = detail.Title;
                jsnObj.Body = detail.Body;
                jsnObj.ApprovedByCode = detail.ApprovedByCode;
                jsnObj.ApprovedOn = detail.ApprovedOn;
                jsnObj.ApprovalRemark = detail.ApprovalRemark;
                jsnObj.PatientNo = detail.PatientNo;
                jsnObj.PatientName = detail.PatientName;
                jsnObj.SpecialityCodeNo = detail.SpecialityCodeNo;
                jsnObj.SpecialityTitleMM = detail.SpecialityTitleMM;
                jsnObj.DoctorName = detail.DoctorName;
                jsnObj.HelperName = detail.HelperName;
                jsnObj.IsNeedHelper = detail.IsNeedHelper;
                jsnObj.HelperID = detail.HelperID;
                jsnObj.Status = detail.Status;
                jsnObj.CreatedByCode = detail.CreatedByCode;

                objJSON.Add(jsnObj);
            }
            // No matches yields an empty array, "[]".
            string jsonString = objJSON.ToString();

            return jsonString;

        }

        #endregion
    }
}
