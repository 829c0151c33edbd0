using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.OutputModels.AVD;
using RASAdminEngine.Core.OutputModels.HostPool;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Processes.HostPoolProc;
using System.Management.Automation;

namespace RASAdminEngine.Processes.AVDProc.AVDHostPoolProc
{
    /// <summary>
    /// Set AVD host pool
    /// </summary>
    [SignalRCommand("Set", "AVDHostPool", typeof(SetAVDHostPoolProc), typeof(SetAVDHostPoolProcModel), APIVersion.v5)]
    public class SetAVDHostPoolProc : SetListObjProc<SetAVDHostPoolProcModel, AVDHostPool>
    {
        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="context">RAS server context</param>
        public SetAVDHostPoolProc(Context context)
            : base(context, RASObject.AVDHostPool)
        {
        }

        #endregion Constructors       
    }
}
