/*
 * Nested web server configuration: KestrelConfig holds EndPointsConfig, which holds
 * HttpsDefaultCertConfig, which holds CertificateConfig. The shouldSerializePassword flag given to
 * the outer constructor is handed down each level to the certificate. All four Serialize overrides
 * have empty bodies, so none of these values is written to or read from XML through that path.
 */
using System;
using System.Runtime.InteropServices;
using RASSerializeLib;
using System.Xml;

namespace RASAdminEngine.Core.OutputModels.WebAdminSettConfig
{
	public class KestrelConfig : RASBaseGenericObj
	{
		public EndPointsConfig EndPoints { get; set; }
		public KestrelConfig(bool shouldSerializePassword = true)
		{
			EndPoints = new EndPointsConfig(shouldSerializePassword);
		}

		/// <summary>
		/// Any difference reported by the inherited CompareTo counts as a reason to restart.
		/// </summary>
		internal bool ShouldRestart(KestrelConfig other)
		{
			if (CompareTo(other) != 0)
				return true;
			return false;
		}

		internal override string GetObjectTableDesc()
		{
			return "Kestrel Config";
		}
    
		internal override void Serialize(bool bLoad, ref XmlNode parentNode)
		{
		}
	}
	public class EndPointsConfig : RASBaseGenericObj
  {
		public HttpsDefaultCertConfig HttpsDefaultCert { get; set; }
		public EndPointsConfig(bool shouldSerializePassword = true)
		{
			HttpsDefaultCert = new HttpsDefaultCertConfig(shouldSerializePassword);
		}

		internal override string GetObjectTableDesc()
    {
      return "End Points Config";
    }

    internal override void Serialize(bool bLoad, ref XmlNode parentNode)
    {
    }
  }
	public class HttpsDefaultCertConfig : RASBaseGenericObj
	{
		public CertificateConfig Certificate { get; set; }
		public string Url { get; set; } = "https://*:20443";

		public HttpsDefaultCertConfig(bool shouldSerializePassword = true)
		{
			Certificate = new CertificateConfig(shouldSerializePassword);
		}

		internal override string GetObjectTableDesc()
    {
      return "Https Default Cert Config";
    }

    internal override void Serialize(bool bLoad, ref XmlNode parentNode)
    {
    }
  }
	public class CertificateConfig : RASBaseGenericObj
	{
    public CertificateConfig(bool shouldSerializePassword = true)
    {
      m_ShouldSerializePassword = shouldSerializePassword;
    }
    public string Path { get; set; }
    public string EncryptedPassword { get; set; }
    internal bool m_ShouldSerializePassword { get; set; }	
    /// <summary>
    /// Both methods return the flag given at construction. With false, serializers that honor the
    /// ShouldSerialize naming pattern skip the encrypted password.
    /// </summary>
    public bool ShouldSerializeEncryptedPassword()
    {
      return m_ShouldSerializePassword;
    }

    public bool ShouldSerializePassword()
    {
      return m_ShouldSerializePassword;
    }

		internal override string GetObjectTableDesc()
    {
      return "Certificate Config";
    }

    internal override void Serialize(bool bLoad, ref XmlNode parentNode)
    {
    }

    /// <summary>
    /// Sett_Enc fills pBytes with a native buffer holding a UTF-16 string, which is copied into
    /// EncryptedPassword and then released with Sett_FreeMem. If the call fails or returns a null
    /// pointer, EncryptedPassword keeps its previous value.
    /// </summary>
    internal void EncryptPassword(string password)
    {
      uint len = 0;
      IntPtr pBytes = new IntPtr();
      if (NativeMethods.Sett_Enc(password, ref pBytes, ref len, false, false))
      {
        if (pBytes != IntPtr.Zero)
        {
          EncryptedPassword = Marshal.PtrToStringUni(pBytes);
          NativeMethods.Sett_FreeMem(pBytes);
        }
      }
    }
  }
}
