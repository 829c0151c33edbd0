/*
 * Deletes a client policy chosen by name, by Id or by a piped ClientRules object; Id is the
 * default parameter set. The model only exposes these three selectors over its base fields. The
 * process hands the work to the generic list-object removal for the ClientRules list.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using System.Management.Automation;

namespace RASAdminEngine.Processes.ClientPolicyProc
{
    public class RemoveClientPolicyProcModel : ListObjInputModel<ClientRules>
    {
        public RemoveClientPolicyProcModel()
        {
            m_Uninstall = false;
        }

        [Parameter(Position = 0, ParameterSetName = "Name", Mandatory = true)]
        [ValidateLength]
        [RASOptions(ObjectSelector = true)]
        public string Name { get => m_Name; set => m_Name = value; }

        [Parameter(Position = 0, ParameterSetName = "Id", Mandatory = true)]
        [ValidateRange()]
        [RASOptions(ObjectSelector = true)]
        public uint Id { get => m_Id; set => m_Id = value; }

        [Parameter(ParameterSetName = "InputObject", Mandatory = true, ValueFromPipeline = true, Position = 0)]
        [RASOptions(ObjectSelector = true)]
        public new ClientRules InputObject
        {
            get => (ClientRules)m_InputObject;
            set => m_InputObject = value;
        }

        public override string DefaultParameterSetName()
        {
            return "Id";
        }
    }


    [SignalRCommand("Remove", "ClientPolicy", typeof(RemoveClientPolicyProc), typeof(RemoveClientPolicyProcModel), APIVersion.v5)]
    public class RemoveClientPolicyProc : RemoveListObjProc<RemoveClientPolicyProcModel, ClientRules>
    {
        public RemoveClientPolicyProc(Core.Context context) : base(context, RASObject.ClientRules)
        {
        }
    }
}
