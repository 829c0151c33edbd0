/*
 * Holds six FSLogix cloud cache options, each split into a Use flag and a value, and moves them
 * between the object and an XML node. Serialize maps every pair to the Enabled and Value children
 * of one element. It passes bLoad through and assigns each returned value back, so the same
 * statements serve loading and saving. ContainerSettings calls Serialize with its CloudCache child
 * node and calls CopyFrom when it copies itself. A flag and its value are separate properties, so
 * either can change without the other.
 */
using RASAdminEngine.Core.Attributes;
using System.Xml;

namespace RASAdminEngine.Core.OutputModels.UserProfile.FSLogix
{
    public class CloudCacheSettings : RASBaseGenericObj
    {
        public bool UseMaxCacheSizeInMBs { get; internal set; }
        public uint MaxCacheSizeInMBs { get; internal set; }

        public bool UseClearCacheOnLogoff { get; internal set; }
        public EnableState ClearCacheOnLogoff { get; internal set; }

        public bool UseHealthyProvidersRequiredForRegister { get; internal set; }
        public uint HealthyProvidersRequiredForRegister { get; internal set; }

        public bool UseHealthyProvidersRequiredForUnregister { get; internal set; }
        public uint HealthyProvidersRequiredForUnregister { get; internal set; }

        public bool UseUnregisterTimeout { get; internal set; }
        public uint UnregisterTimeout { get; internal set; }

        public bool UseClearCacheOnForcedUnregister { get; internal set; }
        public EnableState ClearCacheOnForcedUnregister { get; internal set; }

        /// <summary>
        /// Returns a fixed label for this object type; no property affects it.
        /// </summary>
        internal override string GetObjectTableDesc()
        {
            return "FSLogix Cloud Cache Settings";
        }

        /// <summary>
        /// Pairs run in declared order, each flag before its value; every path is relative to
        /// parentNode, which ContainerSettings sets to its CloudCache child.
        /// </summary>
        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            // The element name carries a Ccd prefix that the property name lacks; the path string
            // alone picks the element, so renaming the property leaves the stored element
            // unchanged.
            UseMaxCacheSizeInMBs = RASSerialize.Property<bool>(UseMaxCacheSizeInMBs, bLoad, ref parentNode, "CcdMaxCacheSizeInMBs/Enabled");
            MaxCacheSizeInMBs = RASSerialize.Property<uint>(MaxCacheSizeInMBs, bLoad, ref parentNode, "CcdMaxCacheSizeInMBs/Value");

            UseClearCacheOnLogoff = RASSerialize.Property<bool>(UseClearCacheOnLogoff, bLoad, ref parentNode, "ClearCacheOnLogoff/Enabled");
            ClearCacheOnLogoff = RASSerialize.Property<EnableState>(ClearCacheOnLogoff, bLoad, ref parentNode, "ClearCacheOnLogoff/Value");
            UseHealthyProvidersRequiredForRegister = RASSerialize.Property<bool>(UseHealthyProvidersRequiredForRegister, bLoad, ref parentNode, "HealthyProvidersRequiredForRegister/Enabled");
            HealthyProvidersRequiredForRegister = RASSerialize.Property<uint>(HealthyProvidersRequiredForRegister, bLoad, ref parentNode, "HealthyProvidersRequiredForRegister/Value");
            UseHealthyProvidersRequiredForUnregister = RASSerialize.Property<bool>(UseHealthyProvidersRequiredForUnregister, bLoad, ref parentNode, "HealthyProvidersRequiredForUnregister/Enabled");
            HealthyProvidersRequiredForUnregister = RASSerialize.Property<uint>(HealthyProvidersRequiredForUnregister, bLoad, ref parentNode, "HealthyProvidersRequiredForUnregister/Value");
            // The timeout pair also uses the Ccd prefix and lives under CcdUnregisterTimeout.
            UseUnregisterTimeout = RASSerialize.Property<bool>(UseUnregisterTimeout, bLoad, ref parentNode, "CcdUnregisterTimeout/Enabled");
            UnregisterTimeout = RASSerialize.Property<uint>(UnregisterTimeout, bLoad, ref parentNode, "CcdUnregisterTimeout/Value");
            UseClearCacheOnForcedUnregister = RASSerialize.Property<bool>(UseClearCacheOnForcedUnregister, bLoad, ref parentNode, "ClearCacheOnForcedUnregister/Enabled");
            ClearCacheOnForcedUnregister = RASSerialize.Property<EnableState>(ClearCacheOnForcedUnregister, bLoad, ref parentNode, "ClearCacheOnForcedUnregister/Value");
        }

        /// <summary>
        /// A null source returns at once with nothing changed. Otherwise all twelve properties are
        /// overwritten, flag and value side by side, and the bool and uint ones are independent of
        /// the source afterwards.
        /// </summary>
        public void CopyFrom(CloudCacheSettings other)
        {
            if (other == null) return;
            UseMaxCacheSizeInMBs = other.UseMaxCacheSizeInMBs;
            MaxCacheSizeInMBs = other.MaxCacheSizeInMBs;
            UseClearCacheOnLogoff = other.UseClearCacheOnLogoff;
            ClearCacheOnLogoff = other.ClearCacheOnLogoff;
            UseHealthyProvidersRequiredForRegister = other.UseHealthyProvidersRequiredForRegister;
            HealthyProvidersRequiredForRegister = other.HealthyProvidersRequiredForRegister;
            UseHealthyProvidersRequiredForUnregister = other.UseHealthyProvidersRequiredForUnregister;
            HealthyProvidersRequiredForUnregister = other.HealthyProvidersRequiredForUnregister;
            UseUnregisterTimeout = other.UseUnregisterTimeout;
            UnregisterTimeout = other.UnregisterTimeout;
            UseClearCacheOnForcedUnregister = other.UseClearCacheOnForcedUnregister;
            ClearCacheOnForcedUnregister = other.ClearCacheOnForcedUnregister;
        }
    }
}
