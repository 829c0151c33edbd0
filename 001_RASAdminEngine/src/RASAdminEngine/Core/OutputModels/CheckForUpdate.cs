using System;
using RASSerializeLib;
using RASAdminEngine.Core.Exceptions;

namespace RASAdminEngine.Core.OutputModels
{
	/// <summary>
	/// Represents the check for update object.
	/// </summary>
	public class CheckForUpdate : InternalCheckForUpdate
	{
		#region Properties
		/// <summary>
		/// Message from update service.
		/// </summary>
		[RASAdminEngine.Core.Attributes.FormatTableView(0, 30)]
		public string Message { get { return FormatMessage(m_Message); } set { m_Message = value; } }
		#endregion

		#region INTERNAL
		internal string FormatMessage(string message)
		{
			// Each backslash becomes a line break, so "a\b" reads as two lines. A null message
			// reads as an empty string, and the setter keeps the raw text.
			if (message != null)
				return message.Replace('\\', '\n');
			return "";
		}

		internal override string GetObjectTableDesc() { return "RAS Check For Update"; }
		#endregion
	}
}
