/*
 * Models certificates for XML transfer in two layers. InternalCertificate handles status, public
 * key, expiry, key size and common name. Certificate adds name, site, type, usage, keys, request
 * text and descriptions. The expiry is held as whole seconds since 1970-01-01 in XML and as a
 * local DateTime in the object. A request-type certificate carries its PEM request in the base's
 * public-key field. For that reason Certificate copies Request into PublicKey before the base
 * writes it, and moves PublicKey into Request after the type is known.
 */
using System;
using RASSerializeLib;
using System.Xml;
using RASAdminEngine.Core.Exceptions;

namespace RASAdminEngine.Core.OutputModels
{
	public class InternalCertificate : RASListObj
	{
		#region Properties
		public CertificateStatus Status { get; internal set; }
		internal uint AcmeExpirationPeriod { get; set; }
		public string PublicKey { get; internal set; }
		public DateTime? ExpirationDate { get; internal set; }
		public CertificateKeySize KeySize { get; internal set; }
		public string CommonName { get; internal set; }
		#endregion

		#region TestSerialize.ITestSerializable implemeentation
		internal override uint GetDBTableID() { return (uint)RASObject.Certificate; }

		internal override string GetObjectTableDesc() { return "Certificate"; }
		#endregion

		#region RASSerializeLib.ISerialize implemeentation
		internal override void Serialize(bool bLoad, ref XmlNode parentNode)
		{
			Status = RASSerialize.Property(Status, bLoad, ref parentNode, "CertStatus");
			AcmeExpirationPeriod = RASSerialize.Property(AcmeExpirationPeriod, bLoad, ref parentNode, "AcmeExpiryPeriod", false);
			PublicKey = RASSerialize.Property(PublicKey, bLoad, ref parentNode, "CertPublicKey");
			// On load, the stored seconds are added to 1970-01-01 and converted with ToLocalTime,
			// which treats this unspecified-kind value as UTC. For example, 86400 becomes
			// 1970-01-02 00:00 UTC, shown in local time.
			DateTime baseTime = new DateTime(1970, 1, 1);
			ulong expireSec = 0;
			if (bLoad)
			{
				expireSec = RASSerialize.Property(expireSec, bLoad, ref parentNode, "ExpireDateInSec", false);
				ExpirationDate = baseTime.AddSeconds(expireSec).ToLocalTime();
			}
			else
			{
				if (ExpirationDate != null)
					expireSec = (ulong)(((DateTime)ExpirationDate).ToUniversalTime() - baseTime).TotalSeconds;
				expireSec = RASSerialize.Property(expireSec, bLoad, ref parentNode, "ExpireDateInSec", false);
			}
			KeySize = RASSerialize.Property(KeySize, bLoad, ref parentNode, "CertKeysize", false);
			CommonName = RASSerialize.Property(CommonName, bLoad, ref parentNode, "CertCommonName");
		}

		#endregion

		#region Interfaces.IListeners implementation

		internal override void LoadOverriddenSetings(IRemoteSettings session) { }

		#endregion
	}

	/// <summary>
	/// Represents a certificate object.
	/// </summary>
	public class Certificate : InternalCertificate
	{
		#region Properties

		public string Name
		{
			get { return m_Name; }
			internal set { m_Name = value; }
		}

		/// <summary>
		/// Site ID. A value of zero (0) indicates the default site.
		/// </summary>
		public uint SiteId
		{
			get { return m_SiteId; }
			internal set { m_SiteId = value; }
		}

		/// <summary>
		/// Enabled setting.
		/// </summary>
		public bool Enabled { get; internal set; }

		/// <summary>
		/// Certificate type.
		/// </summary>
		public CertificateType Type { get; internal set; }

		/// <summary>
		/// Acme challenge status.
		/// </summary>
		internal uint AcmeStatus { get; set; }

		/// <summary>
		/// Last revocation reason.
		/// </summary>
		internal uint AcmeLastRevokeReason { get; set; }

		/// <summary>
		/// Certificate/TLS Session Ticket (TST) Key usage.
		/// </summary>
		public CertificateUsages Usage { get; internal set; }

		/// <summary>
		/// Base 64-representation of the fingerprint.
		/// </summary>
		internal string Fingerprint { get; set; }

		/// <summary>
		/// Chain of intermediate certificates.
		/// </summary>
		public string Intermediate { get; internal set; }

		/// <summary>
		/// Private key.
		/// </summary>
		internal string PrivateKey { get; set; }

		/// <summary>
		/// Public key in PEM for req cert type; null for cert type.
		/// </summary>
		public string Request { get; internal set; }

		public string Description { get; internal set; }
		public string AlternateNames { get; internal set; }
		#endregion

		#region RASSerializeLib.ISerialize implemeentation
		internal override void Serialize(bool bLoad, ref XmlNode parentNode)
		{
			// For a request, the request text is placed in PublicKey first, because the base class
			// writes that field under "CertPublicKey".
			if (!bLoad && Type == CertificateType.Request)
				PublicKey = Request;
			base.Serialize(bLoad, ref parentNode);
			Name = RASSerialize.Property(Name, bLoad, ref parentNode, "CertName");
			SiteId = RASSerialize.Property(SiteId, bLoad, ref parentNode, "SiteID", false);
			Enabled = RASSerialize.Property(Enabled, bLoad, ref parentNode, "CertEnabled");
			Type = RASSerialize.Property(Type, bLoad, ref parentNode, "CertType");
			AcmeStatus = RASSerialize.Property(AcmeStatus, bLoad, ref parentNode, "CertAcmeStatus");
			AcmeLastRevokeReason = RASSerialize.Property(AcmeLastRevokeReason, bLoad, ref parentNode, "CertAcmeRevokeReason");
			Usage = RASSerialize.Property(Usage, bLoad, ref parentNode, "CertUsage");
			Fingerprint = RASSerialize.Property(Fingerprint, bLoad, ref parentNode, "CertFingerprint");
			Intermediate = RASSerialize.Property(Intermediate, bLoad, ref parentNode, "CertIntermediate");
			PrivateKey = RASSerialize.Property(PrivateKey, bLoad, ref parentNode, "CertPrivateKey");
			// This runs on both load and save once Type is set. A request's public key becomes
			// Request, and PublicKey and ExpirationDate are cleared. After a save, the object's
			// own PublicKey and ExpirationDate are therefore null.
			if (Type == CertificateType.Request)
			{
				Request = PublicKey;
				PublicKey = null;
				ExpirationDate = null;
			}
			Description = RASSerialize.Property(Description, bLoad, ref parentNode, "CertDescription");
			AlternateNames = RASSerialize.Property(AlternateNames, bLoad, ref parentNode, "CertAlternateName");
		}
		#endregion
	}
}
