/*
 * Reads client policies. The name selector is optional and is the default parameter set, while the
 * id set makes an id mandatory. The command only binds this model to the generic list-object get
 * process for ClientRules, which the assignment and connection commands extend.
 */
using System.Management.Automation;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;

namespace RASAdminEngine.Processes.ClientPolicyProc
{
    public class GetClientPolicyProcModel : ListObjInputModel<ClientRules>
    {

        /// <summary>
        /// Because Name is not mandatory in its set, the command can run with no selector at all
        /// and fall into the default "Name" set.
        /// </summary>
        [Parameter(Position = 0, ParameterSetName = "Name", Mandatory = false)]
        [ValidateLength]
        [RASOptions(ObjectSelector = true)]
        public string Name { get { return m_Name; } set { m_Name = value; } }

        [Parameter(Position = 0, ParameterSetName = "Id", Mandatory = true)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint Id { get { return m_Id; } set { m_Id = value; } }

        public override string DefaultParameterSetName()
        {
            return "Name";
        }
    }

    [SignalRCommand("Get", "ClientPolicy", typeof(GetClientPolicyProc), typeof(GetClientPolicyProcModel), APIVersion.v5)]
    public class GetClientPolicyProc : GetListObjProc<GetClientPolicyProcModel, ClientRules>
    {
        /// <summary>
        /// RASObject.ClientRules tells the generic process which kind of list object to look up.
        /// </summary>
        public GetClientPolicyProc(Context context) : base(context, RASObject.ClientRules)
        {
        }
    }
}
