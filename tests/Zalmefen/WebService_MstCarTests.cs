/*
 * Tests the car master web service. A car is saved with a unique number, a second car with the
 * same number is refused, and the first car is then updated, read, listed, searched and deleted.
 */
using Xunit;

namespace BRARETRO.Tests.Zalmefen
{
    public class WebService_MstCarTests
    {
        static readonly string Svc = Zal.Svc("WebService_MstCar");

        /// <summary>
        /// The car code is the number with a C- prefix. The staff and vehicle fields are fixed, and
        /// only the driver name varies.
        /// </summary>
        static string Save(string id, string no, string driver) => Api.Post(Svc, "SaveCar", ("car_id", id), ("user_id", Api.Admin), ("car_no", no),
            ("car_code", "C-" + no), ("driver_name", driver), ("driver_code", "D1"), ("sale_name", "Sales"), ("sale_code", "S1"),
            ("helper_name", "Helper"), ("helper_code", "H1"), ("vehicle_name", "Truck"), ("vehicle_code", "V1"), ("RequestID", Api.Admin));

        [Fact]
        public void Car_is_saved_found_updated_and_deleted()
        {
            string no = Api.Unique("CAR");
            string id = Zal.Id(Save("", no, "Driver One"));
            Assert.Equal("Error~Duplicate Car No", Save("", no, "Driver Two"));
            // The update reuses the same number, which is accepted because the number belongs to
            // this record.
            Assert.Equal("Success~" + id, Save(id, no, "Driver Two"));
            Assert.Equal("Driver Two", Zal.Field(Api.PostXml(Svc, "GetCar", ("car_id", id), ("RequestID", Api.Admin)), "DriverName"));
            Assert.Contains(no, Api.Post(Svc, "GetAllCarJSON", ("RequestID", Api.Admin)));
            Assert.Equal("1~" + id, Api.Post(Svc, "do_single_search", ("search_text", no), ("RequestID", Api.Admin)));
            Assert.Equal("Success~", Api.Post(Svc, "DeleteCar", ("car_id", id), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
            Assert.Equal("Error~We can't find", Api.Post(Svc, "DeleteCar", ("car_id", id), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
        }
    }
}
