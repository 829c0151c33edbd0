/*
 * Holds the TOTP settings of a multi-factor authentication provider, together with an internal
 * MFAUserEnrollment object that owns the enrollment values. Three MFATOTP properties only forward
 * to that object. Serialize lets the MFA base run, then serializes the enrollment object and the
 * remaining TOTP values inside the same "TOTP" child. MFAUserEnrollment keeps UntilDateTime in the
 * XML as a Unix-time string.
 */
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Process;
using System;
using System.Globalization;
using System.Xml;

namespace RASAdminEngine.Core.OutputModels.MFA
{
    public class MFATOTP : MFA
    {
        public const string DefaultUserMessagePrompt = "Check your Authenticator application for your password";

        /// <summary>
        /// The enrollment object must exist before any forwarding property is used. Replacing it
        /// through m_MFAUserEnrollment changes what those properties return.
        /// </summary>
        public MFATOTP() { m_MFAUserEnrollment = new MFAUserEnrollment(); }
        [FormatTableView((uint)ColAttrOrder.RwHdrOrder + 5, 18)]
        public string DisplayName { get; internal set; }
        public string UserMessagePrompt { get; internal set; }

        [FormatTableView((uint)ColAttrOrder.RwHdrOrder + 6, 18)]
        public UserEnrollment UserEnrollment { get { return m_MFAUserEnrollment.UserEnrollment; } internal set { m_MFAUserEnrollment.UserEnrollment = value; } }
        public ShowInformationForUnenrolledUsers ShowInformationForUnenrolledUsers { get { return m_MFAUserEnrollment.ShowInformationForUnenrolledUsers; } internal set { m_MFAUserEnrollment.ShowInformationForUnenrolledUsers = value; } }
        public DateTime UntilDateTime { get { return m_MFAUserEnrollment.UntilDateTime; } internal set { m_MFAUserEnrollment.UntilDateTime = value; } }
        public uint Tolerance { get; internal set; }
        public AuthenticatorAccountName AuthenticatorAccountName { get; internal set; }
        internal MFAUserEnrollment m_MFAUserEnrollment { get; set; }


        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            base.Serialize(bLoad, ref parentNode);
            XmlNode groupNode = parentNode.SelectSingleNode("TOTP");
            if (groupNode != null)
            {
                // The enrollment object gets the TOTP node itself, not a child, so its three
                // elements sit beside TOTPType, UserMessagePrompt, Tolerance and AuthAccName.
                m_MFAUserEnrollment.Serialize(bLoad, ref groupNode);
                DisplayName = RASSerialize.Property(DisplayName, bLoad, ref groupNode, "TOTPType");
                UserMessagePrompt = RASSerialize.Property(UserMessagePrompt, bLoad, ref groupNode, "UserMessagePrompt");
                Tolerance = RASSerialize.Property(Tolerance, bLoad, ref groupNode, "Tolerance");
                AuthenticatorAccountName = RASSerialize.Property<AuthenticatorAccountName>(AuthenticatorAccountName, bLoad, ref groupNode, "AuthAccName");
                RASSerialize.DeleteChildNodeWhenTesting(bLoad, ref groupNode, ref parentNode);
            }
        }
    }
    internal class MFAUserEnrollment : RASBaseGenericObj
    {
        public UserEnrollment UserEnrollment { get; internal set; }
        public ShowInformationForUnenrolledUsers ShowInformationForUnenrolledUsers { get; internal set; }
        public DateTime UntilDateTime { get; internal set; }

        internal override string GetObjectTableDesc()
        {
            return "MFA - User Enrollment";
        }

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            // On save, the date is turned into Unix time and then into text with the current
            // culture before the Property call needs it. On load, the text is parsed back
            // afterwards.
            string untilDatetime = "";
            if (bLoad == false)
            {
                untilDatetime = ProcessHelpers.LocalDateTimeToUnixTime(UntilDateTime).ToString(CultureInfo.CurrentCulture);
            }
            UserEnrollment = RASSerialize.Property<UserEnrollment>(UserEnrollment, bLoad, ref parentNode, "AllowEnrollment");
            ShowInformationForUnenrolledUsers = RASSerialize.Property<ShowInformationForUnenrolledUsers>(ShowInformationForUnenrolledUsers, bLoad, ref parentNode, "ShowInformationForUnenrolledUsers");
            untilDatetime = RASSerialize.Property(untilDatetime, bLoad, ref parentNode, "UntilDateTime");
            if (bLoad)
            {
                // If Property returns an empty or non-numeric string, long.Parse throws
                // FormatException. For example, "3600" parses to 3600 before the conversion back
                // to local time.
                long ltime = long.Parse(untilDatetime, CultureInfo.CurrentCulture);
                UntilDateTime = ProcessHelpers.LocalDateTimeFromUnixTime(ltime);
            }

        }
    }

}
