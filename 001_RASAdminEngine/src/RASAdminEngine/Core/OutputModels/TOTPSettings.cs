/*
 * Holds TOTP settings: a type name, a user-enrollment choice and an expiry time. In XML the expiry
 * is kept as a Unix timestamp string. Serialize therefore converts it through ProcessHelpers
 * before saving and after loading.
 */
using RASAdminEngine.Core.Process;
using System;
using System.Xml;

namespace RASAdminEngine.Core.OutputModels
{
	/// <summary>
	/// Time based One Time Password settings
	/// </summary>
	public class TOTPSettings : RASBaseGenericObj, IComparable<TOTPSettings>
	{
		/// <summary>
		/// TOTP type
		/// </summary>
		public string Type { get; internal set; }

		/// <summary>
		/// User enrollment
		/// </summary>
		public UserEnrollment UserEnrollment { get; internal set; }

		/// <summary>
		/// End date (valid until)
		/// </summary>
		public DateTime UntilDateTime { get; internal set; }

		internal override void Serialize(bool bLoad, ref XmlNode parentNode)
		{
			// This tag is stored as unix timestamp
			string unixTimeString = "";
			if (!bLoad)
			{
				// Runs only on save: the local time is converted to Unix seconds, then to text.
				unixTimeString = ProcessHelpers.LocalDateTimeToUnixTime(this.UntilDateTime).ToString();
			}

			// TOTP values
			Type = RASSerialize.Property(Type, bLoad, ref parentNode, "TOTPType");
			UserEnrollment = RASSerialize.Property(UserEnrollment, bLoad, ref parentNode, "AllowEnrollment");
			// Must run between the two bLoad branches. It writes the text built above, or returns
			// the text that was loaded.
			unixTimeString = RASSerialize.Property(unixTimeString, bLoad, ref parentNode, "UntilDateTime");

			if (bLoad)
			{
				// long.Parse throws FormatException if the loaded text is empty or not a number,
				// and OverflowException if it is outside the long range.
				long unixTime = long.Parse(unixTimeString);
				UntilDateTime = ProcessHelpers.LocalDateTimeFromUnixTime(unixTime);
			}
		}

		internal override uint GetDBTableID() { return 23u; }

		internal override string GetObjectTableDesc() { return "TOTP settings of Secondary level authentication settings."; }

		public override int GetHashCode()
		{
			// A null Type is replaced with an empty string on the object itself.
			Type = Type ?? string.Empty;

			return base.GetHashCode() ^ Type.GetHashCode() ^ UserEnrollment.GetHashCode() ^ UntilDateTime.GetHashCode();
		}

		protected override int CompareToValues(RASBaseGenericObj other)
		{
			int result = base.CompareToValues(other);
			if (result != 0) return result;
			if (!(other is TOTPSettings)) return CompareTypes(other);

			TOTPSettings cast = (TOTPSettings)other;

			// Type.CompareTo needs this object's Type to be non-null. A null Type on the other
			// side compares as smaller, so it sorts first.
			result = Type.CompareTo(cast.Type);
			if (result != 0) return result;
			result = UserEnrollment.CompareTo(cast.UserEnrollment);
			if (result != 0) return result;
			// Expiry times are ordered by their DateTime tick values.
			result = UntilDateTime.CompareTo(cast.UntilDateTime);


			return result;
		}

		public int CompareTo(TOTPSettings other)
		{
			return base.CompareTo(other);
		}
	}
}
