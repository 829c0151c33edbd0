/*
 * Changes the Overwrite Support Actions settings for a site. SetOverwriteSupportActionsProc gives
 * a new, empty OverwriteSupportActions, the input model and the type to the GenericProcessHelper
 * built from CurrentSession in its constructor, writes a verbose log line and returns null.
 * SetOverwriteSupportActionsProcModel.UpdateObject merges the Enabled and URL inputs onto a model
 * and enforces that an enabled setting has a URL. It is registered for v5 only.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using System;
using System.Management.Automation;

namespace RASAdminEngine.Processes.OverwriteSupportActionsProc
{
    public class SetOverwriteSupportActionsProcModel : BaseInputModel<OverwriteSupportActions>
    {
        [Parameter(Mandatory = false)]
        [ValidateRange()]
        [RASOptions(ObjectSelector = true)]
        public uint SiteId { get; set; }

        /// <summary>
        /// Nullable so that leaving it out keeps the model's current state, not forcing false.
        /// </summary>
        [Parameter(Mandatory = false)]
        public bool? Enabled { get; set;  }

        /// <summary>
        /// Allows 0 to 1024 characters, so an empty string passes binding and can replace a stored
        /// URL.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateLength(0, 1024)]
        public String URL { get; set; }

        /// <summary>
        /// See <see cref="BaseInputModel.UpdateObject(BaseModel)"/>.
        /// </summary>
        public override bool UpdateObject(OverwriteSupportActions model)
        {
            if( model == null )
                return false;

            // update model                        
            model.Enabled = Enabled.GetValueOrDefault(model.Enabled);
            // Only null leaves the URL untouched; an empty string overwrites it.
            if (URL != null)
                model.URL = URL;


            // The check runs on the merged values, not the raw input. For example, Enabled=true
            // with URL="" throws. So does leaving both out when the model is already enabled with
            // an empty URL. Enabled=false with an empty URL passes.
            if (model.Enabled && String.IsNullOrEmpty(model.URL))
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_SUPPORTACTIONSURL_EMPTY);

            return true;
        }
    }

    [SignalRCommand(SignalRCommandAttribute.COMMAND_SET, SignalRCommandAttribute.COMMAND_OVERWRITESUPPORTACTIONS, typeof(SetOverwriteSupportActionsProc), typeof(SetOverwriteSupportActionsProcModel), APIVersion.v5)]
    public class SetOverwriteSupportActionsProc : BaseProcess<SetOverwriteSupportActionsProcModel>
    {
        /// <summary>
        /// Object that contains all logic in order to get, set or remove generic settings objects
        /// </summary>
        readonly GenericProcessHelper GenericProcessHelper;

        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="context"></param>
        public SetOverwriteSupportActionsProc(Context context) : base(context)
        {
            GenericProcessHelper = new GenericProcessHelper(CurrentSession);
        }

        /// <summary>
        /// Starting point of the process
        /// </summary>
        protected override object BeginProcess()
        {
            // The helper receives a new, blank settings object, not one read back beforehand in
            // this method.
            OverwriteSupportActions model = new OverwriteSupportActions();            

            GenericProcessHelper.UpdateGenObjSettings(InputModel, model, typeof(OverwriteSupportActions));

            CurrentSession.Log("Overwrite Support Actions URL settings updated.", LogLevel.Verbose);

            // Nothing is returned to the caller; success shows only as the verbose log line.
            return null;
        }
    }
}
