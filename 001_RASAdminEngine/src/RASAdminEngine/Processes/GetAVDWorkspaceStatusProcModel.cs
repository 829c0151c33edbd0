/*
 * Input model for the AVD workspace status query, reusing the workspace query's parameters but
 * retyping the pipeline InputObject as AVDWorkspace and making Name the default parameter set.
 */
using System.Management.Automation;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.OutputModels.AVD;
using RASAdminEngine.Processes.AVDProc.AVDWorkspaceProc;

namespace RASAdminEngine.Processes
{
    public class GetAVDWorkspaceStatusProcModel : GetAVDWorkspaceProcModel
    {
        #region properties - inputs only
        [Parameter(ParameterSetName = "InputObject", Mandatory = false, ValueFromPipeline = true, Position = 0)]
        [RASOptions(ObjectSelector=true)]
        public new AVDWorkspace InputObject
        { 
            // Casts the stored object on each read, so a stored object of another type throws an
            // InvalidCastException.
            get { return (AVDWorkspace)m_InputObject; } 
            internal set { m_InputObject = value; } 
        }

        public override string DefaultParameterSetName()
        {
            return "Name";
        }
        #endregion
    }
}
