/*
 * Changes the enabled state and launch parameters of one file extension on a published RDS
 * application. The process inherits all behaviour from BaseSetPubItemExtensionProc. The model
 * finds the extension and changes only the fields the caller supplied. It then runs the base model
 * update.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using System;
using System.Linq;
using System.Management.Automation;

namespace RASAdminEngine.Processes.PubAppProc
{
    [SignalRCommand("Set", "PubAppFileExt", typeof(SetPubAppFileExtProc), typeof(SetPubAppFileExtProcModel), APIVersion.v5)]
    public class SetPubAppFileExtProc : BaseSetPubItemExtensionProc<SetPubAppFileExtProcModel>
    {
        public SetPubAppFileExtProc(Context context) : base(context)
        {
        }
    }

    public class SetPubAppFileExtProcModel : SetPubItemExtensionProcModel
    {
        [Parameter(Mandatory = false)]
        public bool? Enabled { get; set; }

        [Parameter(Mandatory = false)]
        public string Parameters { get; set; }

        public override string DefaultParameterSetName()
        {
            return "Id";
        }

        public override bool UpdateObject(PubItem model)
        {
            if (model == null)
            {
                return false;
            }
            // The match is culture-aware and ignores case. SingleOrDefault throws if more than one
            // entry matches.
            var extObj = ((PubRDSApp) model).FileExtensions.Where(x => x.Extension.Equals(Extension, StringComparison.CurrentCultureIgnoreCase)).SingleOrDefault();
            if (extObj == null)
            {
                throw new RASOperationExceptionWithParams(RASAdminEngine.Core.Exceptions.ErrorCode.AdminEngine_ObjectNotFound, ResourceName.IDS_EXTENSION_WAS_NOT_FOUND, Extension);
            }
            // A null value leaves the setting unchanged.
            if (Enabled != null)
            {
                extObj.Enabled = Enabled.Value;
            }
            // Null leaves the parameters unchanged. An empty string replaces them with an empty
            // value.
            if (Parameters != null)
            {
                extObj.Parameters = Parameters;
            }

            // The result of the base update is not checked, so this method returns true whenever
            // the extension was found.
            base.UpdateObject(model);

            return true;
        }
    }
}
