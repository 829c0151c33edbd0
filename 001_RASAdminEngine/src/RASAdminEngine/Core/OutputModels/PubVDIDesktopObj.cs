/*
 * Describes one VDI desktop target, with its guest, template and provider, read from or written to
 * an XML node by Serialize.
 */
using System;
using System.Xml;

namespace RASAdminEngine.Core.OutputModels
{
	#region public class PubVDIDesktopObj : RASBaseGenericObj
	public class PubVDIDesktopObj : RASBaseGenericObj
	{
		public string VDIHostId { get; internal set; }
		public string VDIHostName { get; internal set; }
		public uint ProviderId { get; internal set; }
		public uint VDITemplateId { get; internal set; }
		public string ProviderName { get; internal set; }
		public VDIPubDesktopType Type { get; internal set; }

        public PubVDIDesktopObj()
        {

        }

		internal override void Serialize(bool bLoad, ref XmlNode parentNode)
		{

			// Property names differ from the stored keys. VDIHostId and VDIHostName use "GuestID"
			// and "GuestName", ProviderId and ProviderName use "HostID" and "HostName", and Type
			// uses "Typ".
			VDIHostId = RASSerialize.Property<string>(VDIHostId, bLoad, ref parentNode, "GuestID", true);
			VDIHostName = RASSerialize.Property<string>(VDIHostName, bLoad, ref parentNode, "GuestName", true);
			ProviderId = RASSerialize.Property<uint>(ProviderId, bLoad, ref parentNode, "HostID", true);
			VDITemplateId = RASSerialize.Property<uint>(VDITemplateId, bLoad, ref parentNode, "TemplateID", true);
			ProviderName = RASSerialize.Property<string>(ProviderName, bLoad, ref parentNode, "HostName", true);
			Type = RASSerialize.Property<VDIPubDesktopType>(Type, bLoad, ref parentNode, "Typ", true);
		}

		internal override string GetObjectTableDesc()
		{
			return NoTableDesc();
		}
	}
	#endregion public class PubVDIDesktopObj : RASBaseGenericObj
}
