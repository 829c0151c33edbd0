using System;
using System.Xml;
using RASAdminEngine.Core.Exceptions;
namespace RASAdminEngine.Core.OutputModels
{
    /// <summary>
    /// Groups four setting parts that load, save, compare and hash together as one object under
    /// table 23.
    /// </summary>
    internal class ConnectionSettings : RASBaseGenericObj, IComparable<ConnectionSettings>
    {
        internal RASAuthSettings m_RASAuthSettingss { get; set; }
        internal RASAllowedDevicesSetting m_RASAllowedDevicesSetting { get; set; }
        internal RASSessionSetting m_RASSessionSetting { get; set; }
        internal TwoFactorAuthSetting m_TwoFactorAuthSetting { get; set; }


        /// <summary>
        /// Constructor
        /// </summary>
        public ConnectionSettings()
        {
            // All four parts are created here because Serialize, CompareToValues and GetHashCode
            // call into them without null checks.
            m_RASAuthSettingss = new RASAuthSettings();
            m_RASAllowedDevicesSetting = new RASAllowedDevicesSetting();
            m_RASSessionSetting = new RASSessionSetting();
            m_TwoFactorAuthSetting = new TwoFactorAuthSetting();
        }

        internal override UInt32 GetDBTableID()
        {
            return 23;
        }

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            // Each part reads or writes its own values on the same parent node, in this fixed
            // order.
            m_RASAuthSettingss.Serialize(bLoad, ref parentNode);
            m_RASAllowedDevicesSetting.Serialize(bLoad, ref parentNode);
            m_RASSessionSetting.Serialize(bLoad, ref parentNode);
            m_TwoFactorAuthSetting.Serialize(bLoad, ref parentNode);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode() ^
                    m_RASAuthSettingss.GetHashCode() ^
                    m_RASAllowedDevicesSetting.GetHashCode() ^
                    m_RASSessionSetting.GetHashCode() ^
                    m_TwoFactorAuthSetting.GetHashCode();
        }

        internal override string GetObjectTableDesc()
        {
            return "RAS Connection settings.";
        }

        /// <summary>
        /// Base values decide first. The parts are then compared in order (auth, allowed devices,
        /// session, two-factor), and the first nonzero result wins.
        /// </summary>
        protected override int CompareToValues(RASBaseGenericObj other)
        {
            var cmp = base.CompareToValues(other);
            if (cmp != 0)
                return cmp;

            // An object of a different type is ordered by CompareTypes, not by values.
            if (!(other is ConnectionSettings)) { return CompareTypes(other); }
            var cOther = (ConnectionSettings)other;

            //RASAuthSettings

            cmp = m_RASAuthSettingss.CompareTo(cOther.m_RASAuthSettingss);
            if (cmp != 0)
                return cmp;

            //Mac allow / not allow list

            cmp = m_RASAllowedDevicesSetting.CompareTo(cOther.m_RASAllowedDevicesSetting);
            if (cmp != 0)
                return cmp;

            //Session
            cmp = m_RASSessionSetting.CompareTo(cOther.m_RASSessionSetting);
            if (cmp != 0)
                return cmp;

            cmp = m_TwoFactorAuthSetting.CompareTo(cOther.m_TwoFactorAuthSetting);
            return cmp;
        }



        public int CompareTo(ConnectionSettings other)
        {
            return base.CompareTo(other);
        }
    }
}
