// Stands in for the outside claim server (the "core" system) that Controller_ClaimAPI uploads claims to:
// a small HTTP server on 127.0.0.1 answering the two posts the code makes, computed from what they carry.
//   POST /api/FeeForServiceOPD  { feeForServiceOPDHeader: {...}, feeForServiceOPDDetailObjs: [ { totalCost, ... } ] }
//   POST /api/ContractLabCost   { contractLabCostRequestInfo: {...}, orderInvoicedInfoList: [...], labItemInfoList: [...] }
// Each answer (200, JSON) names the claim received, counts its invoices and items and sums their costs;
// a body that is not such a claim gets 400 with the reason. Anything else gets 404.
//   dotnet ClaimAPI.dll <port>
using System.Globalization;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;

var port = args.Length > 0 ? int.Parse(args[0]) : 8092;
var listener = new HttpListener();
listener.Prefixes.Add($"http://127.0.0.1:{port}/");
listener.Start();
Console.WriteLine($"claim API stand-in listening on 127.0.0.1:{port}");
while (true)
{
    var ctx = await listener.GetContextAsync();
    _ = Task.Run(() => Answer(ctx));
}

static void Answer(HttpListenerContext ctx)
{
    int status; JsonObject body;
    try
    {
        var path = ctx.Request.Url.AbsolutePath.TrimEnd('/');
        if (ctx.Request.HttpMethod != "POST" || (path != "/api/FeeForServiceOPD" && path != "/api/ContractLabCost"))
            (status, body) = (404, new JsonObject { ["message"] = "no such claim API: " + ctx.Request.HttpMethod + " " + path });
        else
        {
            var text = new StreamReader(ctx.Request.InputStream, Encoding.UTF8).ReadToEnd();
            var claim = JsonNode.Parse(text) as JsonObject ?? throw new InvalidDataException("the body is not a JSON object");
            (status, body) = (200, path == "/api/FeeForServiceOPD" ? FeeForService(claim) : LabClaim(claim));
            Console.WriteLine("claim API stand-in: " + path + " " + body.ToJsonString());
        }
    }
    catch (Exception ex) when (ex is InvalidDataException || ex is JsonException || ex is InvalidOperationException || ex is FormatException)
    {
        (status, body) = (400, new JsonObject { ["message"] = ex.Message });
    }
    var bytes = Encoding.UTF8.GetBytes(body.ToJsonString());
    ctx.Response.StatusCode = status;
    ctx.Response.ContentType = "application/json";
    ctx.Response.OutputStream.Write(bytes);
    ctx.Response.Close();
}

// Fee for service OPD: the header names the claim; the details are its invoices, each with a total cost.
static JsonObject FeeForService(JsonObject claim)
{
    var header = claim["feeForServiceOPDHeader"] as JsonObject ?? throw new InvalidDataException("feeForServiceOPDHeader is missing");
    var claimNo = Required(header, "feeForServiceNo");
    var details = claim["feeForServiceOPDDetailObjs"] as JsonArray ?? new JsonArray();
    decimal total = details.Sum(d => Number(d?["totalCost"]));
    int labItems = details.Sum(d => (d?["feeForServiceLabDetailList"] as JsonArray)?.Count ?? 0);
    return new JsonObject
    {
        ["status"] = "Received",
        ["claimNo"] = claimNo,
        ["clinicCode"] = (string)header["clinicCode"],
        ["invoiceCount"] = details.Count,
        ["labItemCount"] = labItems,
        ["requestAmount"] = Number(header["requestAmount"]),
        ["detailTotal"] = total
    };
}

// Contract lab cost: the request info names the claim; the invoices carry request costs, the items their costs.
static JsonObject LabClaim(JsonObject claim)
{
    var info = claim["contractLabCostRequestInfo"] as JsonObject ?? throw new InvalidDataException("contractLabCostRequestInfo is missing");
    var claimNo = Required(info, "LabClaimNo");
    var invoices = claim["orderInvoicedInfoList"] as JsonArray ?? new JsonArray();
    var items = claim["labItemInfoList"] as JsonArray ?? new JsonArray();
    return new JsonObject
    {
        ["status"] = "Received",
        ["claimNo"] = claimNo,
        ["clinicCode"] = (string)info["clinicCode"],
        ["invoiceCount"] = invoices.Count,
        ["labItemCount"] = items.Count,
        ["requestAmount"] = Number(info["requestAmount"]),
        ["invoiceTotal"] = invoices.Sum(i => Number(i?["requestCost"])),
        ["itemTotal"] = items.Sum(i => Number(i?["totalCost"]))
    };
}

static string Required(JsonObject o, string name)
{
    var v = o[name]?.ToString();
    if (string.IsNullOrEmpty(v)) throw new InvalidDataException(name + " is missing");
    return v;
}

// Costs come as JSON numbers or as numeric strings.
static decimal Number(JsonNode n)
{
    if (n == null) return 0;
    if (n.GetValueKind() == JsonValueKind.Number) return n.GetValue<decimal>();
    var s = n.ToString();
    return s == "" ? 0 : decimal.Parse(s, CultureInfo.InvariantCulture);
}
