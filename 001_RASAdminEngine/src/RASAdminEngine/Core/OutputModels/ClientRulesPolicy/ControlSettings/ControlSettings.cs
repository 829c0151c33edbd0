/*
 * Groups the three control settings pages. Unlike the other pages it has no Enabled flag of its
 * own. The constructor creates each page, and Serialize passes the same RootNode and parentNode to
 * Connections, Credentials and ImportExport, in that order.
 */
using RASSerializeLib;
using RASAdminEngine.Core.OutputModels.ClientRulesPolicy.Session.Display;
using System;

namespace RASAdminEngine.Core.OutputModels.ClientRulesPolicy.ControlSettings
{
    public class ControlSettings : RASBaseGenericObj
    {
        /// <summary>
        /// The property is named ControlSettingsConnections rather than Connections, so its name
        /// differs from its type's name.
        /// </summary>
        public Connections ControlSettingsConnections { get; internal set; }
        public Credentials Credentials { get; internal set; }
        public ImportExport ImportExport { get; internal set; }

        public ControlSettings()
        {
            ControlSettingsConnections = new Connections();
            Credentials = new Credentials();
            ImportExport = new ImportExport();
        }

        internal void Serialize(bool bLoad, ref System.Xml.XmlNode RootNode, ref System.Xml.XmlNode parentNode)
        {
            ControlSettingsConnections.Serialize(bLoad, ref RootNode, ref parentNode);
            Credentials.Serialize(bLoad, ref RootNode, ref parentNode);
            ImportExport.Serialize(bLoad, ref RootNode, ref parentNode);
        }
        internal override string GetObjectTableDesc()
        {
            return "RAS Client Policy - Control Settings";
        }
        /// <summary>
        /// Not supported: the child pages need RootNode, which only the other overload passes on.
        /// </summary>
        internal override void Serialize(bool bLoad, ref System.Xml.XmlNode parentNode)
        {
            throw new NotSupportedException();
        }
    }
}
