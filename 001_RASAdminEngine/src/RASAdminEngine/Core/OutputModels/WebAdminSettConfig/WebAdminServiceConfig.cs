/*
 * Configuration for the web administration service, with WebConsole, REST, RASServer and Session
 * sections, each created by the constructor. ShouldRestart compares only WebConsole and REST, so
 * edits to the server list or session values never request a restart. RASServerConfig keeps the
 * server list as one LicenseServer plus a list of secondaries and converts it to and from a
 * comma-separated string under a lock.
 */
using System;
using System.Collections.Generic;
using RASSerializeLib;
using System.Xml;

namespace RASAdminEngine.Core.OutputModels.WebAdminSettConfig
{
	public class WebAdminServiceConfig : RASBaseGenericObj
	{
		public WebAdminServiceConfig()
		{
			WebConsole = new WebConsoleConfig();
			REST = new RESTConfig();
			RASServer = new RASServerConfig();
			Session = new SessionConfig();
		}

		public WebConsoleConfig WebConsole { get; set; }
		public RESTConfig REST { get; set; }
		public RASServerConfig RASServer { get; set; }
		public SessionConfig Session { get; set; }

		internal bool ShouldRestart(WebAdminServiceConfig other)
    {
      if (WebConsole.CompareTo(other.WebConsole) != 0)
        return true;
      if (REST.CompareTo(other.REST) != 0)
        return true;
      return false;
    }

    internal override string GetObjectTableDesc()
    {
      return "RAS Web Administration Service configuration";
    }

    internal override void Serialize(bool bLoad, ref XmlNode parentNode)
    {
    }
  }
	public class WebConsoleConfig : RASBaseGenericObj
	{
		internal override string GetObjectTableDesc()
    {
      return "Web Console Config";
    }

    internal override void Serialize(bool bLoad, ref XmlNode parentNode)
    {
    }

    public bool Enable { get; set; } = true;
    public string BasePath { get; set; } = "console";
		public uint PollingInterval { get; set; } = 60;
	}
	public class RESTConfig : RASBaseGenericObj
	{
    internal override string GetObjectTableDesc()
    {
      return "REST Config";
    }

    internal override void Serialize(bool bLoad, ref XmlNode parentNode)
    {
    }

    public bool Enable { get; set; } = true;
	}
	public class RASServerConfig : RASBaseGenericObj
  {
    /// <summary>
    /// The lock is static, so it guards all RASServerConfig instances together rather than each one
    /// separately.
    /// </summary>
    private static readonly object objLock = new object();
		public List<string> SecondaryServers { get; set; }
    public string LicenseServer { get; set; } = null;

    public RASServerConfig()
    {
      SecondaryServers = new List<string>();
    }

    /// <summary>
    /// Joins the license server and secondaries with commas. LicenseServer "a" with secondaries
    /// ["b", "c"] gives "a,b,c"; a null LicenseServer with no secondaries returns null.
    /// </summary>
    public string GetRASServers()
    {
      string result;
      lock (objLock)
      {
        result = LicenseServer;
        foreach (string secondaryServer in SecondaryServers)
          result = result + "," + secondaryServer;
      }

      return result;
    }

    /// <summary>
    /// The first comma-separated entry becomes LicenseServer and the rest replace the secondaries.
    /// Entries are not trimmed, so "a, b" stores " b". Empty input throws before the lock is taken.
    /// </summary>
    public void SetRASServers(string servers)
    {
      if (string.IsNullOrEmpty(servers))
        throw new Exceptions.RASOperationException(Exceptions.ErrorCode.AdminEngine_InvalidData,
          ResourceName.IDS_EMPTY_BROKER_LIST);
      lock (objLock)
      {
        string[] brokerList = servers.Split(new[] {','});
        LicenseServer = brokerList[0];
        SecondaryServers.Clear();
        for (int i = 1; i < brokerList.Length; i++)
          SecondaryServers.Add(brokerList[i]);
      }
    }

    /// <summary>
    /// Moves the current license server to the front of the secondaries, promotes the given address
    /// and drops any secondary equal to it, ignoring case. Primary "a" with ["b", "c"], promoting
    /// "b", gives primary "b" with ["a", "c"]. The list is rebuilt and swapped in rather than
    /// edited in place.
    /// </summary>
    public void UpdateLicensingServer(string promotedBrokerIP)
    {
      lock (objLock)
      {
        List<string> secondaryServers = new List<string>{LicenseServer};
        LicenseServer = promotedBrokerIP;
        foreach (string secondaryServer in SecondaryServers)
        {
          if (string.Compare(secondaryServer, promotedBrokerIP, StringComparison.CurrentCultureIgnoreCase) != 0)
            secondaryServers.Add(secondaryServer);
        }

        SecondaryServers = secondaryServers;
      }
    }

    internal override string GetObjectTableDesc()
    {
      return "RAS Server Config";
    }

    internal override void Serialize(bool bLoad, ref XmlNode parentNode)
    {
    }
  }

	public class SessionConfig : RASBaseGenericObj
	{
		public uint Expire { get; set; } = 30;
		public uint DisconnectDelay { get; set; } = 5;
		internal override string GetObjectTableDesc()
    {
      return "Session Config";
    }

    internal override void Serialize(bool bLoad, ref XmlNode parentNode)
    {
    }
  }
}
