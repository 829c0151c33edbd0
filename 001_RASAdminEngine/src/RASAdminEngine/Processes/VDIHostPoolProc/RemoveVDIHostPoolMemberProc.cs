/*
 * Removes one member, chosen by its Id, from a VDI host pool. The model's UpdateObject drops the
 * matching member from the pool's member list. RemoveVDIHostPoolMemberProc runs this model through
 * VDIHostPoolMemberProc. The credential and NoUninstall options only set the inherited fields
 * m_Username, m_Password and m_Uninstall.
 */
using Newtonsoft.Json;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Parsing;
using System.Management.Automation;
using System.Security;

namespace RASAdminEngine.Processes.VDIHostPoolProc
{
	public class RemoveVDIHostPoolMemberProcModel : VDIHostPoolMemberProcModel
	{
		[Parameter(Mandatory = true)]
        [ValidateRange]
		[RASOptions(HiddenInREST = true)]
		public uint Id { get; set; }

		[Parameter(ParameterSetName = "Name", Mandatory = false)]
		[Parameter(ParameterSetName = "Id", Mandatory = false)]
		[Parameter(ParameterSetName = "InputObject", Mandatory = false)]
		[RASOptions(HiddenInREST = true)]
		[JsonConverter(typeof(SwitchParameterConverter))]
		public SwitchParameter NoUninstall { get => !m_Uninstall; set => m_Uninstall = !value; }

		/// <summary>
		/// Credentials are mandatory only in the three WithCreds parameter sets and do not appear
		/// in the others.
		/// </summary>
		[Parameter(ParameterSetName = "NameWithCreds", Mandatory = true)]
		[Parameter(ParameterSetName = "IdWithCreds", Mandatory = true)]
		[Parameter(ParameterSetName = "InputObjectWithCreds", Mandatory = true)]
        [ValidateNotNullOrEmpty]
        [RASOptions(HiddenInREST = true)]
        public string Username
		{
			get
			{
				return m_Username;
			}
			set
			{
				m_Username = value;
			}
		}
		[Parameter(ParameterSetName = "NameWithCreds", Mandatory = true)]
		[Parameter(ParameterSetName = "IdWithCreds", Mandatory = true)]
		[Parameter(ParameterSetName = "InputObjectWithCreds", Mandatory = true)]
		[ValidatePassword]
        [JsonConverter(typeof(SecureStringConverter))]
        [RASOptions(HiddenInREST = true)]
        public SecureString Password
		{
			get
			{
				return m_Password;
			}
			set
			{
				m_Password = value;
			}
		}

		public override bool UpdateObject(VDIHostPool model)
		{
			if(model != null)
			{
				// The loop stops right after the removal, so enumeration never continues over the
				// changed collection. Only the first member with a matching Id is removed. The
				// method returns true even when no member matches or the model is null.
				foreach(VDIHostPoolMember mem in model.Members.Members)
				{
					if (mem.Id == Id)
					{
						model.Members.Members.Remove(mem);
						break;
					}
				}
			}
			return true;
		}

		public RemoveVDIHostPoolMemberProcModel()
		{
		}
	}

	[SignalRCommand("Remove", "VDIHostPoolMember", typeof(RemoveVDIHostPoolMemberProc), typeof(RemoveVDIHostPoolMemberProcModel), APIVersion.v5)]
	public class RemoveVDIHostPoolMemberProc : VDIHostPoolMemberProc<RemoveVDIHostPoolMemberProcModel>
	{
		public RemoveVDIHostPoolMemberProc(Context context) : base(context)
		{ }
	}
}
