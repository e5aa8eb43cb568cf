/*
 * Runs one full lifecycle check for any visit-note service. It saves a note under a unique visit
 * and text, then finds it in the visit's list and by single search. It then updates the note and
 * reads it back in detail, and checks that saving an unknown ID is refused. Finally it deletes the
 * note and confirms it is gone, and that a second delete is refused. Each step after the first
 * uses the ID returned by the first save.
 */
using Xunit;

namespace BRARETRO.Tests.EMR
{
    // The notes of a visit (complaints, diagnoses, histories, exams, ...) share one set of web methods:
    // Save<X>, Get<X>Detail, GetAll<X>DataJSONbyVisitID, do_single_search, Delete<X>.
    public static class VisitRecords
    {
        public const string Path = "/Modules/EMR/WebServices/";

        public static void SavedFoundUpdatedDeleted(string service, string x, string idField, string onField, string textField, string listX = null, params (string, string)[] extra)
        {
            // listX covers services whose list method name differs from x.
            string svc = Path + service + ".asmx", list = "GetAll" + (listX ?? x) + "DataJSONbyVisitID", visit = Api.Unique("VISIT"), text = Api.Unique("note ");
            // The extra fields are appended after the six common ones.
            string Save(string id, string t) => Api.Post(svc, "Save" + x, new[] { (idField, id), ("user_id", Api.Admin), ("visit_id", visit),
                (onField, "2026/12/01 09:30:00 AM"), (textField, t), ("RequestID", Api.Admin) }.Concat(extra).ToArray());

            string saved = Save("", text);
            Assert.StartsWith("Success~", saved);
            // Drops the 8-character "Success~" prefix and keeps the rest as the ID.
            string id = saved.Substring(8);
            string rows = Api.Post(svc, list, ("visit_id", visit), ("RequestID", Api.Admin));
            Assert.Contains(text, rows);
            // The list renders the fixed timestamp in ISO form.
            Assert.Contains("2026-12-01T09:30:00", rows);
            // The search must answer exactly "1~" followed by the ID.
            Assert.Equal("1~" + id, Api.Post(svc, "do_single_search", ("search_text", text), ("RequestID", Api.Admin)));

            Assert.Equal("Success~" + id, Save(id, text + " changed"));
            Assert.Contains(text + " changed", Api.PostXml(svc, "Get" + x + "Detail", (idField, id), ("RequestID", Api.Admin)).ToString());
            Assert.Equal("Error~System cannot find the record", Save("no-such-id", text));

            Assert.Equal("Success~", Api.Post(svc, "Delete" + x, (idField, id), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
            Assert.DoesNotContain(text, Api.Post(svc, list, ("visit_id", visit), ("RequestID", Api.Admin)));
            // Deleting the same ID again must be refused with this exact text.
            Assert.Equal("Error~We can't find", Api.Post(svc, "Delete" + x, (idField, id), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
        }
    }
}
