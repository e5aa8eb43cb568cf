/*
 * Drives the recommendation service, which links an allergy type to an item with advice, a level
 * and an optional unit. The fact builds an item in a new group and saves a recommendation for it.
 * It then checks CheckAllergy, the listings and the XML detail through an update and a delete.
 */
using Xunit;

namespace BRARETRO.Tests.EMR
{
    public class WebService_EMR_RecommendationTests
    {
        const string Svc = VisitRecords.Path + "WebService_EMR_Recommendation.asmx";

        /// <summary>
        /// Every save uses parent_type Allergy, secondary_type Avoid and level High. The unit is
        /// blank unless one is passed.
        /// </summary>
        static string Save(string id, string allergy, string item, string info, string unit = "") => Api.Post(Svc, "SaveRecommendation", ("recom_id", id),
            ("user_id", Api.Admin), ("record_id", allergy), ("parent_type", "Allergy"), ("item_id", item), ("secondary_type", "Avoid"),
            ("unit_id", unit), ("level", "High"), ("info", info), ("RequestID", Api.Admin));

        [Fact]
        public void Recommendation_is_saved_checked_updated_and_deleted()
        {
            // the medicine recommended is an EMR item of a Drug group, with its unit
            string allergy = Api.Unique("AT"), name = Api.Unique("Aspirin ");
            // The item goes into a group saved by WebService_MstItemGroupTests.Save. The later
            // assertions expect that group's type to come back as Drug.
            string item = MasterData.Item(name, MasterData.Id(WebService_MstItemGroupTests.Save("", Api.Unique("G"))));
            string saved = Save("", allergy, item, "do not give", MasterData.Unit(item, "Tab"));
            Assert.StartsWith("Success~", saved);
            // The JSON fragment that both CheckAllergy and the order listing must contain for this
            // item.
            string id = saved.Substring(8), medicine = "\"ItemName\":\"" + name + "\",\"itemGroupType\":\"Drug\"";
            Assert.Contains(medicine, Api.Post(Svc, "CheckAllergy", ("allergy_type_id", allergy), ("item_id", item)));
            // CheckAllergy matches on the item too. An item id with no recommendation gives an
            // empty array.
            Assert.Equal("[]", Api.Post(Svc, "CheckAllergy", ("allergy_type_id", allergy), ("item_id", "other")));
            string rows = Api.Post(Svc, "GetAllRecommendationDataJSONbyOrder", ("allergy_id", allergy), ("RequestID", Api.Admin));
            Assert.Contains("do not give", rows);
            Assert.Contains(medicine, rows);
            Assert.Contains(id, Api.Post(Svc, "GetAllRecommendationJSON", ("RequestID", Api.Admin)));

            // The update leaves out the unit, so it sends an empty unit_id.
            Assert.Equal("Success~" + id, Save(id, allergy, item, "watch closely"));
            // The XML reply's child elements are turned into a name-to-value map. A repeated
            // element name would make ToDictionary throw.
            var detail = Api.PostXml(Svc, "GetRecommendationDetail", ("recom_id", id), ("RequestID", Api.Admin)).Elements().ToDictionary(e => e.Name.LocalName, e => e.Value);
            Assert.Equal(("watch closely", name, "Drug"), (detail["RecommendationInfo"], detail["ItemName"], detail["itemGroupType"]));
            Assert.Equal("Error~System cannot find the record", Save("no-such-id", allergy, item, "x"));

            Assert.Equal("Success~", Api.Post(Svc, "DeleteRecommendation", ("recom_id", id), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
            // After deletion, CheckAllergy finds nothing for the pair that matched earlier.
            Assert.Equal("[]", Api.Post(Svc, "CheckAllergy", ("allergy_type_id", allergy), ("item_id", item)));
            Assert.Equal("Error~We can't find", Api.Post(Svc, "DeleteRecommendation", ("recom_id", id), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
        }
    }
}
