/*
 * Models a Windows device group and its settings: drives, print screen, desktop replacement, kiosk
 * mode, the admin password, firewall inbound ports and shadow authorization. Serialize maps each
 * property to its stored key, splitting the inbound ports on ';'. ToString joins the ports back
 * into that same ';' form.
 */
using System.Collections.Generic;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.OutputModels.Host;
using RASSerializeLib.Interfaces;
using System.Xml;

namespace RASAdminEngine.Core.OutputModels.WinDeviceGroup
{
    public class WinDeviceGroup : RASListObj
    {
        [FormatTableView(0, 6)]
        public uint SiteId { get => m_SiteId; internal set => m_SiteId = value; }

        [FormatTableView(2, 18)]
        public string Name { get => m_Name; internal set => m_Name = value; }

        [FormatTableView(3, 30)]
        public string Description { get; internal set; }

        /// <summary>
        /// Several flags here carry the "Inverted" note, so the stored and shown meanings must be
        /// kept straight when changing them.
        /// </summary>
        public bool DisableRemovableDrives { get; internal set; }  // Inverted!

        public bool DisablePrintScreen { get; internal set; } // Inverted!

        public bool ReplaceDesktop { get; internal set; }

        public bool KioskMode { get; internal set; } // Inverted!
        public bool UseClientAsDesktop { get; internal set; }  // Inverted!

        /// <summary>
        /// Created in the constructor because Serialize calls it directly; it uses its own password
        /// and buffer-size keys.
        /// </summary>
        internal SecurePasswordKey AdminModePassword { get; set; }

        public bool EnableFirewall { get; internal set; }

        /// <summary>
        /// Replaced on each load by the parsed list; the constructor's empty list keeps Serialize
        /// and ToString off null.
        /// </summary>
        public List<WinDeviceGroupInboundPort> InboundPorts { get; internal set; }

        public bool RequestAuthorization { get; internal set; } // Inverted!

        // Shadow
        internal bool Enabled { get; set; }

        internal string MAC { get; set; }

        internal uint OStype { get; set; }

        // Shadowed fields are used to desribe inbound ports.
        internal string OutboundPorts { get; set; }


        /// <summary>
        /// Both reference members are created here so Serialize and ToString can use them without
        /// null checks.
        /// </summary>
        public WinDeviceGroup()
        {
            AdminModePassword = new SecurePasswordKey();
            InboundPorts = new List<WinDeviceGroupInboundPort>();
        }

        internal override string GetObjectTableDesc()
        {
            return "Windows Device Groups";
        }

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            // The group name is stored under the "RD_SYSTEM_HOST_NAME" key.
            Name = RASSerialize.Property<string>(Name, bLoad, ref parentNode, "RD_SYSTEM_HOST_NAME");
            Description = RASSerialize.Property<string>(Description, bLoad, ref parentNode, "Description");
            DisableRemovableDrives = RASSerialize.Property<bool>(DisableRemovableDrives, bLoad, ref parentNode, "DisableRemovableDrive");
            DisablePrintScreen = RASSerialize.Property<bool>(DisablePrintScreen, bLoad, ref parentNode, "DisablePrntScreen");
            ReplaceDesktop = RASSerialize.Property<bool>(ReplaceDesktop, bLoad, ref parentNode, "RepDsktp");
            KioskMode = RASSerialize.Property<bool>(KioskMode, bLoad, ref parentNode, "Kiosk");
            UseClientAsDesktop = RASSerialize.Property<bool>(UseClientAsDesktop, bLoad, ref parentNode, "ClntDsktp");
            AdminModePassword.Serialize(bLoad, ref parentNode, "LclAdminPW", "PWBuffSize");
            EnableFirewall = RASSerialize.Property<bool>(EnableFirewall, bLoad, ref parentNode, "FWSetts");
            // The ports are a single ';' separated text value, and each part is turned into a
            // WinDeviceGroupInboundPort.
            InboundPorts = RASSerialize.ParseObjectCSVList(InboundPorts, bLoad, ref parentNode, "InboundPorts", delimiter: ';');
            RequestAuthorization = RASSerialize.Property<bool>(RequestAuthorization, bLoad, ref parentNode, "ConfrmShdw");

            // Shadow
            Enabled = RASSerialize.Property<bool>(Enabled, bLoad, ref parentNode, "Enabled");
            MAC = RASSerialize.Property<string>(MAC, bLoad, ref parentNode, "MAC");
            OStype = RASSerialize.Property<uint>(OStype, bLoad, ref parentNode, "OSType");
            // Shadowed fields
            OutboundPorts = RASSerialize.Property<string>(OutboundPorts, bLoad, ref parentNode, "OutboundPorts");
        }

        // Not needed
        internal override void LoadOverriddenSetings(IRemoteSettings session) { }
    
        // Shadow
        internal override uint GetDBTableID()
        {
            return (uint)RASObject.WinDeviceGroup;
        }

        /// <summary>
        /// Appends each inbound port's text followed by ';', so ports "a" and "b" give "a;b;" and
        /// an empty list gives "".
        /// </summary>
        public override string ToString()
        {
            string outboundPorts = "";
            foreach (var item in InboundPorts)
            {
                outboundPorts += item.ToString() + ";";
            }
            return outboundPorts;
        }
    }
}
