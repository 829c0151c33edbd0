/*
 * Holds the import and export page of control settings: DontImport, DontExport, and an Enabled
 * flag tied to bit 0x00000008 of PushFlg2. At the end of Serialize, Enabled is recomputed from the
 * two switches rather than kept from the bit.
 */
using RASSerializeLib;
using RASAdminEngine.Core.OutputModels.ClientRulesPolicy.Session.Display;
using System;

namespace RASAdminEngine.Core.OutputModels.ClientRulesPolicy.ControlSettings
{
    public class ImportExport : RASBaseGenericObj
    {
        public bool Enabled { get; internal set; } = false;   // this is the first flag on this page

        /// <summary>
        /// Read-only and true when either switch is set. For example, DontImport true and
        /// DontExport false gives true.
        /// </summary>
        public bool DontImportExport
        {
            get
            {
                return DontImport || DontExport;
            }
        }
        public bool DontImport { get; internal set; } = false;
        public bool DontExport { get; internal set; } = false;

        internal void Serialize(bool bLoad, ref System.Xml.XmlNode RootNode, ref System.Xml.XmlNode parentNode)
        {
            this.Enabled = RASSerialize.PropertyFlag(this.Enabled, bLoad, ref RootNode, "PushFlg2", 0x00000008u, true);
            this.DontImport = RASSerialize.Property<bool>(this.DontImport, bLoad, ref parentNode, "DontImport", true);
            this.DontExport = RASSerialize.Property<bool>(this.DontExport, bLoad, ref parentNode, "DontExport", true);

            // This replaces the value returned by the PropertyFlag call, so afterwards Enabled
            // always equals DontImportExport. On save, the bit was handled with Enabled as it
            // stood before this line.
            this.Enabled =  DontImport || DontExport;
        }

        internal override string GetObjectTableDesc()
        {
            return "RAS Client Policy - Control Settings - Import Export";
        }

        /// <summary>
        /// Not supported; callers must use the three-argument overload.
        /// </summary>
        internal override void Serialize(bool bLoad, ref System.Xml.XmlNode parentNode)
        {
            throw new NotSupportedException();
        }
    }
}
