/*
 * Holds the connections page of control settings: Enabled as bit 0x00000002 of PushFlg2, and two
 * switches, DontAddNewASXGConns and DontAddNewStdConns. ControlSettings loads or saves it along
 * with its other pages.
 */
using RASSerializeLib;
using RASAdminEngine.Core.OutputModels.ClientRulesPolicy.Session.Display;
using System;

namespace RASAdminEngine.Core.OutputModels.ClientRulesPolicy.ControlSettings
{
    public class Connections : RASBaseGenericObj
    {
        public bool Enabled { get; internal set; } = false;   // this is the first flag on this page

        public bool DontAddNewASXGConns { get; internal set; } = false;
        public bool DontAddNewStdConns { get; internal set; } = false;

        internal void Serialize(bool bLoad, ref System.Xml.XmlNode RootNode, ref System.Xml.XmlNode parentNode)
        {
            // This page, Credentials and ImportExport take bits 0x2, 0x4 and 0x8 of PushFlg2; the
            // client option pages start at 0x10.
            this.Enabled = RASSerialize.PropertyFlag(this.Enabled, bLoad, ref RootNode, "PushFlg2", 0x00000002u, true);
            this.DontAddNewASXGConns = RASSerialize.Property<bool>(this.DontAddNewASXGConns, bLoad, ref parentNode, "DontAddNewASXGConns", true);
            this.DontAddNewStdConns = RASSerialize.Property<bool>(this.DontAddNewStdConns, bLoad, ref parentNode, "DontAddNewStdConns", true);
        }

        internal override string GetObjectTableDesc()
        {
            return "RAS Client Policy - Control Settings - Connections";
        }
        /// <summary>
        /// Not supported; callers use the three-argument overload.
        /// </summary>
        internal override void Serialize(bool bLoad, ref System.Xml.XmlNode parentNode)
        {
            throw new NotSupportedException();
        }
    }
}
