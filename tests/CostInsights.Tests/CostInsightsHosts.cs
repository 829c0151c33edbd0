using System.IO.Compression;
using System.Reflection;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using CostInsights.Domain.Aggregates.AzureAggregate;
using CostInsights.Domain.Aggregates.HistoricDBAggregate;
using CostInsights.Infrastructure.Interfaces;
using CostInsights.Infrastructure.Persistency;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.AspNetCore.TestHost;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;

namespace CostInsights.Tests;

/// <summary>
/// The service as its Program starts it, with no SQL Server reachable (a closed local port).
/// </summary>
public class NoDatabaseHost : WebApplicationFactory<Program>
{
    protected override void ConfigureWebHost(IWebHostBuilder builder)
    {
        builder.UseSetting("ConnectionStrings:HistoricalDatabase", "Server=127.0.0.1,1;Database=RASReporting;User Id=ci;Password=ci;TrustServerCertificate=true;Connect Timeout=1;");
    }
}

/// <summary>
/// The service as its Program starts it, with an in-memory database in place of SQL Server, filled by the tests,
/// and Retail Prices answered from the prices below in place of Azure.
/// </summary>
public class CostInsightsHost : WebApplicationFactory<Program>
{
    public X509Certificate2 FarmKey { get; } = FarmToken.MakeKeyPair("farm");

    protected override void ConfigureWebHost(IWebHostBuilder builder)
    {
        builder.UseSetting("RateLimits:Logon:PermitLimit", "100");
        string database = Guid.NewGuid().ToString();
        builder.ConfigureTestServices(services =>
        {
            services.RemoveAll<DbContextOptions<CostInsightsContext>>();
            services.RemoveAll<IDbContextOptionsConfiguration<CostInsightsContext>>();
            services.AddDbContext<CostInsightsContext>(options => options.UseInMemoryDatabase(database));
            services.AddScoped(_ => RetailPrices.Create());
        });
    }

    public void Fill(Action<CostInsightsContext> fill)
    {
        using var scope = Services.CreateScope();
        var context = scope.ServiceProvider.GetRequiredService<CostInsightsContext>();
        fill(context);
        context.SaveChanges();
    }

    public async Task<HttpClient> LogonAsync()
    {
        var client = CreateClient();
        var response = await client.PostAsync(FarmToken.LogonUri(FarmToken.Make(FarmKey)), null);
        response.EnsureSuccessStatusCode();
        return client;
    }
}

/// <summary>
/// Retail Prices of one managed disk meter per currency, answering IAzureManager.GetPrices.
/// </summary>
public class RetailPrices : DispatchProxy
{
    public static readonly Dictionary<string, decimal> PerCurrency = new() { ["USD"] = 2.00m, ["EUR"] = 1.70m, ["KWD"] = 0.61m };

    public static IAzureManager Create() => Create<IAzureManager, RetailPrices>();

    protected override object Invoke(MethodInfo targetMethod, object[] args)
    {
        if (targetMethod.Name != nameof(IAzureManager.GetPrices))
            throw new NotSupportedException(targetMethod.Name);

        string currency = Regex.Match((string)args[1], "currencyCode=(\\w+)").Groups[1].Value;
        return Task.FromResult(new List<AzurePrice> { new() { CurrencyCode = currency, RetailPrice = PerCurrency[currency] } });
    }
}

/// <summary>
/// Logon tokens as the RAS farm issues them: signed XML, zlib-compressed, base64.
/// </summary>
public static class FarmToken
{
    public static X509Certificate2 MakeKeyPair(string name)
    {
        using var rsa = RSA.Create(2048);
        var request = new CertificateRequest($"CN={name}", rsa, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
        return request.CreateSelfSigned(DateTimeOffset.UtcNow.AddDays(-1), DateTimeOffset.UtcNow.AddDays(1));
    }

    public static Farm Farm(X509Certificate2 key) => new() { Id = 1, Name = "farm", PublicKey = key.ExportCertificatePem() };

    public static string LogonUri(string token) => "api/Sessions/Logon?token=" + Uri.EscapeDataString(token);

    public static string Make(X509Certificate2 signer, long? expiryTime = null, string reference = "", Action<XmlDocument> afterSigning = null)
    {
        var xml = new XmlDocument { PreserveWhitespace = true };
        xml.LoadXml($"<Token><Claims Id=\"claims\"><SiteID>1</SiteID><Username>admin</Username><FarmGUID>{Guid.NewGuid()}</FarmGUID></Claims>" +
                    $"<ExpiryTime>{expiryTime ?? DateTimeOffset.UtcNow.AddMinutes(5).ToUnixTimeSeconds()}</ExpiryTime></Token>");

        var signedXml = new SignedXml(xml) { SigningKey = signer.GetRSAPrivateKey() };
        var signedReference = new Reference(reference);
        if (reference == "")
            signedReference.AddTransform(new XmlDsigEnvelopedSignatureTransform());
        signedXml.AddReference(signedReference);
        signedXml.ComputeSignature();
        xml.DocumentElement.AppendChild(xml.ImportNode(signedXml.GetXml(), true));
        afterSigning?.Invoke(xml);

        using var output = new MemoryStream();
        using (var zlib = new ZLibStream(output, CompressionLevel.Optimal, leaveOpen: true))
            zlib.Write(Encoding.UTF8.GetBytes(xml.OuterXml));
        return Convert.ToBase64String(output.ToArray());
    }
}
