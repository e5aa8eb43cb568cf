/*
 * Checks the car master service at its full asmx path. One test creates a car, saves it again
 * under the same id with a new driver, reads it back from XML, lists it, searches for it and
 * deletes it. A second test covers a duplicate car number, an id that names no car, and a role
 * with no rights. Field from MasterTestData reads one child of the XML record that GetCar returns.
 */
using Xunit;
using static BRARETRO.Tests.Master.MasterTestData;
using static BRARETRO.Tests.SYSTEM.SystemTestData;

namespace BRARETRO.Tests.Master
{
    public class WebService_MstCarTests
    {
        const string Svc = "/Modules/Master/WebServices/WebService_MstCar.asmx";

        /// <summary>
        /// The car code is built from the car number, so number X gets code C-X, which the JSON
        /// list check looks for; the crew and vehicle fields are fixed.
        /// </summary>
        static string Save(string id, string carNo, string driver, string requestId = Api.Admin)
        {
            return Api.Post(Svc, "SaveCar", ("car_id", id), ("user_id", Api.Admin), ("car_no", carNo), ("car_code", "C-" + carNo), ("driver_name", driver), ("driver_code", "D1"),
                ("sale_name", "Sale"), ("sale_code", "S1"), ("helper_name", "Helper"), ("helper_code", "H1"), ("vehicle_name", "Truck"), ("vehicle_code", "V1"), ("RequestID", requestId));
        }

        [Fact]
        public void Car_is_saved_found_updated_and_deleted()
        {
            string carNo = Api.Unique("CR");
            string id = Id(Save("", carNo, "Aung"));
            // Saving with the existing id updates the driver, and the reply repeats the same id.
            Assert.Equal("Success~" + id, Save(id, carNo, "Kyaw"));
            Assert.Equal("Kyaw", Field(Api.PostXml(Svc, "GetCar", ("car_id", id), ("RequestID", Api.Admin)), "DriverName"));
            Assert.Contains(carNo, Api.PostXml(Svc, "GetAllCar", ("RequestID", Api.Admin)).ToString());
            Assert.Contains("C-" + carNo, Api.Post(Svc, "GetAllCarJSON", ("RequestID", Api.Admin)));
            Assert.Equal("1~" + id, Api.Post(Svc, "do_single_search", ("search_text", carNo), ("RequestID", Api.Admin)));
            Assert.Equal("Success~", Api.Post(Svc, "DeleteCar", ("car_id", id), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
            Assert.Equal("Error~We can't find", Api.Post(Svc, "DeleteCar", ("car_id", id), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
        }

        [Fact]
        public void A_duplicate_car_no_a_missing_car_and_a_role_without_rights_are_refused()
        {
            string carNo = Api.Unique("CR");
            Id(Save("", carNo, "Aung"));
            // A new car with a number already in use is refused.
            Assert.Equal("Error~Duplicate Car No", Save("", carNo, "Other"));
            // An id that names no car is refused as missing instead of creating a car.
            Assert.Equal("Error~System cannot find the record", Save("no-such-car", carNo, "Other"));
            Assert.Equal("Error~No Access.", Save("", Api.Unique("CR"), "X", NoRights));
            // The delete is refused when both user_id and the request id are the NoRights id, even
            // with a made-up car id.
            Assert.Equal("Error~No Access.", Api.Post(Svc, "DeleteCar", ("car_id", "x"), ("user_id", NoRights), ("RequestID", NoRights)));
        }
    }
}
