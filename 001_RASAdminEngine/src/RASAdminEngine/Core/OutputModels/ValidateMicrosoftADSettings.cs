/*
 * Extends AD validation with a certificate-authority flag kept in the shared Result field. Setting
 * it to false leaves the flag as it was.
 */
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Process;
using RASSerializeLib.Interfaces;

namespace RASAdminEngine.Core.OutputModels
{
	public class ValidateMicrosoftADSettings : ValidateADSettings
	{
		public bool CertificateAuthorityValid
		{
			get
			{
				return Result.HasFlag(VerifyADSettingsFlags.CA_OK);
			}
			internal set
			{
				Result = value
					? Result | VerifyADSettingsFlags.CA_OK
					: Result;
			}
		}
	}
}
