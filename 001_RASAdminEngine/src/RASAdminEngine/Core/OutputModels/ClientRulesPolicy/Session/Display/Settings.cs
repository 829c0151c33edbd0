/*
 * Holds the display settings page for sessions: Enabled as bit 0x00000080 of PushFlg1, a colour
 * depth and a graphics acceleration mode.
 */
using RASSerializeLib;
using System;

namespace RASAdminEngine.Core.OutputModels.ClientRulesPolicy.Session.Display
{
    public class Settings : RASBaseGenericObj
    {
        /// <summary>
        /// Default value = false
        /// </summary>
        public bool Enabled { get; internal set; } = false; // false by default

        /// <summary>
        /// ColorDepths is stored under the singular element ColorDepth. Both enum properties start
        /// at their zero value until loaded.
        /// </summary>
        public SettingsColorDepth ColorDepths { get; internal set; }
        public AccelerationMode GraphicsAcceleration { get; internal set; }

        internal void Serialize(bool bLoad, ref System.Xml.XmlNode RootNode, ref System.Xml.XmlNode parentNode)
        {
            // PCKeyboard also uses 0x00000080, but in PushFlg2, so the two do not collide.
            this.Enabled = RASSerialize.PropertyFlag(this.Enabled, bLoad, ref RootNode, "PushFlg1", 0x00000080u, true);
            this.ColorDepths = RASSerialize.Property<SettingsColorDepth>(this.ColorDepths, bLoad, ref parentNode, "ColorDepth", true);
            this.GraphicsAcceleration = RASSerialize.Property<AccelerationMode>(this.GraphicsAcceleration, bLoad, ref parentNode, "GraphicsAcceleration", true);
        }

        internal override string GetObjectTableDesc()
        {
            return "RAS Client Policy - Sessions - Settings";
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
