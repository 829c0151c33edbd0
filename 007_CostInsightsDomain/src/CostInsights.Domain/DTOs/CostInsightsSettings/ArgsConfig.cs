/*
 * Log sink arguments bound to the JSON keys path and outputTemplate. They default to a log file
 * under ProgramData and a template with timestamp, three-letter level, job ID, message and
 * exception.
 */
using Newtonsoft.Json;

namespace CostInsights.Domain.DTOs.CostInsightsSettings
{
	public class ArgsConfig
	{
		/// <summary>
		/// The %ProgramData% token stays unexpanded in this default string.
		/// </summary>
		[JsonProperty("path")]
		public string Path { get; set; } = @"%ProgramData%\Parallels\RASLogs\CostInsights\CostInsightService.log";
		[JsonProperty("outputTemplate")]
		public string OutputTemplate { get; set; } =
			"[{Timestamp:yyyy-MM-dd HH:mm:ss} {Level:u3}] (JID:{JobId}) {Message:lj}{NewLine}{Exception}";
	}
}
