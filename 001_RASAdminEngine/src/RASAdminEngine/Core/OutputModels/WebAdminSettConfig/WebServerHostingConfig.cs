/*
 * Route definitions that forward requests on "/perfmon/{url}" to an http downstream endpoint,
 * defaulting to host "Localhost" and port 3000. OcelotSettings keeps its first route in step with
 * a PerformanceMonitorSettings object and reports whether anything changed.
 */
using System.Collections.Generic;

namespace RASAdminEngine.Core.OutputModels.WebAdminSettConfig
{
	public class EndPoint
  {      
		public EndPoint() { }

		public EndPoint(string host)
		{
			Host = host;
		}
		public string Host { get; set; } = "Localhost";
		public uint Port { get; set; } = 3000;
  }
  public class Route
	{
		
		public Route()
		{
			DownstreamHostAndPorts = new List<EndPoint>();
		}

		public Route(string host) : this()
		{
			DownstreamHostAndPorts.Add(new EndPoint(host));
		}
		public List<EndPoint> DownstreamHostAndPorts {
			get; 
			set;
		}
    public string DownstreamPathTemplate {
			get; 
			set; } = "/perfmon/{url}";
    public string DownstreamScheme {
			get; 
			set; } = "http";
    public string UpstreamPathTemplate {
			get; 
			set; } = "/perfmon/{url}";

		/// <summary>
		/// Compares only the first endpoint's host, case-sensitively. On a difference the whole
		/// list is replaced by one endpoint on port 3000.
		/// </summary>
		public bool UpdateHost(string host)
		{
			if (DownstreamHostAndPorts == null)
				DownstreamHostAndPorts = new List<EndPoint>();
			if (DownstreamHostAndPorts.Count > 0)
			{
				var endPoint = DownstreamHostAndPorts[0];
				if (endPoint.Host == host)
					return false;
				DownstreamHostAndPorts.Clear();
			}

			DownstreamHostAndPorts.Add(new EndPoint(host));
			return true;
		}
	}
	public class OcelotSettings : List<Route>
  {
		/// <summary>
		/// Disabled settings clear every route; enabled settings add or update only the first
		/// route. Returns false for null input or when nothing changes.
		/// </summary>
		public bool UpdatePerfMonHost(PerformanceMonitorSettings perfMonSett)
		{
			if(perfMonSett == null)
				return false;
			if (perfMonSett.Enabled)
			{
				if(Count == 0)
				{
					Add(new Route(perfMonSett.Server));
					return true;
				}
				else
				{
					return this[0].UpdateHost(perfMonSett.Server);
				}			
			}
			else 
			{
				if(Count > 0)
				{
					Clear();
					return true;
				}
				else
					return false;
			}
		}
	}
}
