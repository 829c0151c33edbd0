/*
 * Base input model for commands that change a client policy. The policy is picked by name, by id
 * or from a pipeline object, with "Id" as the default parameter set, and UpdateObject only raises
 * the policy's version. The add-connection model makes its own edit first and calls this method
 * last.
 */
using System.Management.Automation;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.OutputModels;

namespace RASAdminEngine.Processes.ClientPolicyProc
{
    public class BaseSetClientPolicyProcModel : ListObjInputModel<ClientRules>
    {
        [Parameter(Position = 0, ParameterSetName = "Name", Mandatory = true)]
        [ValidateLength]
        [RASOptions(ObjectSelector = true, AlternativeNameFor = "NewName")]
        public string Name { get { return m_Name; } set { m_Name = value; } }

        [Parameter(Position = 0, ParameterSetName = "Id", Mandatory = true)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint Id { get { return m_Id; } set { m_Id = value; } }

        [Parameter(ParameterSetName = "InputObject", Mandatory = true, ValueFromPipeline = true, Position = 0)]
        [RASOptions(ObjectSelector = true)]
        public new ClientRules InputObject { get { return (ClientRules)m_InputObject; } set { m_InputObject = value; } }

        public override string DefaultParameterSetName()
        {
            return "Id";
        }

        /// <summary>
        /// A null model returns false and changes nothing; otherwise the version goes up by one, so
        /// version 4 becomes 5 and the method reports success.
        /// </summary>
        public override bool UpdateObject(ClientRules model)
        {
            if (model == null)
                return false;

            model.Version++;
            return true;
        }
    }
}
