/*
 * Models one multi-factor authentication provider entry and picks its concrete subclass when it is
 * deserialized. Serialize reads or writes the shared fields (name, description, enabled flag,
 * type, default-criteria flag, criteria) on the entry's own node; subclasses call it first and
 * then handle their own child node. After loading, LoadOverriddenSetings can swap the loaded
 * criteria for the defaults of the entry's site. MFASubTypeResolver reads the MFAType identifier
 * from JSON ("type") or XML ("Type") and turns it into an MFADeepnet, MFASafenet, MFARadius,
 * MFATOTP or MFAEmailOTP instance.
 */
using Newtonsoft.Json;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.OutputModels.Assignment.Criteria;
using RASAdminEngine.Core.Process;
using RASSerializeLib.Interfaces;
using System.Xml;

namespace RASAdminEngine.Core.OutputModels.MFA
{
    public class MFA : RASListObj
    {
        [FormatTableView(2, 18)]
        public string Name
        {
            get { return m_Name; }
            internal set { m_Name = value; }
        }
        [FormatTableView(0, 8)]
        public uint SiteId
        {
            get { return m_SiteId; }
            set { m_SiteId = value; }
        }
        public string Description { get; internal set; }
        [FormatTableView(3, 8)]
        public bool Enabled { get; internal set; }
        [FormatTableView(4, 24)]
        public MFAType Type { get; internal set; }
        public bool InheritDefaultCriteriaSettings { get; internal set; }

        public MFACriteria Criteria { get; internal set; }

        public MFA() : base()
        {
            // Criteria must never be null, because Serialize calls Criteria.Serialize without
            // checking it.
            Criteria = new MFACriteria();
        }

        //Used to know which DB table we need to get for the ID list
        internal override uint GetDBTableID() { return 95; } //MFA
        //Formatting functions - a description is all we need
        internal override string GetObjectTableDesc() { return "Multi Factor Authentication"; }

        //If custom load requires session (ie. Due to sub-objects needing to be loaded), provide it here
        internal override void LoadOverriddenSetings(IRemoteSettings session)
        {
            // The default-settings object is created in every case but is only filled from the
            // session when the entry inherits default criteria.
            MFADefaultSettings def = new MFADefaultSettings();
            // If the entry does not inherit defaults, Criteria keeps whatever Serialize loaded for
            // it.
            if (InheritDefaultCriteriaSettings)
            {
                ListsProcessHelper listsProcessHelper = new ListsProcessHelper(session);

                listsProcessHelper.GetDefaultListObject(def, m_SiteId, false, false);
            }

            if (def != null && InheritDefaultCriteriaSettings)
                Criteria = def.GetDefCriteriaSettings();
        }

        /// <summary>
        /// Each line assigns back the result of RASSerialize.Property, so one method serves both
        /// loading and saving, and bLoad picks the direction.
        /// </summary>
        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            Name = RASSerialize.Property(Name, bLoad, ref parentNode, "Name", true);
            Description = RASSerialize.Property(Description, bLoad, ref parentNode, "Description", true);
            Enabled = RASSerialize.Property(Enabled, bLoad, ref parentNode, "Enabled", true);
            // The XML name "Type" here must match the key that GetXMLIdentifiers registers. The
            // resolver reads it to choose the subclass.
            Type = RASSerialize.Property(Type, bLoad, ref parentNode, "Type", true);

            //We need to let settings know that custom criteria is currently enabled
            InheritDefaultCriteriaSettings = RASSerialize.Property(InheritDefaultCriteriaSettings, bLoad, ref parentNode, "UseDefaultRestrictionSettings", true);

            //This will get saved in the [Criteria]    
            Criteria.Serialize(bLoad, ref parentNode);
        }
    }

    public class MFASubTypeResolver : SubTypeResolver
    {
        public override RASSerilazableObj GetSubType(RASSerializeLib.IdentifierExtractor identifierExtractor)
        {
            // With nothing to inspect, the resolver falls back to a plain MFA rather than a
            // subtype.
            if (identifierExtractor == null || identifierExtractor.data == null)
                return new MFA();

            var identifiers = identifierExtractor.GetIdentifiers(this);
            MFAType type = (MFAType)GetValueFromDictionary(identifiers, typeof(MFAType));
            // Returns null for any MFAType that GetMFASubType has no case for.
            return GetMFASubType(type);
        }

        public override System.Collections.Generic.Dictionary<System.Type, string> GetJsonIdentifiers()
        {
            var dict = new System.Collections.Generic.Dictionary<System.Type, string>();
            // The JSON key is lower-case "type" and the XML key is "Type". Each serializer looks
            // up its own spelling.
            dict.Add(typeof(MFAType), "type");

            // The dictionary is also stored in the inherited identifiers field before it is
            // returned.
            identifiers = dict;
            return identifiers;
        }

        public override System.Collections.Generic.Dictionary<System.Type, string> GetXMLIdentifiers()
        {
            var dict = new System.Collections.Generic.Dictionary<System.Type, string>();
            dict.Add(typeof(MFAType), "Type");

            identifiers = dict;
            return identifiers;
        }

        /// <summary>
        /// Several enum values share one class. Every RADIUS-based variant becomes MFARadius, and
        /// every TOTP variant becomes MFATOTP.
        /// </summary>
        public static MFA GetMFASubType(MFAType type)
        {
            switch (type)
            {
                case MFAType.Deepnet:
                    return new MFADeepnet();
                case MFAType.SafeNet:
                    return new MFASafenet();
                case MFAType.Radius:
                case MFAType.AzureRadius:
                case MFAType.DuoRadius:
                case MFAType.FortiRadius:
                case MFAType.TekRadius:
                    return new MFARadius();
                case MFAType.GAuthTOTP:
                case MFAType.TOTP:
                case MFAType.MicrosoftTOTP:
                    return new MFATOTP();
                case MFAType.EmailOTP:
                    return new MFAEmailOTP();
                // Unlike the null-extractor case in GetSubType, an unmapped type yields null here,
                // not a base MFA.
                default:
                    return null;
            }
        }
    }
}
