/*
 * Base for processes that change the file-extension settings of a published item. SubProcess
 * receives the PubItem and throws for any type other than RDSApp. It then applies the input
 * model's changes with UpdateObject and writes the item back with PubProcessHelper.SetPubObj, in
 * that order, so the check runs before anything is changed or saved.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels;
using System;
using RASAdminEngine.Core.Attributes;
using Newtonsoft.Json;
using RASAdminEngine.Core.Parsing;
using RASAdminEngine.Processes.PublishingProc;

namespace RASAdminEngine.Processes.PubAppProc
{
    public abstract class BaseSetPubItemExtensionProc : BasePubItemGetUpdateProc<SetPubItemExtensionProcModel>
    {
        protected BaseSetPubItemExtensionProc(Context context) : base(context)
        {

        }
        protected override void SubProcess(PubItem model)
        {
            if (!(model.Type == RASPubObjects.RDSApp))
                throw new RASOperationException("Invalid Pub application type - Only PubRDSApp supports file extensions.", RASErrorCategory.InvalidOperation);
            this.InputModel.UpdateObject(model);
            PubProcessHelper.SetPubObj(model);
        }
    }
}
