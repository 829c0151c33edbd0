/*
 * Holds the settings of an email one-time-password MFA provider inside an "EmailOTP" child of the
 * entry's node. The enrollment-related properties are not stored on this object. They read and
 * write through an MFAUserEnrollment helper created in the constructor, which serializes its own
 * values into the same child node. The constants give default texts for the email body, the email
 * subject and the user prompt, with %OTP% and %DURATION% as placeholders.
 */
using RASAdminEngine.Core.Attributes;
using System.Xml;

namespace RASAdminEngine.Core.OutputModels.MFA
{
    public class MFAEmailOTP : MFA
    {
        /// <summary>
        /// The "\\r\\n" is escaped in the C# literal, so the constant holds a backslash, an r, a
        /// backslash and an n as text, not an actual line break.
        /// </summary>
        public const string DefaultEmailContent = "User verification code %OTP% for Examplesoft client authentication.\\r\\nThis OTP is valid for %DURATION% seconds.";
        public const string DefaultEmailSubject = "Verification code for Examplesoft client authentication";
        public const string DefaultUserMessagePrompt = "Check you email for your verification code";

        public MFAEmailOTP() : base()
        {
            // The helper must exist before any enrollment property is touched, because those
            // properties dereference it without a null check.
            m_MFAUserEnrollment = new MFAUserEnrollment();
        }
        [FormatTableView(5, 18)]
        public string DisplayName { get; internal set; }
        [FormatTableView(6, 18)]
        public UserEnrollment UserEnrollment 
        {
            get { return m_MFAUserEnrollment.UserEnrollment; }
            internal set { m_MFAUserEnrollment.UserEnrollment = value; }
        }
        public ShowInformationForUnenrolledUsers ShowInformationForUnenrolledUsers 
        { 
            get { return m_MFAUserEnrollment.ShowInformationForUnenrolledUsers; } 
            internal set { m_MFAUserEnrollment.ShowInformationForUnenrolledUsers = value; }
        }
        public System.DateTime UntilDateTime 
        { 
            get { return m_MFAUserEnrollment.UntilDateTime; } 
            internal set { m_MFAUserEnrollment.UntilDateTime = value; } 
        }
        public uint OTPLifespanSec { get; internal set; }
        public ExternalEmailStorage ExternalEmailStorage { get; internal set; }
        public string EmailContent { get; internal set; }
        public string EmailSubject { get; internal set; }
        public string UserMessagePrompt { get; internal set; }
        public string ADCustomAttribute { get; internal set; }
        public bool AllowEnrollExternalEmail { get; internal set; }
        public uint OTPLength { get; internal set; }

        /// <summary>
        /// Shared backing store for UserEnrollment, ShowInformationForUnenrolledUsers and
        /// UntilDateTime.
        /// </summary>
        internal MFAUserEnrollment m_MFAUserEnrollment { get; set; }

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            // The base class handles the shared MFA fields first. The email-specific values are
            // then read or written under the EmailOTP child.
            base.Serialize(bLoad, ref parentNode);

            XmlNode node = parentNode.SelectSingleNode("EmailOTP");

            if (node != null)
            {
                // Enrollment values go into the same EmailOTP node as the fields below, before
                // them.
                m_MFAUserEnrollment.Serialize(bLoad, ref node);
                DisplayName = RASSerialize.Property(DisplayName, bLoad, ref node, "DisplayName", true);
                OTPLifespanSec = RASSerialize.Property(OTPLifespanSec, bLoad, ref node, "OTPLifespanSec", true);

                ExternalEmailStorage = RASSerialize.Property(ExternalEmailStorage, bLoad, ref node, "Storage", true);
                EmailContent = RASSerialize.Property(EmailContent, bLoad, ref node, "EmailContent", true);
                EmailSubject = RASSerialize.Property(EmailSubject, bLoad, ref node, "EmailSubject", true);
                UserMessagePrompt = RASSerialize.Property(UserMessagePrompt, bLoad, ref node, "UserMessagePrompt", true);
                AllowEnrollExternalEmail = RASSerialize.Property(AllowEnrollExternalEmail, bLoad, ref node, "AllowEnrollExternalEmail", true);
                OTPLength = RASSerialize.Property(OTPLength, bLoad, ref node, "OTPLength", true);
                // ADCustomAttribute is stored under the XML name "CustomADAttr".
                ADCustomAttribute = RASSerialize.Property(ADCustomAttribute, bLoad, ref node, "CustomADAttr", true);

                RASSerialize.DeleteChildNodeWhenTesting(bLoad, ref node, ref parentNode);
            }
        }
    }
}
