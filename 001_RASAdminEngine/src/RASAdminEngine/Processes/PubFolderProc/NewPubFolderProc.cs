/*
 * Create command for published folders. The constructor sets PubObjectType to Folder, so no
 * PreProcess override is needed. The model adds only AdminOnly to the shared published-item fields
 * that the base UpdateObject writes.
 */
using System;
using System.Management.Automation;
using Newtonsoft.Json;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Parsing;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Processes;
using RASAdminEngine.Processes.PublishingProc;

namespace RASAdminEngine.Processes.PubFolderProc
{
    public class NewPubFolderProcModel : BasePubItemNewProcModel
    {
        [Parameter(Mandatory = false)]
        [JsonConverter(typeof(SwitchParameterConverter))]
        public SwitchParameter AdminOnly { get; set; }

        public override bool UpdateObject(PubItem model)
        {
            if (model == null)
                return false;

            bool status = base.UpdateObject(model);

            if (status)
            {
                var pubFolder = (PubFolder)model;
                {
                    // An omitted switch converts to false, so a new folder is admin-only only when
                    // the switch is given.
                    pubFolder.AdminOnly = (Boolean)this.AdminOnly;
                }
            }
            return status;
        }
    }

    [SignalRCommand("New", "PubFolder", typeof(NewPubFolderProc), typeof(NewPubFolderProcModel), APIVersion.v5)]
    public sealed class NewPubFolderProc : BasePubItemNewProc<NewPubFolderProcModel>
    {
        public NewPubFolderProc(Context context) : base(context)
        {
            this.PubObjectType = RASPubObject.Folder;
        }
    }
}
