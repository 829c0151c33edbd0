using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using RASAdminEngine.Core.Exceptions;
using RASSerializeLib;

namespace RASAdminEngine.Core.OutputModels.HostPool
{
    /// <summary>
    /// Retrieves the list of members of a host pool and the settings related to the members
    /// </summary>
    public class MembersSettings : RASBaseGenericObj
    {
        /// <summary>
        ///  Holds a collection of host pool members
        /// </summary>
        public List<VDIHostPoolMember> Members { get; internal set; }

        /// <summary>
        /// Auto-Enrollment settings
        /// </summary>
        public String WildCard { get; internal set; }

        /// <summary>
        /// Host Member index 
        /// </summary>
        internal uint PoolMemberIndex { get; set; }

        /// <summary>
        /// Ctor
        /// </summary>
        public MembersSettings()
            : base()
        {
            // Serialize fills this list in place on load, so it must exist before Serialize runs.
            this.Members = new List<VDIHostPoolMember>();
        }

        /// <summary>
        /// Returns the cmdlet table description
        /// </summary>
        /// <returns>the cmdlet table description</returns>
        internal override string GetObjectTableDesc()
        {
            return "Host Pool Members Settings";
        }


        /// <summary>
        /// Serializes an object to / from an XML node
        /// </summary>
        /// <param name="bLoad">Load / Save</param>
        /// <param name="parentNode">the XML node to load from / save to</param>
        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            // Each element's concrete member type is picked by VDIHostPoolMembersSubTypeResolver,
            // as in InternalMembersSettings.
            RASSerialize.List(Members, bLoad, ref parentNode, "Servers/Servers0000", 1, true, new VDIHostPoolMembersSubTypeResolver().GetSubType, null);
            // WildCard and PoolMemberIndex take false as the last argument here, while
            // InternalMembersSettings passes true for the same keys.
            this.WildCard = RASSerialize.Property(this.WildCard, bLoad, ref parentNode, "WildCard", false);
            this.PoolMemberIndex = RASSerialize.Property(this.PoolMemberIndex, bLoad, ref parentNode, "PoolMemberIndex", false);
        }

        /// <summary>
        /// Copies the settings of other object to this object. Since the use of <see cref="MembersSettings"/> causes object creation
        /// an external copy ctor is implemented in order to avoid instantiation of a dummy object just to get the settings
        /// </summary>
        public void CopyFrom(MembersSettings other)
        {
            if (other == null)
            {
                return;
            }

            // Shares the source list instance, so adding or removing members through either object
            // affects both.
            this.Members = other.Members;
            this.WildCard = other.WildCard;
            this.PoolMemberIndex = other.PoolMemberIndex;
        }
    }
}
