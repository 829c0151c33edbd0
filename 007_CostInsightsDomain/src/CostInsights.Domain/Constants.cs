/*
 * Shared constants: rounding precision, first day of the week, the date format for file names,
 * configuration keys for the historical database, and registry locations.
 */
using System;

namespace CostInsights.Domain
{
	public static class Constants
	{
		/// <summary>
		/// Six places, so 1.23456789 rounded to this precision becomes 1.234568.
		/// </summary>
		public const int RoundingDecimals = 6;
		public const DayOfWeek StartOfWeek = DayOfWeek.Monday;

		/// <summary>
		/// A four-digit year, then month and day, joined by hyphens; names in this format sort
		/// chronologically as plain text.
		/// </summary>
		public const string FileNameDateFormat = "yyyy-MM-dd";
		public const string UseHistoricalDBKey = "UseHistoricalDB";
		public const string ConnectionStringKey = "HistoricalDatabase";

		/// <summary>
		/// Both registry paths sit under Wow6432Node, the 32-bit view of the registry on 64-bit
		/// Windows.
		/// </summary>
		public const string RASReportingRegistryPath = @"Software\Wow6432Node\Elratix\Setup\RASREPORTING";
		public const string CIRegistryPath = @"Software\Wow6432Node\Elratix\Setup\CostInsights";
		public const string CIRegistryValueName = "InstalledOn";
	}
}
