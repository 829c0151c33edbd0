using System;
using RASSerializeLib;
using System.Xml;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Core.OutputModels.Provider;
using RASAdminEngine.Core.Exceptions;

namespace RASAdminEngine.Core.OutputModels
{
	/// <summary>
	/// Represents settings for certification authority (CA).
	/// </summary>
	public class CASettings : RASBaseGenericObj
	{
		#region Properties

		/// <summary>
		/// CA type.
		/// </summary>
		public CAType CAType { get; internal set; }

		/// <summary>
		/// Certificate authority. Applicable to LetsEncrypt and AWSPrivateCA.
		/// </summary>
		[RASAdminEngine.Core.Attributes.FormatTableView(1, 18)]
		public string CertificateAuthority { get; internal set; }

		/// <summary>
		/// Region for AWS Private CA.
		/// </summary>
		public string Region { get; internal set; }

		/// <summary>
		/// Use same Access Key ID and Secret Access Key as used by supporting provider.
		/// </summary>
		public bool UseSameAccessKeyAsProvider { get; internal set; }

		/// <summary>
		/// ID of AWS EC2 provider.
		/// </summary>
		public uint ProviderId { get; internal set; }

		/// <summary>
		/// Access key for AWS Private CA.
		/// </summary>
		public string AccessKeyId { get; internal set; }

		/// <summary>
		/// Secret Access Key for AWS Private CA.
		/// </summary>
		internal SecurePasswordKey SecretAccessKey { get; set; }

		#endregion

		#region Constructor

		public CASettings() : base()
		{
			// Created up front because Serialize calls SecretAccessKey.Serialize directly.
			SecretAccessKey = new SecurePasswordKey();
		}

		#endregion // Constructor

		#region TestSerialize.ITestSerializable implemeentation
		internal override string GetObjectTableDesc() { return "Certificate Authority Settings"; }
		#endregion

		#region RASSerializeLib.ISerialize implemeentation
		internal override void Serialize(bool bLoad, ref XmlNode parentNode)
		{
			CAType = RASSerialize.Property(CAType, bLoad, ref parentNode, nameof(CAType));
			// Three stored names differ from the properties: "CA", "ProviderID" and "AccessKey".
			// The others use nameof.
			CertificateAuthority = RASSerialize.Property(CertificateAuthority, bLoad, ref parentNode, "CA");
			Region = RASSerialize.Property(Region, bLoad, ref parentNode, nameof(Region));
			UseSameAccessKeyAsProvider = RASSerialize.Property(UseSameAccessKeyAsProvider, bLoad, ref parentNode, nameof(UseSameAccessKeyAsProvider));
			ProviderId = RASSerialize.Property(ProviderId, bLoad, ref parentNode, "ProviderID");
			AccessKeyId = RASSerialize.Property(AccessKeyId, bLoad, ref parentNode, "AccessKey");
			// The secret goes through its own serializer, which uses a value attribute and a
			// buffer-size attribute.
			SecretAccessKey.Serialize(bLoad, ref parentNode, "SecretKey", "SecretKeyBuffSize");
		}

		#endregion

		#region Interfaces.IListeners implementation

		/// <summary>
		/// When UseSameAccessKeyAsProvider is set, the stored key ID and secret are replaced by the
		/// username and password of the provider with ProviderId. This happens only for an AWS EC2
		/// provider; any other provider type leaves them unchanged.
		/// </summary>
		internal override void LoadOverriddenSetings(IRemoteSettings session)
		{
			if (UseSameAccessKeyAsProvider)
			{
				// Use Access Key ID and Secret Access Key from provider
				Provider.Provider provider = null;
				try
				{
					ListsProcessHelper helper = new ListsProcessHelper(session);
					provider = (Provider.Provider)helper.GetListObjByID(RASObject.Provider, ProviderId, false, false);
				}
				catch (RASException) { throw; }
				if (provider.Type == ProviderMajorType.AWSEC2)
				{
					AccessKeyId = provider.ProviderUsername;
					SecretAccessKey = provider.ProviderPassword;
				}
			}
		}

		#endregion
	}
}
