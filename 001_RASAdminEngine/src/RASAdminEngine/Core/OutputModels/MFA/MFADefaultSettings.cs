using System.Xml;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.OutputModels.Assignment.Criteria;

namespace RASAdminEngine.Core.OutputModels.MFA
{
    /// <summary>
    /// Shared default criteria. MFA objects with InheritDefaultCriteriaSettings set take their
    /// Criteria from here.
    /// </summary>
    public class MFADefaultSettings : RASBaseGenericDefaultObj
    {
        public MFACriteria Criteria { get; internal set; }

        public MFADefaultSettings() : base()
        {
            Criteria = new MFACriteria();
        }

        /// <summary>
        /// Returns the live instance, so changes made by the caller also change these defaults.
        /// </summary>
        internal MFACriteria GetDefCriteriaSettings()
        {
            return Criteria;
        }

        //Used as the object type when making the 'cmd_PAOBJECT' request
        internal override uint GetDefaultType() { return 85; }

        //Just a human-readable type of object
        internal override string GetObjectTableDesc() { return "MFA Default Settings"; }

        //Custom Serialize that includes criteria
        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            // Only the criteria are serialized. This object has no other XML fields.
            Criteria.Serialize(bLoad, ref parentNode);
        }
    }
}
