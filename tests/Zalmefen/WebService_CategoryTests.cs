/*
 * Tests the category web service through save, update, read, list and delete. Save is public so
 * that the commodity tests can create a category.
 */
using Xunit;

namespace BRARETRO.Tests.Zalmefen
{
    public class WebService_CategoryTests
    {
        static readonly string Svc = Zal.Svc("WebService_Category");

        /// <summary>
        /// The second name field is the first name with " uni" appended, so list checks can look
        /// for either one.
        /// </summary>
        public static string Save(string id, string name) => Api.Post(Svc, "SaveCategory", ("category_id", id), ("category_name", name),
            ("category_name_uni", name + " uni"), ("remark", ""), ("RequestID", Api.Admin));

        [Fact]
        public void Category_is_saved_updated_listed_and_deleted()
        {
            string name = Api.Unique("Cat");
            string id = Zal.Id(Save("", name));
            Assert.Equal("Success~" + id, Save(id, name + "B"));
            Assert.Equal(name + "B", Zal.Field(Api.PostXml(Svc, "GetCategory", ("category_id", id), ("RequestID", Api.Admin)), "CategoryName"));
            Assert.Contains(name + "B uni", Api.Post(Svc, "GetAllCategoryJSON", ("RequestID", Api.Admin)));
            Assert.Equal("Success~", Api.Post(Svc, "DeleteCategory", ("category_id", id), ("RequestID", Api.Admin)));
            Assert.Equal("Error~We can't find", Api.Post(Svc, "DeleteCategory", ("category_id", id), ("RequestID", Api.Admin)));
            // The updated name contains the original name, so this check confirms that neither is
            // still listed.
            Assert.DoesNotContain(name, Api.Post(Svc, "GetAllCategoryJSON", ("RequestID", Api.Admin)));
        }
    }
}
