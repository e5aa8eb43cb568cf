using System.Net.Http;
using System.Xml.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BRARETRO.Tests
{
    // Posts form fields to the running program as its front end does, and reads the XML reply.
    public static class Api
    {
        public const string Admin = "ADMIN";
        static readonly HttpClient client = new HttpClient { BaseAddress = new Uri(Environment.GetEnvironmentVariable("BRARETRO_URL") ?? "http://127.0.0.1:8080") };

        public static XElement PostXml(string service, string method, params (string, string)[] fields)
        {
            var body = new FormUrlEncodedContent(fields.Select(f => new KeyValuePair<string, string>(f.Item1, f.Item2 ?? "")));
            var reply = client.PostAsync(service + "/" + method, body).Result;
            string text = reply.Content.ReadAsStringAsync().Result;
            Assert.True(reply.IsSuccessStatusCode, method + ": " + (int)reply.StatusCode + " " + text);
            return XElement.Parse(text);
        }

        // The text of a web method that returns a string.
        public static string Post(string service, string method, params (string, string)[] fields)
        {
            return PostXml(service, method, fields).Value;
        }

        // A reply to a call that the program refuses with an exception (HTTP 500).
        public static string PostFailing(string service, string method, params (string, string)[] fields)
        {
            var body = new FormUrlEncodedContent(fields.Select(f => new KeyValuePair<string, string>(f.Item1, f.Item2 ?? "")));
            var reply = client.PostAsync(service + "/" + method, body).Result;
            Assert.False(reply.IsSuccessStatusCode);
            return reply.Content.ReadAsStringAsync().Result;
        }

        public static string Unique(string prefix) { return prefix + Guid.NewGuid().ToString("N").Substring(0, 8); }
    }
}
