/*
 * Registers the EF Core SQL Server context used for cost insights data, resolving the connection
 * string once, at registration time. On Windows, reporting setup values in the registry can
 * replace the "HistoricalDatabase" configuration entry with a generated integrated-security
 * string. A missing or blank string throws during registration, not on first query.
 */
using CostInsights.Infrastructure.Interfaces;
using CostInsights.Infrastructure.Persistency;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.IdentityModel.Tokens;
using Microsoft.Win32;
using Serilog;

namespace CostInsights.Infrastructure.DependencyInjection;

public static class MSSQLExtensions
{
	public static void AddCostInsightsDB(
		this IServiceCollection services,
		IConfiguration configuration)
	{
		services.AddScoped<ICIDbContext, CostInsightsContext>();

		var connectionString = GetConnectionString(configuration);

		// Both the context and its options are scoped, so each scope gets its own options
		// instance.
		services.AddDbContext<CostInsightsContext>(options => options.UseSqlServer(connectionString), contextLifetime: ServiceLifetime.Scoped, optionsLifetime: ServiceLifetime.Scoped);
	}

	private static string GetConnectionString(IConfiguration configuration)
	{
		Log.Verbose("Attempting to retrieve connection string from appsettings.");

		// Null when the configuration has no such entry.
		string connectionString = configuration.GetConnectionString("HistoricalDatabase");

		if (OperatingSystem.IsWindows())
		{
			Log.Verbose("Attempting to retrieve connection string from registry for Windows OS.");
			RegistryKey configurationKey = Registry.LocalMachine.OpenSubKey("Software\\Wow6432Node\\Parallels\\Setup\\RASREPORTING");
			var dbInstance = (string?)configurationKey?.GetValue("DBInstance");
			Log.Verbose("Registry value for DBInstance: {DBInstance}", dbInstance);
			var sqlIpAddress = (string?)configurationKey?.GetValue("SQLIPAddress");
			Log.Verbose("Registry value for SQLIpAddress: {SQLIpAddress}", sqlIpAddress);

			// Configuration wins only when both registry values are null or empty and it has a
			// value; any registry value forces the generated string.
			if (dbInstance.IsNullOrEmpty() && sqlIpAddress.IsNullOrEmpty() && !connectionString.IsNullOrEmpty())
			{
				return connectionString;
			}

			// For example, DBInstance "X" with no SQLIPAddress gives "Server=Localhost\X".
			dbInstance ??= "RASREPORTING";
			sqlIpAddress ??= "Localhost";

			connectionString = $"Server={sqlIpAddress}\\{dbInstance};Database=RASReporting;Trusted_Connection=True;TrustServerCertificate=true;";
		}

		Log.Verbose("Connection string resolved.");

		// Reached mostly off Windows, since the Windows branch always builds a non-empty string.
		if (string.IsNullOrWhiteSpace(connectionString))
		{
			throw new InvalidOperationException(
				"Connection string 'HistoricalDatabase' not found.");
		}

		return connectionString;
	}
}
