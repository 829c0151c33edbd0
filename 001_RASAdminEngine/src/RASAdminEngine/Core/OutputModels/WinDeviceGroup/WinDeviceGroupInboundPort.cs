/*
 * An inbound port rule stored as a three-element uint list in the order port, protocol, profile.
 * Port, Protocol and Profile read and write fixed indices of that list. Serialize moves the whole
 * list through RASSerialize.ParseUInt32CSVList as a colon-separated value under "InboundPorts".
 */
using System.Collections.Generic;
using System.Xml;
using RASAdminEngine.Core.Attributes;
using RASSerializeLib;

namespace RASAdminEngine.Core.OutputModels.WinDeviceGroup
{
  public class WinDeviceGroupInboundPort : RASBaseGenericObj
  {
    [FormatTableView(0, 18)]
    public uint Port
    {
      get { return InboundPortList[0]; }
      internal set { InboundPortList[0] = value; }
    }

    [FormatTableView(1, 18)]
    public Protocol Protocol
    {
      get { return (Protocol) InboundPortList[1]; }
      internal set { InboundPortList[1] = (uint) value; }
    }

    [FormatTableView(2, 18)]
    public Profile Profile
    {
      get { return (Profile) InboundPortList[2]; }
      internal set { InboundPortList[2] = (uint) value; }
    }

    internal List<uint> InboundPortList { get; set; }

    public WinDeviceGroupInboundPort()
    {
      InboundPortList = new List<uint> {0, 0, 0};
    }

    public WinDeviceGroupInboundPort(uint port, Protocol protocol, Profile profile)
    {
      // The list must exist before the property setters run, since they index into it.
      InboundPortList = new List<uint> {0, 0, 0};
      Port = port;
      Protocol = protocol;
      Profile = profile;
    }

    internal override string GetObjectTableDesc()
    {
      return "Windows Device Group - Inbound Port";
    }

    internal override void Serialize(bool bLoad, ref XmlNode parentNode)
    {
      // Before saving, a profile equal to Domain, Private and Public combined is rewritten as
      // Profile.All on this object itself.
      if (!bLoad && Profile == (Profile.Domain | Profile.Private | Profile.Public)) Profile = Profile.All;

      InboundPortList = RASSerialize.ParseUInt32CSVList(InboundPortList, bLoad, ref parentNode, "InboundPorts",
        ':');
    }

    internal override void LoadOverriddenSetings(IRemoteSettings session)
    {
    }

    public override string ToString()
    {
      // Applies the same Profile.All rewrite, then writes the three numbers each followed by a
      // colon, so port 3389 gives a string that starts with "3389:" and ends with a colon.
      if (Profile == (Profile.Domain | Profile.Private | Profile.Public)) Profile = Profile.All;

      return Port + ":" + (uint) Protocol + ":" + (uint) Profile + ":";
    }
  }
}
