/*
 * One version of a gallery image. Serialize maps AzureId, Version and Location to the AzureID,
 * Versions and location children. AVDGalleryImageInternal keeps these objects in its m_Versions
 * list.
 */
using RASSerializeLib.Interfaces;
using System;
using System.Xml;

namespace RASAdminEngine.Core.OutputModels.AVD
{
    public class AVDImageVersion : RASBaseGenericObj
    {
        public string Version { get; internal set; }
        public string Location { get; internal set; }
        public string AzureId { get; internal set; }

        internal override string GetObjectTableDesc()
        {
            return "AVD Image Version";
        }
        internal override void LoadOverriddenSetings(IRemoteSettings session) { }
        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            AzureId = RASSerialize.Property(AzureId, bLoad, ref parentNode, "AzureID");
            Version = RASSerialize.Property(Version, bLoad, ref parentNode, "Versions");
            Location = RASSerialize.Property(Location, bLoad, ref parentNode, "location");
        }
    }
}
