/*
 * Holds one RADIUS automation condition with an enabled switch, a list of numeric ids and a list
 * of text patterns. It is built on the priority base object, whose fields are serialized first.
 */
using System.Collections.Generic;
using System.Xml;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Process;
using RASSerializeLib.Interfaces;


namespace RASAdminEngine.Core.OutputModels.MFA
{
    public class MFARadiusAutoCondition : RASBaseObjWithPriority
    {
        [FormatTableView((uint)ColAttrOrder.RwHdrOrder + 5, 8)]
        public bool Enabled { get; internal set; }
        public List<uint> AutoIds { get; internal set; }
        public List<string> Patterns { get; internal set; }

        public MFARadiusAutoCondition() { AutoIds = new List<uint>(); Patterns = new List<string>(); }

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            base.Serialize(bLoad, ref parentNode);

            // Both lists are kept as single values with ';' passed as the separator, and the
            // returned list replaces the current one.
            AutoIds = RASSerialize.ParseUInt32CSVList(AutoIds, bLoad, ref parentNode, "AutoIDs", ';');
            Enabled = RASSerialize.Property(Enabled, bLoad, ref parentNode, "Enabled");
            Patterns = RASSerialize.CSVList(Patterns, bLoad, ref parentNode, "Patterns", ';');
        }

        /// <summary>
        /// Overrides the base to do nothing for this type.
        /// </summary>
        internal override void LoadOverriddenSetings(IRemoteSettings session)
        {

        }

        internal override string GetObjectTableDesc()
        {
            return "";
        }
    }
}
