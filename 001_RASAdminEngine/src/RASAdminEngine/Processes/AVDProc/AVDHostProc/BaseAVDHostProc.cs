/*
 * Gives the AVD host new and remove commands a shared base. The model adds an optional SiteId and
 * defaults to the Templated set. The abstract process creates one AVDHostProcessHelper from the
 * current session for its subclasses to use.
 */
using System.Management.Automation;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.Process;

namespace RASAdminEngine.Processes.AVDProc.AVDHostProc
{
    public class BaseAVDHostProcModel : BaseInputModel
    {
        [RASOptions(ObjectSelector = true)]
        [ValidateRange]
        [Parameter(Mandatory = false, Position =1)]
        public uint SiteId { get; set; }
        public override string DefaultParameterSetName()
        {
            // The Standalone model subclasses override this to select their own default set.
            return "Templated";
        }
    }

    public abstract class BaseAVDHostProc<TProcModel>:BaseProcess<TProcModel>
        where TProcModel: BaseAVDHostProcModel
    {
        /// <summary>
        /// Internal so subclasses can call it; it is built in the constructor, so it is ready
        /// before BeginProcess runs.
        /// </summary>
        internal readonly AVDHostProcessHelper AvdHostProcessHelper;
        public BaseAVDHostProc(IContext context) : base(context)
        {
            AvdHostProcessHelper = new AVDHostProcessHelper(CurrentSession);
        }
    }
}
