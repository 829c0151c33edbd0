/*
 * Models the entries that make up a VDI host pool and picks the right entry class when one is
 * deserialized. The base member stores ID, name, type and provider ID; each subclass fixes its
 * Type in the constructor, and the Host and NativePool kinds add fields after the base fields. The
 * resolver reads the "Typ" identifier from incoming data, casts it to VDIHostPoolMemberType and
 * creates the matching empty subclass, which then fills itself through Serialize.
 */
using System;
using System.Collections.Generic;
using RASSerializeLib.Interfaces;
using System.Xml;

namespace RASAdminEngine.Core.OutputModels
{
    public class VDIHostPoolMember : RASBaseGenericObj
    {
        public uint Id { get; internal set; }
        public string Name { get; internal set; }

        public VDIHostPoolMemberType Type { get; internal set; }
        public uint ProviderId { get; internal set; }


        public VDIHostPoolMember()
        {
        }

        internal override string GetObjectTableDesc()
        {
            return "VDI Host Pool Member";
        }

        /// <summary>
        /// The "Typ" key here is the same key the resolver uses to choose the subclass, so the two
        /// must stay in step.
        /// </summary>
        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            Id = RASSerialize.Property<uint>(Id, bLoad, ref parentNode, "ID");
            Name = RASSerialize.Property<string>(Name, bLoad, ref parentNode, "Name");
            Type = RASSerialize.Property(Type, bLoad, ref parentNode, "Typ");
            // The provider ID is stored under the "Servers" key.
            ProviderId = RASSerialize.Property<uint>(ProviderId, bLoad, ref parentNode, "Servers");
        }

        /// <summary>
        /// Members have no inherited settings to resolve, so this is a no-op.
        /// </summary>
        internal override void LoadOverriddenSetings(IRemoteSettings session) { }
    }

    /// <summary>
    /// Adds no fields: the type value alone marks the member as every host of the provider named by
    /// ProviderId.
    /// </summary>
    public class VDIHostPoolMemberAllHostsInProvider : VDIHostPoolMember
    {
        public VDIHostPoolMemberAllHostsInProvider()
        {
            Type = VDIHostPoolMemberType.AllHostsInProvider;
        }

        internal override string GetObjectTableDesc()
        {
            return $"VDI Host Pool Member (All Hosts In Provider)";
        }
    }

    public class VDIHostPoolMemberHost : VDIHostPoolMember
    {
        public string VMId { get; internal set; }

        public uint VDITemplateId { get; internal set; }

        public string VDINPoolID { get; internal set; }


        public VDIHostPoolMemberHost()
        {
            Type = VDIHostPoolMemberType.Host;
        }

        internal override string GetObjectTableDesc()
        {
            return $"VDI Host Pool Member (Guest)";
        }

        /// <summary>
        /// The base fields are handled first, then the template ID, VM ID and native pool ID under
        /// "TID", "GID" and "NPID".
        /// </summary>
        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            base.Serialize(bLoad, ref parentNode);
            VDITemplateId = RASSerialize.Property<uint>(VDITemplateId, bLoad, ref parentNode, "TID");
            VMId = RASSerialize.Property<string>(VMId, bLoad, ref parentNode, "GID");
            VDINPoolID = RASSerialize.Property<string>(VDINPoolID, bLoad, ref parentNode, "NPID");
        }
    }

    public class VDIHostPoolMemberNativePool : VDIHostPoolMember
    {
        public string NativePoolId { get; internal set; }
        public VDIHostPoolMemberNativePool()
        {
            Type = VDIHostPoolMemberType.NativePool;
        }
        internal override string GetObjectTableDesc()
        {
            return $"VDI Host Pool Member (Native Pool)";
        }

        /// <summary>
        /// Uses the same "NPID" key as the Host member, but stores it in NativePoolId.
        /// </summary>
        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            base.Serialize(bLoad, ref parentNode);
            NativePoolId = RASSerialize.Property<string>(NativePoolId, bLoad, ref parentNode, "NPID");
        }
    }

    /// <summary>
    /// The resolver class of the VDIHostPoolMember types (Host||NativePool||AllHostsInProvider)
    /// taking care of the Json/xml Serializers
    /// </summary>
    public class VDIHostPoolMembersSubTypeResolver : SubTypeResolver
    {

        /// <summary>
        /// Returns null when the extractor or its data is missing, before any identifier lookup.
        /// </summary>
        public override RASSerilazableObj GetSubType(RASSerializeLib.IdentifierExtractor identifierExtractor)
        {
            if (identifierExtractor == null || identifierExtractor.data == null)
                return null;
            Dictionary<Type, uint> identifiers = identifierExtractor.GetIdentifiers(this);
            // The identifier stored for the VDIHostPoolMemberType key is cast straight to the
            // enum.
            VDIHostPoolMemberType type = (VDIHostPoolMemberType)GetValueFromDictionary(identifiers, typeof(VDIHostPoolMemberType));
            return GetVDIHostPoolMemberSubType(type);
        }

        /// <summary>
        /// JSON uses the same key map as XML.
        /// </summary>
        public override Dictionary<Type, string> GetJsonIdentifiers()
        {
            return GetXMLIdentifiers();
        }

        /// <summary>
        /// Rebuilds the map on every call and stores it in the base identifiers field before
        /// returning it.
        /// </summary>
        public override Dictionary<Type, string> GetXMLIdentifiers()
        {
            // Json and xml identify the sub type with the same key(name)
            var identifiers = new Dictionary<Type, string>
            {
                { typeof(VDIHostPoolMemberType), "Typ" }
            };
            base.identifiers = identifiers;
            return base.identifiers;
        }

        /// <summary>
        /// Each known type gets a new empty instance of its subclass; any other value returns null,
        /// so callers must handle a null result.
        /// </summary>
        public static VDIHostPoolMember GetVDIHostPoolMemberSubType(VDIHostPoolMemberType type)
        {
            switch (type)
            {
                case VDIHostPoolMemberType.AllHostsInProvider:
                    return new VDIHostPoolMemberAllHostsInProvider();
                case VDIHostPoolMemberType.Host:
                    return new VDIHostPoolMemberHost();
                case VDIHostPoolMemberType.NativePool:
                    return  new VDIHostPoolMemberNativePool();
                default:
                    return null;
            }
        }
    }
}
