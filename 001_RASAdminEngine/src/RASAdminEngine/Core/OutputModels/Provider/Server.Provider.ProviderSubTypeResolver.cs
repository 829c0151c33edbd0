/*
 * Turns a serialized provider record into an instance of the matching concrete provider class, so
 * the record's fields are then read into the right type. GetSubType gets the identifier values
 * keyed by type, casts the one stored under ProviderSubType and passes it to GetProviderSubType.
 * The JSON and XML identifier methods name the field that carries that value, "type" or "Type",
 * and each stores its dictionary in the shared identifiers field.
 */
using RASSerializeLib;
using RASSerializeLib.Interfaces;
using System;
using System.Collections.Generic;

namespace RASAdminEngine.Core.OutputModels.Provider
{
	public class ProviderSubTypeResolver : SubTypeResolver
	{
		public override RASSerilazableObj GetSubType(RASSerializeLib.IdentifierExtractor identifierExtractor)
		{
			// With no extractor, or an extractor holding no data, the base Provider class is
			// returned rather than null.
			if (identifierExtractor == null || identifierExtractor.data == null)
				return new Provider();

			Dictionary<Type, UInt32> identifiers = identifierExtractor.GetIdentifiers(this);

			ProviderSubType subType =  (ProviderSubType)GetValueFromDictionary(identifiers,typeof(ProviderSubType));

			return GetProviderSubType(subType);
		}


		public override Dictionary<Type, string> GetJsonIdentifiers()
		{
            var identifiers = new Dictionary<Type, String>();
            identifiers.Add(typeof(ProviderSubType), "type");

            // Each call replaces the shared identifiers dictionary, so whichever of the JSON and
            // XML methods ran last decides what it holds.
            this.identifiers = identifiers;

            return this.identifiers;
        }

		public override Dictionary<Type, string> GetXMLIdentifiers()
		{
            var identifiers = new Dictionary<Type, String>();
            identifiers.Add(typeof(ProviderSubType), "Type");

            this.identifiers = identifiers;

            return this.identifiers;
        }

		#region Private Methods
		public static Provider GetProviderSubType(ProviderSubType type)
		{
            // The switch picks a class from the value cast to ProviderMajorType. Any value that
            // matches no case, including an undefined number, falls to default and yields null, so
            // GetSubType can also return null.
            switch ((ProviderMajorType)type)
            {
                case ProviderMajorType.AVD: return new AVDProvider();
                case ProviderMajorType.Azure: return new AzureProvider();
                case ProviderMajorType.AWSEC2: return new AWSEC2Provider();
                case ProviderMajorType.RemotePCDynamic: return new RemotePCDynamicProvider();
                case ProviderMajorType.HyperV: return new HyperVProvider();
                case ProviderMajorType.HyperVFailover: return new HyperVClusterProvider();
                case ProviderMajorType.Nutanix: return new NutanixProvider();
                case ProviderMajorType.NutanixPC: return new NutanixPCProvider();
                case ProviderMajorType.ScaleComputing: return new ScaleComputingProvider();
                case ProviderMajorType.RemotePCStatic: return new RemotePCStaticProvider();
                case ProviderMajorType.VMwarevCenter: return new VCenterProvider();
                case ProviderMajorType.VMwareESXi: return new VMwareESXiProvider();
                // The Dummy value comes from a separate enum and is cast to ProviderMajorType so
                // it can sit in this switch.
                case (ProviderMajorType)ProviderMajorTypeDummy.Dummy: return new DummyProvider();
                case ProviderMajorType.Custom: return new CustomProvider();
                default: return null;
            }
        }
        #endregion
	}
}
