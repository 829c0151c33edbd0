/*
 * Defines the get command for AVD host pools. Its model lets the caller select by Name with an
 * optional SiteId or by Id, all optional. GetListObjProc does the lookup for
 * RASObject.AVDHostPool, so the process adds no code of its own. The assignment get command
 * derives from both the model and the process.
 */
using System.Management.Automation;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels.AVD;
using RASAdminEngine.Core.Attributes;

namespace RASAdminEngine.Processes.AVDProc.AVDHostPoolProc
{
    public class GetAVDHostPoolProcModel : ListObjInputModel<AVDHostPool>
    {
        /// <summary>
        /// Redeclared with new so this command can make Name optional and positional, while still
        /// reading and writing the base m_Name field.
        /// </summary>
        [Parameter(Position = 0, ParameterSetName = "Name", Mandatory = false)]
        [ValidateLength]
        [RASOptions(ObjectSelector = true)]
        public new string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        [Parameter(ParameterSetName = "Name", Mandatory = false, Position = 1)]
        [RASOptions(ObjectSelector = true)]
        [ValidateRange]
        public new uint SiteId
        {
            get { return m_SiteId; }
            set { m_SiteId = value; }
        }

        /// <summary>
        /// Id shares position 0 with Name but sits in a different parameter set, so the chosen set
        /// decides how a positional value binds.
        /// </summary>
        [Parameter(ParameterSetName = "Id", Mandatory = false, Position = 0)]
        [RASOptions(ObjectSelector = true)]
        [ValidateRange]
        public new uint Id
        {
            get { return m_Id; }
            set { m_Id = value; }
        }

        /// <summary>
        /// With Name as the default set, a call that gives no selector runs in the Name set with
        /// Name unset.
        /// </summary>
        public override string DefaultParameterSetName()
        {
            return "Name";
        }
    }

    [SignalRCommand("Get", "AVDHostPool", typeof(GetAVDHostPoolProc), typeof(GetAVDHostPoolProcModel), APIVersion.v5)]
    public class GetAVDHostPoolProc : GetListObjProc<GetAVDHostPoolProcModel, AVDHostPool>
    {
        public GetAVDHostPoolProc(IContext context) :
            base(context, RASObject.AVDHostPool)
        {

        }
    }
}
