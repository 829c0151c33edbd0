/*
 * Holds the macOS keyboard mapping page: Enabled as bit 0x02000000 of PushFlg2, and one
 * MacOSKeyboardMapping for each left and right modifier key. The Cmd and Ctrl mappings exist
 * twice. The public ones use element names ending in V2, and four internal legacy members use the
 * same names without the suffix. Serialize reads or writes both sets separately, and nothing in
 * this class copies a value from one set into the other.
 */
using RASSerializeLib;
using System;

namespace RASAdminEngine.Core.OutputModels.ClientRulesPolicy.ClientOptions
{
    public class MacOSKeyboardMappings : RASBaseGenericObj
    {
        public bool Enabled { get; internal set; } = false;   // this is the first flag on this page

        public MacOSKeyboardMapping KybdMapLeftCmd { get; internal set; }
        public MacOSKeyboardMapping KybdMapLeftCtrl { get; internal set; }
        public MacOSKeyboardMapping KybdMapLeftOption { get; internal set; }
        public MacOSKeyboardMapping KybdMapLeftShift { get; internal set; }
        public MacOSKeyboardMapping KybdMapRightCmd { get; internal set; }
        public MacOSKeyboardMapping KybdMapRightCtrl { get; internal set; }
        public MacOSKeyboardMapping KybdMapRightOption { get; internal set; }
        public MacOSKeyboardMapping KybdMapRightShift { get; internal set; }

        // used for back compat with older releases
        internal MacOSKeyboardMapping m_KybdMapLeftCmdLegacy { get; set; }
        /// <summary>
        /// Each legacy member matches a V2 property of the same key and side. Being internal, they
        /// are not visible outside the assembly, where only the public V2 values are seen.
        /// </summary>
        internal MacOSKeyboardMapping m_KybdMapLeftCtrlLegacy { get; set; }
        internal MacOSKeyboardMapping m_KybdMapRightCmdLegacy { get; set; }
        internal MacOSKeyboardMapping m_KybdMapRightCtrlLegacy { get; set; }

        internal void Serialize(bool bLoad, ref System.Xml.XmlNode RootNode, ref System.Xml.XmlNode parentNode)
        {
            // Bit 0x02000000 differs from every other PushFlg2 mask used by these pages.
            this.Enabled = RASSerialize.PropertyFlag(this.Enabled, bLoad, ref RootNode, "PushFlg2", 0x02000000u, true);

            // Cmd and Ctrl use the V2 element names. Option and Shift have only one name each, so
            // they have no legacy twin.
            this.KybdMapLeftCmd = RASSerialize.Property<MacOSKeyboardMapping>(this.KybdMapLeftCmd, bLoad, ref parentNode, "KybdMapLeftCmdV2", true);
            this.KybdMapLeftCtrl = RASSerialize.Property<MacOSKeyboardMapping>(this.KybdMapLeftCtrl, bLoad, ref parentNode, "KybdMapLeftCtrlV2", true);
            this.KybdMapLeftOption = RASSerialize.Property<MacOSKeyboardMapping>(this.KybdMapLeftOption, bLoad, ref parentNode, "KybdMapLeftOption", true);
            this.KybdMapLeftShift = RASSerialize.Property<MacOSKeyboardMapping>(this.KybdMapLeftShift, bLoad, ref parentNode, "KybdMapLeftShift", true);
            this.KybdMapRightCmd = RASSerialize.Property<MacOSKeyboardMapping>(this.KybdMapRightCmd, bLoad, ref parentNode, "KybdMapRightCmdV2", true);
            this.KybdMapRightCtrl = RASSerialize.Property<MacOSKeyboardMapping>(this.KybdMapRightCtrl, bLoad, ref parentNode, "KybdMapRightCtrlV2", true);
            this.KybdMapRightOption = RASSerialize.Property<MacOSKeyboardMapping>(this.KybdMapRightOption, bLoad, ref parentNode, "KybdMapRightOption", true);
            this.KybdMapRightShift = RASSerialize.Property<MacOSKeyboardMapping>(this.KybdMapRightShift, bLoad, ref parentNode, "KybdMapRightShift", true);

            // The legacy members map to the unsuffixed names, such as KybdMapLeftCmd, after the V2
            // ones. Either name found in the data therefore has a member to land in and is written
            // back out.
            m_KybdMapLeftCmdLegacy = RASSerialize.Property<MacOSKeyboardMapping>(m_KybdMapLeftCmdLegacy, bLoad, ref parentNode, "KybdMapLeftCmd", true);
            m_KybdMapLeftCtrlLegacy = RASSerialize.Property<MacOSKeyboardMapping>(m_KybdMapLeftCtrlLegacy, bLoad, ref parentNode, "KybdMapLeftCtrl", true);
            m_KybdMapRightCmdLegacy = RASSerialize.Property<MacOSKeyboardMapping>(m_KybdMapRightCmdLegacy, bLoad, ref parentNode, "KybdMapRightCmd", true);
            m_KybdMapRightCtrlLegacy = RASSerialize.Property<MacOSKeyboardMapping>(m_KybdMapRightCtrlLegacy, bLoad, ref parentNode, "KybdMapRightCtrl", true);
        }

        internal override string GetObjectTableDesc()
        {
            return "RAS Client Policy - Client Options - MacOS Keyboard Mappings";
        }

        /// <summary>
        /// Not supported; the three-argument overload is the one to call.
        /// </summary>
        internal override void Serialize(bool bLoad, ref System.Xml.XmlNode parentNode)
        {
            throw new NotSupportedException();
        }
    }
}
