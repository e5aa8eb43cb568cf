using System.Web.Script.Serialization;
using static BRARETRO.Models.Model;

namespace BRARETRO.Controllers
{
    public class Controller_Common
    {
        // The status part of an API answer: ResponseInfo { Code, Message } as JSON.
        public static string getMessage(string code, string message)
        {
            return new JavaScriptSerializer().Serialize(new ResponseInfo { Code = code, Message = message });
        }

        // The whole API answer: ResponseToMobile { ResponseData, ResponseInfo } as JSON.
        public static string getResponse(string responseData, string responseInfo)
        {
            return new JavaScriptSerializer().Serialize(new ResponseToMobile { ResponseData = responseData, ResponseInfo = responseInfo });
        }
    }
}
