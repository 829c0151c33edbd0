/*
 * Adds a command, its arguments, a working folder and a list of customization variables to the
 * pushed-credentials provider. These are serialized after the base fields.
 */
using RASAdminEngine.Core.Attributes;
using RASSerializeLib;
using System;
using System.Collections.Generic;
using System.Xml;

namespace RASAdminEngine.Core.OutputModels.Provider
{
    public class CustomProvider : ProviderVDIPushCredentials
    {
        public CustomProviderVersion Version
        {
            get => (CustomProviderVersion)m_Version;
            internal set => m_Version = (uint)value;
        }
        public string Arguments { get; internal set; }
        public string Command { get; internal set; }
        public string Workdir { get; internal set; }
        public List<CustomizationVariable> Variables { get; internal set; }

        /// <summary>
        /// Variables must exist before Serialize runs, because the list object itself is passed in
        /// and filled or written in place, never reassigned.
        /// </summary>
        public CustomProvider() : base() => Variables = new List<CustomizationVariable>();

        public override ProviderMajorType GetHypervisorType() => ProviderMajorType.Custom;

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            base.Serialize(bLoad, ref parentNode);
            Command = RASSerialize.Property(Command, bLoad, ref parentNode, "Command");
            Arguments = RASSerialize.Property(Arguments, bLoad, ref parentNode, "Arguments");
            Workdir = RASSerialize.Property(Workdir, bLoad, ref parentNode, "WorkDir");
            // The variables map to the CustomSettings/item_0 path, with the item counter starting
            // at 0.
            RASSerialize.List(Variables, bLoad, ref parentNode, "CustomSettings/item_0", initCounter: 0);
        }
    }
}
