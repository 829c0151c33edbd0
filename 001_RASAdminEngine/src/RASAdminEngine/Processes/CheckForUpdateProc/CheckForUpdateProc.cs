/*
 * Checks for a newer product release. It builds the current version from the session and from
 * hard-coded major, minor and build numbers, then downloads an XML description for that major
 * version. The Product node of that XML fills a CheckForUpdate, and its advertised version is
 * compared with the current one. The CheckForUpdate object is returned when the advertised version
 * is newer, otherwise a plain message string.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Management.Automation;
using System.Net;
using System.Xml;
using Version = RASAdminEngine.Core.OutputModels.Version;

namespace RASAdminEngine.Processes.CheckForUpdateProc
{
  public class InvokeCheckForUpdateProcModel : BaseInputModel<CheckForUpdate>
  {
  }

  [SignalRCommand("Invoke", "CheckForUpdate",
    typeof(InvokeCheckForUpdateProc), typeof(InvokeCheckForUpdateProcModel), APIVersion.v5)]
  public class InvokeCheckForUpdateProc : BaseProcess<InvokeCheckForUpdateProcModel>
  {
    private readonly ListsProcessHelper ListsProcessHelper;

    public InvokeCheckForUpdateProc(Context context) : base(context)
    {
      ListsProcessHelper = new ListsProcessHelper(this.CurrentSession);
    }

    protected override object BeginProcess()
    {
      Version ver = new Version()
      {
        RASVersion = CurrentSession.GetVersion(),
        Major = Convert.ToUInt32("21", System.Globalization.CultureInfo.CurrentCulture),
        Minor = Convert.ToUInt32("2", System.Globalization.CultureInfo.CurrentCulture),
        Build = Convert.ToUInt32("27432", System.Globalization.CultureInfo.CurrentCulture),
        APIVersion = Handler.GetApiVersion(),
      };

      // The download address is the fixed prefix plus the current major number and ".0.xml", so
      // only releases in the current major line are checked.
      string URLfinal = BuildURL("https://download.vendor.example/ras/RAS_", ver);

      CheckForUpdate checkForUpdate = new CheckForUpdate();

      XmlDocument doc = ReadURL(URLfinal);
      XmlNode xmlNode = doc.SelectSingleNode("Product");
      // Fills checkForUpdate, including m_Version, from the downloaded Product node.
      checkForUpdate.Serialize(true, ref xmlNode);

      if (IsUpdateRequired(ver, checkForUpdate.m_Version))
        return checkForUpdate;
      else return "No Updates were found.";
    }

    private XmlDocument ReadURL(string Url)
    {
      // Network and HTTP failures from GetResponse propagate to the caller unhandled.
      HttpWebRequest webReq = WebRequest.Create(Url) as HttpWebRequest;
      WebResponse webRes = webReq.GetResponse();
      System.IO.Stream webstream1 = webRes.GetResponseStream();
      System.IO.StreamReader sr1 = new System.IO.StreamReader(webstream1, System.Text.Encoding.UTF8);
      string xmlStr1 = sr1.ReadToEnd();
      XmlDocument xmlDoc = new XmlDocument();
      // With no resolver, external entities and DTD references in the downloaded XML are not
      // fetched.
      xmlDoc.XmlResolver = null;
      xmlDoc.LoadXml(xmlStr1);
      return xmlDoc;
    }

    /// <summary>
    /// Compares major, then minor, then build. For example, with current 5.1.100, "5.2.50" returns
    /// true on the minor part and "5.1.90" returns false on the build. A version with two or fewer
    /// parts compares only its last part as the build.
    /// </summary>
    private bool IsUpdateRequired(Version ver, string versionToUpdate)
    {
      var parts = versionToUpdate.Split('.');
      var build = UInt32.Parse(parts.Last());
      if (parts.Length > 2)
      {
        var major = UInt32.Parse(parts[0]);
        var minor = UInt32.Parse(parts[1]);
        if (major != ver.Major)
          return major > ver.Major;
        if (minor != ver.Minor)
          return minor > ver.Minor;
      }
      if (ver.Build >= build)
        return false;
      return true;
    }

    private string BuildURL(string URL, Version ver)
    {
      // Appends the major number and ".0.xml" to the given prefix.
      URL = URL + ver.Major.ToString() + ".0.xml";
      return URL;
    }


  }
}
