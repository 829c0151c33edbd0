/*
 * General published-item get model: Name and Id are views over the shared m_Name and m_Id fields
 * that the base get process reads. Both are optional, and Name is the default set, so a call with
 * neither reaches the name branch with an empty filter.
 */
using Parameter = System.Management.Automation.ParameterAttribute;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core;

namespace RASAdminEngine.Processes.PublishingProc
{
    public class PubItemGetProcModel : BasePubItemGetUpdateProcModel
    {
        [Parameter(Position = 0, ParameterSetName = ParameterSet.Name, Mandatory = false)]
        [ValidateLength]
        [RASOptions(ObjectSelector = true)]
        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        [Parameter(ParameterSetName = ParameterSet.Id, Mandatory = false, Position = 0)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint Id
        {
            get { return m_Id; }
            set { m_Id = value; }
        }

        public override string DefaultParameterSetName()
        {
            return ParameterSet.Name;
        }
    }
}
