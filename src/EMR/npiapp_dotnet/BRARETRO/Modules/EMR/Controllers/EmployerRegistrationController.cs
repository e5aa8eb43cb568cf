/*
 * Plain data classes describe the payloads exchanged around employer and employee registration:
 * lookup lists of states, townships and township offices, a single employee record, a monthly
 * enrolment claim, and small request bodies. Each response type pairs a `code` and `message` with
 * a `data` member, which is either one record or a list of records. The classes declare no
 * constructors and no logic, so every reference member starts as null until assigned. They carry
 * no access modifier, which makes them internal and visible only inside this assembly.
 */
using System.Collections.Generic;

namespace BRARETRO.Modules.EMR.Controllers
{
    /// <summary>
    /// Every field is text, including `sortOrder` and `active`. If items are ordered by `sortOrder`
    /// as strings, the order is lexical, so "10" sorts before "2".
    /// </summary>
    class PostResponseGetAllStage
    {
        public string id { get; set; }
        public string stateCode { get; set; }
        public string stateName { get; set; }
        public string stateNameMM { get; set; }
        public string nrcStateCode { get; set; }
        public string sortOrder { get; set; }
        public string active { get; set; }

    }
    /// <summary>
    /// `data` is never initialised here, so callers must handle a null list as well as an empty
    /// one.
    /// </summary>
    class PostResponseMessageGetAllStage
    {
        public string code { get; set; }
        public string message { get; set; }
        public List<PostResponseGetAllStage> data { get; set; }
    }
    class PostResponseGetAlltownship
    {
        public string id { get; set; }
        public string districtCode { get; set; }
        public string townshipCode { get; set; }
        public string townshipName { get; set; }
        public string townshipNameMM { get; set; }
        public string active { get; set; }

    }
    /// <summary>
    /// Items in this list are typed as `PostResponseGetAlltownship`, which gives this envelope the
    /// same shape as `PostResponseMessageGettownship`.
    /// </summary>
    class PostResponseMessageGetnational
    {
        public string code { get; set; }
        public string message { get; set; }
        public List<PostResponseGetAlltownship> data { get; set; }
    }
    /// <summary>
    /// The members match `PostResponseGetAlltownship` one for one. Because it is a separate type, a
    /// value of one cannot be assigned to the other without copying each field.
    /// </summary>
    class PostResponseGetAllnational
    {
        public string id { get; set; }
        public string districtCode { get; set; }
        public string townshipCode { get; set; }
        public string townshipName { get; set; }
        public string townshipNameMM { get; set; }
        public string active { get; set; }

    }
    class PostResponseMessageGettownship
    {
        public string code { get; set; }
        public string message { get; set; }
        public List<PostResponseGetAlltownship> data { get; set; }
    }
    /// <summary>
    /// Request body that holds only the employee SSN, as text.
    /// </summary>
    class PostData
    {
        public string employeeSSN { get; set; }
    }
    /// <summary>
    /// The envelope wraps one `PostResponse` rather than a list.
    /// </summary>
    class PostResponseMessage
    {
        public string code { get; set; }
        public string message { get; set; }
        public PostResponse data { get; set; }
    }

