/*
 * Describes one notification rule: whether it is enabled, its type, threshold data, recipients,
 * and whether it sends email or runs a script. Its timing values live in a private
 * RASNotificationDefaults object. Serialize reads and writes that object on the same XML node
 * after the event's own elements. When UseDefaults is set, LoadOverriddenSetings passes that
 * object and the site id to ListsProcessHelper.GetDefaultListObject, so it must run after
 * Serialize has loaded UseDefaults.
 */
using RASAdminEngine.Core.Process;
using System;
using System.Xml;

namespace RASAdminEngine.Core.OutputModels
{
    public class RASNotificationEvent : RASBaseObjWithId, IComparable<RASNotificationEvent>
    {
        /// <summary>
        /// Created in the constructor and never replaced, so the five timing properties below can
        /// forward to it without null checks.
        /// </summary>
        private RASNotificationDefaults DefNotifSettings;

        public new uint SiteId
        { 
            get { return m_SiteId; }
            set { m_SiteId = value; }
        }
        public bool Enabled { get; internal set; }
        public bool HasThreshold { get; set; }
        public RASNotificationType Type { get; internal set; }
        public string Recipients { get; internal set; }
        public bool ExecuteScript { get; internal set; }
        public uint ScriptId { get; internal set; }
        public bool SendEmail { get; internal set; }
        public bool UseDefaults { get; internal set; }

        //Notification defaults. Deferres the value to the default notification defaults class
        public bool EnableGracePeriod
        {
            get { return DefNotifSettings.EnableGracePeriod; }
            internal set { DefNotifSettings.EnableGracePeriod = value; }
        }
        public uint GracePeriod
        {
            get { return DefNotifSettings.GracePeriod; }
            internal set { DefNotifSettings.GracePeriod = value; }
        }
        public bool WaitUntilRecovered
        {
            get { return DefNotifSettings.WaitUntilRecovered; }
            internal set { DefNotifSettings.WaitUntilRecovered = value; }
        }
        public bool EnableInterval
        {
            get { return DefNotifSettings.EnableInterval; }
            internal set { DefNotifSettings.EnableInterval = value; }
        }
        public uint Interval
        {
            get { return DefNotifSettings.Interval; }
            internal set { DefNotifSettings.Interval = value; }
        }

        /// <summary>
        /// Threshold data is stored here but exposed publicly only by RASNotificationResource.
        /// </summary>
        internal uint m_Threshold { get; set; }
        internal ThresholdDirection m_ThresholdDirection { get; set; }

        /// <summary>
        /// Sets the object name to "Notif" and creates the defaults holder before any property
        /// access or Serialize call can reach it.
        /// </summary>
        public RASNotificationEvent()
        {
            SetObjectName("Notif");
            DefNotifSettings = new RASNotificationDefaults();
        }

        internal override uint GetDBTableID()
        {
            return 49;
        }

        internal override string GetObjectTableDesc()
        {
            return "RAS Notification";
        }

        /// <summary>
        /// Does nothing when UseDefaults is false, so the timing values read by Serialize remain in
        /// place. Otherwise the shared DefNotifSettings instance is passed to GetDefaultListObject
        /// for this SiteId.
        /// </summary>
        internal override void LoadOverriddenSetings(IRemoteSettings session)
        {
            if (UseDefaults)
            {
                new ListsProcessHelper(session).GetDefaultListObject(DefNotifSettings, SiteId, false);
            }
        }

        /// <summary>
        /// The base class reports RASNotificationType.Unkown; subclasses can override it.
        /// </summary>
        protected virtual RASNotificationType GetNotificationType()
        {
            return RASNotificationType.Unkown;
        }

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            // Threshold and ThresholdDir are read and written for every event, whether or not
            // HasThreshold is set.
            m_Threshold = RASSerialize.Property(m_Threshold, bLoad, ref parentNode, "Threshold");
            m_ThresholdDirection = RASSerialize.Property(m_ThresholdDirection, bLoad, ref parentNode, "ThresholdDir");
            Enabled = RASSerialize.Property(Enabled, bLoad, ref parentNode, "Enabled");
            HasThreshold = RASSerialize.Property(HasThreshold, bLoad, ref parentNode, "HasThreshold");
            Type = RASSerialize.Property(Type, bLoad, ref parentNode, "NotifType");
            Recipients = RASSerialize.Property(Recipients, bLoad, ref parentNode, "Recipients");
            ExecuteScript = RASSerialize.Property(ExecuteScript, bLoad, ref parentNode, "Script");
            ScriptId = RASSerialize.Property(ScriptId, bLoad, ref parentNode, "ScriptId");
            SendEmail = RASSerialize.Property(SendEmail, bLoad, ref parentNode, "SendEmailToAdmins");
            UseDefaults = RASSerialize.Property(UseDefaults, bLoad, ref parentNode, "UseDefaults");
            // Serializing the defaults into the same parentNode places GracePeriod, NotifInterval
            // and the other timing elements alongside the event's own elements rather than in a
            // child node.
            DefNotifSettings.Serialize(bLoad, ref parentNode);
        }

        protected override int CompareToValues(RASBaseObjWithId other)
        {
            if (!(other is RASNotificationEvent))
                return CompareTypes(other);
            var o = other as RASNotificationEvent;
            return base.CompareToValues(other) | Enabled.CompareTo(o.Enabled) | HasThreshold.CompareTo(o.HasThreshold) | Type.CompareTo(o.Type) |
                (Recipients ?? "").CompareTo(o.Recipients ?? "") | ExecuteScript.CompareTo(o.ExecuteScript) | ScriptId.CompareTo(o.ScriptId) | SendEmail.CompareTo(o.SendEmail) |
                UseDefaults.CompareTo(o.UseDefaults) | DefNotifSettings.CompareTo(o.DefNotifSettings);
        }

        public override int GetHashCode()
        {
            Recipients = Recipients ?? "";

            return base.GetHashCode() ^ Enabled.GetHashCode() ^ HasThreshold.GetHashCode() ^ Type.GetHashCode() ^Recipients.GetHashCode() ^ ExecuteScript.GetHashCode() 
                ^ ScriptId.GetHashCode() ^ SendEmail.GetHashCode() ^ UseDefaults.GetHashCode() ^ DefNotifSettings.GetHashCode();
        }

        /// <summary>
        /// Calls CompareToValues directly, so the comparison takes in the base fields, the event
        /// fields and the defaults object.
        /// </summary>
        public int CompareTo(RASNotificationEvent other)
        {
            return CompareToValues(other);
        }
    }
}
