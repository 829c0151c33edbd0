/*
 * Reads the Overwrite Support Actions settings for one site. The process creates a
 * GenericProcessHelper from CurrentSession once, in its constructor. BeginProcess asks that helper
 * for the OverwriteSupportActions settings object of the chosen site, using the inherited APLock,
 * and returns it as the result. It is registered for v5 only.
 */
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using System;
using System.Management.Automation;

namespace RASAdminEngine.Processes.OverwriteSupportActionsProc
{
    public class GetOverwriteSupportActionsProcModel : BaseInputModel
    {
        [Parameter(Mandatory = false)]
        [ValidateRange()]
        [RASOptions(ObjectSelector = true)]
        public uint SiteId { get; set; } = 0;
    }

    [SignalRCommand(SignalRCommandAttribute.COMMAND_GET, SignalRCommandAttribute.COMMAND_OVERWRITESUPPORTACTIONS, typeof(GetOverwriteSupportActionsProc), typeof(GetOverwriteSupportActionsProcModel), APIVersion.v5)]
    public class GetOverwriteSupportActionsProc : BaseProcess<GetOverwriteSupportActionsProcModel>
    {
        /// <summary>
        /// Object that contains all logic in order to get, set or remove generic settings objects
        /// </summary>
        readonly GenericProcessHelper GenericProcessHelper;

        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="context"></param>
        public GetOverwriteSupportActionsProc(IContext context) : base(context)
        {
            GenericProcessHelper = new GenericProcessHelper(CurrentSession);
        }

        /// <summary>
        /// Starting point of the process
        /// </summary>
        protected override object BeginProcess()
        {
            // The helper's result is cast to OverwriteSupportActions, so a returned object of any
            // other type throws InvalidCastException, while null passes through as null.
            return (OverwriteSupportActions)GenericProcessHelper.GetGenObjSettings(typeof(OverwriteSupportActions), InputModel.SiteId, InputModel.APLock);
        }
    }
}