    class employerContactInfo
    {
        public string establishment { get; set; }
        public string occupation { get; set; }
        public string employerSSN { get; set; }
        public string phone { get; set; }
        public string addHouseNo { get; set; }
        public string addStreet { get; set; }
        public string addTownship { get; set; }
        public string addState { get; set; }


    }
    class employeeContactInfo
    {
        public string email { get; set; }
        public string phone { get; set; }
        public string addHouseNo { get; set; }
        public string addStreet { get; set; }
        public string addTownship { get; set; }
        public string addState { get; set; }
    }
    /// <summary>
    /// Full employee record. Compared with `PostResponse_CTB`, it adds `gender`, employer and
    /// employee contact details, and an image.
    /// </summary>
    class PostResponse
    {
        public string id { get; set; }
        public string employeeSSN { get; set; }
        public string name { get; set; }
        public string gender { get; set; }
        public string nameMyanmar { get; set; }
        public string fatherName { get; set; }
        public string typeOfIdentityCard { get; set; }
        public string nrcStateCode { get; set; }
        public string nrcTspCode { get; set; }
        public string citizenship { get; set; }
        public string nrcNumber { get; set; }
        public string othernrc { get; set; }
        public string passportNo { get; set; }
        /// <summary>
        /// The date of birth is held as three separate strings with no checks. For example, "05",
        /// "3" and "1990" remain unvalidated text, and turning them into a date is left to the
        /// caller.
        /// </summary>
        public string dobDay { get; set; }
        public string dobMonth { get; set; }
        public string dobYear { get; set; }
        public statusInfo statusInfo { get; set; }
        /// <summary>
        /// One employee can list zero or more employers. A null list and an empty list are both
        /// possible.
        /// </summary>
        public List<employerContactInfo> employerContactInfo { get; set; }
        public employeeContactInfo employeeContactInfo { get; set; }
        /// <summary>
        /// Base64 turns every 3 bytes into 4 characters, so a 30,000-byte image becomes a
        /// 40,000-character string.
        /// </summary>
        public string base64Image { get; set; }
    }
    class PostResponseMessage_CTB
    {
        public string code { get; set; }
        public string message { get; set; }
        public PostResponse_CTB data { get; set; }
    }
    /// <summary>
    /// Shared by `PostResponse` and `PostResponse_CTB`. Even the month count is stored as text.
    /// </summary>
    class statusInfo
    {
        public string totalCtbMonths { get; set; }
        public string regPeriod { get; set; }
        public string status { get; set; }
        public string reason { get; set; }
    }
    /// <summary>
    /// Identity and status fields only, without contact details or an image.
    /// </summary>
    class PostResponse_CTB
    {
        public string id { get; set; }
        public string employeeSSN { get; set; }
        public string name { get; set; }
        public string nameMyanmar { get; set; }
        public string fatherName { get; set; }
        public string typeOfIdentityCard { get; set; }
        public string nrcStateCode { get; set; }
        public string nrcTspCode { get; set; }
        public string citizenship { get; set; }
        public string nrcNumber { get; set; }
        public string othernrc { get; set; }
        public string passportNo { get; set; }
        public string dobDay { get; set; }
        public string dobMonth { get; set; }
        public string dobYear { get; set; }
        public statusInfo statusInfo { get; set; }
    }
    /// <summary>
    /// A claim is made of one header, its detail rows and the submitting `userId`.
    /// </summary>
    class PostDataClaimRequest
    {
        public hdrInfo hdrInfo { get; set; }
        public List<dtlInfo> dtlInfo { get; set; }
        public string userId { get; set; }
    }
    class dtlInfo
    {
        public string id { get; set; }
        /// <summary>
        /// The header's id is held as text. Nothing in these classes ties it to `hdrInfo.id`.
        /// </summary>
        public string monthlyEnrolledListHeaderId { get; set; }
        public string eessn { get; set; }
        public string eeName { get; set; }
        public string erssn { get; set; }
        public string erName { get; set; }

    }
    class hdrInfo
    {
        public string id { get; set; }
        public string monthName { get; set; }
        public string fromDate { get; set; }
        public string toDate { get; set; }
        public string clinicName { get; set; }
        public string townshipCode { get; set; }
        public string officeCode { get; set; }
        /// <summary>
        /// The only non-string member. As a decimal it defaults to 0 rather than null when no value
        /// is set.
        /// </summary>
        public decimal visitEnrollCount { get; set; }
    }

    /// <summary>
    /// Request body of text keys that identify a user and a place, from state down to office.
    /// </summary>
    class PostDataTownshipOffice
    {
        public string userID { get; set; }
        public string userCode { get; set; }
        public string stateCode { get; set; }
        public string districtCode { get; set; }
        public string townshipCode { get; set; }
        public string officeCode { get; set; }
        public string roleID { get; set; }
    }
    class PostResponseGetTownshipOffice
    {
        public string id { get; set; }
        public string officeName { get; set; }
        public string officeTypeMM { get; set; }
        public string townshipNameMM { get; set; }
        public string stateDivision { get; set; }
        public string tspId { get; set; }
        public string officeCode { get; set; }
        public string townshipCode { get; set; }
        public string active { get; set; }

    }
    /// <summary>
    /// Same code/message/list envelope as the state and township responses, here listing offices.
    /// </summary>
    class PostResponseMessageGetTownshipOffice
    {
        public string code { get; set; }
        public string message { get; set; }
        public List<PostResponseGetTownshipOffice> data { get; set; }
    }
}
