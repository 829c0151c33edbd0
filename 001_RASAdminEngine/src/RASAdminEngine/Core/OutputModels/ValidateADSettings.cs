/*
 * Result of validating AD integration settings for one server, with validity flags packed in
 * Result and exposed as booleans. Serialize reads the server and site IDs, fails if the response
 * carries an error code, and otherwise reads the flag set.
 */
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Process;
using RASSerializeLib.Interfaces;
using System.Xml;

namespace RASAdminEngine.Core.OutputModels
{
	public class ValidateADSettings : RASBaseGenericObj
	{
		public uint Id { get; internal set; }

		public uint SiteId { get; internal set; }

		internal VerifyADSettingsFlags Result { get; set; } = VerifyADSettingsFlags.NONE;

		public bool EnrollmentAgentCredsValid
		{
			get
			{
				return Result.HasFlag(VerifyADSettingsFlags.EAUSER_OK);
			}
			internal set
			{
				// Setting true adds the flag; setting false leaves Result unchanged, so a flag
				// once set is not cleared here.
				Result = value
					? Result | VerifyADSettingsFlags.EAUSER_OK
					: Result;
			}
		}

		public bool NLACredsValid
		{
			get
			{
				return Result.HasFlag(VerifyADSettingsFlags.NLAUSER_OK);
			}
			internal set
			{
                Result = value
					? this.Result | VerifyADSettingsFlags.NLAUSER_OK
					: Result;
			}
		}

        internal override string GetObjectTableDesc()
        {
            return NoTableDesc();
        }

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
		{
			Id = RASSerialize.Property(Id, bLoad, ref parentNode, "ID", false);
			SiteId = RASSerialize.Property(SiteId, bLoad, ref parentNode, "SiteID", false);

			// result tag
			XmlNode result = parentNode.SelectSingleNode("Result");
			XmlNode result_errCode = result?.SelectSingleNode("ErrCode");

			// This check runs on load and save alike. It comes after Id is read so that the error
			// names the server.
			if(result_errCode != null)
			{
				throw new RASOperationExceptionWithParams
					(ErrorCode.AdminEngine_InvalidResult,
					ResourceName.IDS_AD_INTEGRATION_SETTINGS_VALIDATION_FAILED_FOR_SERVER_ID, Id);
			}

			Result = RASSerialize.Property(Result, bLoad, ref parentNode, "Result", false);
		}
	}
}
