/*
 * Holds the global advanced client policy page: one Enabled flag and eleven boolean settings.
 * Serialize pairs Enabled with bit 0x00000400 of PushFlg2 under RootNode and maps each setting to
 * its own element of parentNode. Each call passes the current value in and stores what comes back,
 * so one method serves both load (bLoad true) and save.
 */
using RASSerializeLib;
using System;

namespace RASAdminEngine.Core.OutputModels.ClientRulesPolicy.ClientOptions.Advanced
{
    public class GlobalPolicy : RASBaseGenericObj
    {
        public bool Enabled { get; internal set; } = false;   // this is the first flag on this page

        public bool ShowFolders { get; internal set; } = false;
        public bool MinimizeToTrayOnClose { get; internal set; } = false;
        public bool SSLNoWarning { get; internal set; } = false;
        public bool SwapMouse { get; internal set; } = false;
        public bool DPIAware { get; internal set; } = false;
        public bool AutoAddFarm { get; internal set; } = false;
        public bool DontPromptAutoAddFarm { get; internal set; } = false;
        public bool SuppErrMsgs { get; internal set; } = false;
        public bool ClearCookies { get; internal set; } = false;
        public bool TurnOffUDPOnClient { get; internal set; } = false;
        public bool RefreshConnectionOnAppLaunch { get; internal set; } = false;

        /// <summary>
        /// Every setting starts false, so an object saved before any load passes false for each of
        /// them.
        /// </summary>
        internal void Serialize(bool bLoad, ref System.Xml.XmlNode RootNode, ref System.Xml.XmlNode parentNode)
        {
            this.Enabled = RASSerialize.PropertyFlag(this.Enabled, bLoad, ref RootNode, "PushFlg2", 0x00000400u, true);
            this.ShowFolders = RASSerialize.Property<bool>(this.ShowFolders, bLoad, ref parentNode, "ShowFolders", true);
            this.MinimizeToTrayOnClose = RASSerialize.Property<bool>(this.MinimizeToTrayOnClose, bLoad, ref parentNode, "MinimizeToTrayOnClose", true);
            this.SSLNoWarning = RASSerialize.Property<bool>(this.SSLNoWarning, bLoad, ref parentNode, "SSLNoWarning", true);
            // SwapMouse is stored under the shorter name SMouse. The element names, not the
            // property names, must match the stored data.
            this.SwapMouse = RASSerialize.Property<bool>(this.SwapMouse, bLoad, ref parentNode, "SMouse", true);
            this.DPIAware = RASSerialize.Property<bool>(this.DPIAware, bLoad, ref parentNode, "DPIAware", true);
            this.AutoAddFarm = RASSerialize.Property<bool>(this.AutoAddFarm, bLoad, ref parentNode, "AutoAddFarm", true);
            this.DontPromptAutoAddFarm = RASSerialize.Property<bool>(this.DontPromptAutoAddFarm, bLoad, ref parentNode, "DontPromptAutoAddFarm", true);
            this.SuppErrMsgs = RASSerialize.Property<bool>(this.SuppErrMsgs, bLoad, ref parentNode, "SuppErrMsgs", true);
            this.ClearCookies = RASSerialize.Property<bool>(this.ClearCookies, bLoad, ref parentNode, "ClearCookies", true);
            this.TurnOffUDPOnClient = RASSerialize.Property<bool>(this.TurnOffUDPOnClient, bLoad, ref parentNode, "TurnOffUDPOnClient", true);
            // RefreshConnectionOnAppLaunch is likewise stored under a shortened name,
            // RefreshConnOnAppLaunch.
            this.RefreshConnectionOnAppLaunch = RASSerialize.Property<bool>(this.RefreshConnectionOnAppLaunch, bLoad, ref parentNode, "RefreshConnOnAppLaunch", true);
        }

        internal override string GetObjectTableDesc()
        {
            return "RAS Client Policy - Client Options - Advanced - Global";
        }

        /// <summary>
        /// Not supported: the Enabled bit needs RootNode, so only the three-argument overload can
        /// be used.
        /// </summary>
        internal override void Serialize(bool bLoad, ref System.Xml.XmlNode parentNode)
        {
            throw new NotSupportedException();
        }
    }
}
