/*
 * Extends AD validation with the AWS IAM credential flag and the certificate authority status. The
 * status is read from the PCAState element after the base fields.
 */
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Process;
using RASSerializeLib.Interfaces;
using System.Xml;

namespace RASAdminEngine.Core.OutputModels
{
	public class ValidateAWSADSettings : ValidateADSettings
	{
		public AWSCertificateAuthorityStatus CertificateAuthorityStatus { get; internal set; }

		public bool IAMCredsValid
		{
			get
			{
				return Result.HasFlag(VerifyADSettingsFlags.AWS_IAM_CREDS_OK);
			}
			internal set
			{
				// As in the base properties, setting false never clears the flag.
				Result = value
					? Result | VerifyADSettingsFlags.AWS_IAM_CREDS_OK
					: Result;
			}
		}

		internal override void Serialize(bool bLoad, ref XmlNode parentNode)
		{
			base.Serialize(bLoad, ref parentNode);
			CertificateAuthorityStatus = RASSerialize.Property(CertificateAuthorityStatus, bLoad, ref parentNode, "PCAState", false);
		}
	}
}
