/*
 * Registers the Set ImageOptimization command for API v5 and pairs it with
 * SetImageOptimizationProcModel. All behaviour comes from the generic base class, and the
 * constructor only passes the context on.
 */
using System.Management.Automation;
using System.Security;
using Newtonsoft.Json;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.OutputModels.ImagesOptimization;
using RASAdminEngine.Core.OutputModels.ImagesOptimization.Categories;
using RASAdminEngine.Core.Parsing;

namespace RASAdminEngine.Processes.ImageOptimizationProc
{
    [SignalRCommand("Set", "ImageOptimization", typeof(SetImageOptimizationProc), typeof(SetImageOptimizationProcModel), APIVersion.v5)]
    public class SetImageOptimizationProc : BaseSetImageOptimizationProc<SetImageOptimizationProcModel>
    {
        public SetImageOptimizationProc(IContext context) : base(context)
        {
        }
    }
}
