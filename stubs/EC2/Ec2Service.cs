// Stand-in for the AWS EC2 service: a local HTTP service answering the EC2 Query API (POST form, Signature V4)
// in the XML shapes of the public API, from the in-memory Inventory.
using System.Security.Cryptography;
using System.Text;
using System.Xml.Linq;
using Microsoft.AspNetCore.WebUtilities;

namespace EC2;

public class Ec2Exception(int statusCode, string code, string message) : Exception(message)
{
    public int StatusCode { get; } = statusCode;
    public string Code { get; } = code;
}

public static class Ec2Service
{
    /// <summary>
    /// Builds the service. Settings (command line or environment): --urls (default http://127.0.0.1:8790),
    /// EC2:AccessKeyId and EC2:SecretAccessKey (the one key pair it accepts).
    /// </summary>
    public static WebApplication Create(string[] args)
    {
        var builder = WebApplication.CreateBuilder(args);
        builder.WebHost.UseUrls(builder.Configuration["urls"] ?? "http://127.0.0.1:8790");
        builder.Logging.AddFilter("Microsoft.AspNetCore", LogLevel.Warning);
        var app = builder.Build();
        var accessKeyId = app.Configuration["EC2:AccessKeyId"] ?? "AKIAIOSFODNN7EXAMPLE";
        var secretAccessKey = app.Configuration["EC2:SecretAccessKey"] ?? "wJalrXUtnFEMI/K7MDENG/bPxRfiCYEXAMPLEKEY";
        var actions = new Ec2Actions(Inventory.CreateDefault());
        app.MapPost("/", async (HttpContext context) =>
        {
            using var reader = new StreamReader(context.Request.Body, Encoding.UTF8);
            var body = await reader.ReadToEndAsync();
            var parameters = QueryHelpers.ParseQuery(body).ToDictionary(p => p.Key, p => p.Value.ToString());
            var action = parameters.GetValueOrDefault("Action") ?? "";
            XElement response;
            try
            {
                CheckSignature(context.Request, body, accessKeyId, secretAccessKey);
                lock (actions)
                {
                    response = actions.Run(action, parameters);
                }
            }
            catch (Ec2Exception e)
            {
                context.Response.StatusCode = e.StatusCode;
                response = new XElement("Response",
                    new XElement("Errors", new XElement("Error", new XElement("Code", e.Code), new XElement("Message", e.Message))),
                    new XElement("RequestID", Guid.NewGuid()));
            }
            return Results.Text(response.ToString(SaveOptions.DisableFormatting), "text/xml;charset=UTF-8");
        });
        return app;
    }

    // Signature Version 4: recomputes the request's signature with the secret key of the access key it names.
    private static void CheckSignature(HttpRequest request, string body, string accessKeyId, string secretAccessKey)
    {
        var authorization = request.Headers.Authorization.ToString();
        var fields = authorization.Split(' ', 2).ElementAtOrDefault(1)?.Split(',')
            .Select(field => field.Trim().Split('=', 2)).Where(pair => pair.Length == 2).ToDictionary(pair => pair[0], pair => pair[1]);
        var credential = fields?.GetValueOrDefault("Credential")?.Split('/');
        if (!authorization.StartsWith("AWS4-HMAC-SHA256 ") || credential?.Length != 5 || credential[0] != accessKeyId)
        {
            throw new Ec2Exception(401, "AuthFailure", "AWS was not able to validate the provided access credentials");
        }
        var signedHeaders = fields.GetValueOrDefault("SignedHeaders") ?? "";
        var canonicalHeaders = string.Concat(signedHeaders.Split(';').Select(name =>
            $"{name}:{string.Join(' ', request.Headers[name].ToString().Split(' ', StringSplitOptions.RemoveEmptyEntries))}\n"));
        var canonicalRequest = string.Join('\n', request.Method, request.Path.Value, request.QueryString.Value?.TrimStart('?') ?? "",
            canonicalHeaders, signedHeaders, Hex(SHA256.HashData(Encoding.UTF8.GetBytes(body))));
        var scope = string.Join('/', credential[1..]);
        var stringToSign = string.Join('\n', "AWS4-HMAC-SHA256", request.Headers["X-Amz-Date"].ToString(), scope,
            Hex(SHA256.HashData(Encoding.UTF8.GetBytes(canonicalRequest))));
        var key = Encoding.UTF8.GetBytes("AWS4" + secretAccessKey);
        foreach (var part in credential[1..])
        {
            key = HMACSHA256.HashData(key, Encoding.UTF8.GetBytes(part));
        }
        if (Hex(HMACSHA256.HashData(key, Encoding.UTF8.GetBytes(stringToSign))) != fields.GetValueOrDefault("Signature"))
        {
            throw new Ec2Exception(403, "SignatureDoesNotMatch",
                "The request signature we calculated does not match the signature you provided. Check your AWS Secret Access Key and signing method.");
        }
    }

    private static string Hex(byte[] bytes) => Convert.ToHexString(bytes).ToLowerInvariant();
}
