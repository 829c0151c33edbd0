/*
 * Picks the concrete published-item class to create during deserialization, based on the item's
 * type value. The identifier methods tell the extractor where that value lives: "type" in JSON and
 * Global/Data/Type in XML. GetSubType reads the value back and maps it to a new, empty instance.
 */
using RASSerializeLib;
using System;
using System.Collections.Generic;

namespace RASAdminEngine.Core.OutputModels
{
	#region public class PubItemSubTypeResolver : SubTypeResolver
	public class PubItemSubTypeResolver : SubTypeResolver
	{
		public override RASSerilazableObj GetSubType(RASSerializeLib.IdentifierExtractor identifierExtractor)
		{
			// A null extractor, or one without data, yields null; so does a type value with no
			// matching case.
			if (identifierExtractor == null || identifierExtractor.data == null)
				return null;
			Dictionary<Type, uint> identifiers = identifierExtractor.GetIdentifiers(this);
			RASPubObject type = (RASPubObject)GetValueFromDictionary(identifiers, typeof(RASPubObject));
			return GetPubItemSubType(type);
		}

        /// <summary>
        /// Each call builds a fresh map, stores it in the inherited identifiers field and returns
        /// it, so the most recent call decides which paths that field holds.
        /// </summary>
        public override Dictionary<Type, string> GetJsonIdentifiers()
        {
            Dictionary<Type, string> tempDictionary = new Dictionary<Type, string>();
            tempDictionary.Add(typeof(RASPubObject), "type");
            identifiers = tempDictionary;
            return identifiers;
        }

        public override Dictionary<Type, string> GetXMLIdentifiers()
        {
            Dictionary<Type, string> tempDictionary = new Dictionary<Type, string>();
            tempDictionary.Add(typeof(RASPubObject), "Global/Data/Type");
            identifiers = tempDictionary;
            return identifiers;
        }

        /// <summary>
        /// Returns a new instance on each call. LocalApp maps to the class in the
        /// Publishing.PubLocalApp namespace, and unmatched values give null.
        /// </summary>
        private PubItem GetPubItemSubType(RASPubObject type)
		{
			switch (type)
			{
				case RASPubObject.Folder:
					return new PubFolder();
				case RASPubObject.PCApp:
					return new PubPCApp();
				case RASPubObject.PCDesktop:
					return new PubPCDesktop();
				case RASPubObject.RDSApp:
					return new PubRDSApp();
				case RASPubObject.RDSDesktop:
					return new PubRDSDesktop();
				case RASPubObject.VDIApp:
					return new PubVDIApp();
				case RASPubObject.VDIDesktop:
					return new PubVDIDesktop();
				case RASPubObject.AVDApp:
					return new PubAVDApp();
				case RASPubObject.AVDDesktop:
					return new PubAVDDesktop();
				case RASPubObject.LocalApp:
					return new Publishing.PubLocalApp.PubLocalApp();
				default:
					return null;
			}
		}
	}
	#endregion public class PubItemSubTypeResolver : SubTypeResolver
}
