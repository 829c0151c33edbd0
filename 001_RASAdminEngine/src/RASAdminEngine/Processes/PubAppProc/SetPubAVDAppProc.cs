/*
 * Updates a published AVD application. PreProcess marks the input model as AVDApp. SubProcess
 * applies the input model to the fetched item and saves it through PubProcessHelper.SetPubObj,
 * passing the lock flag through. The model adds only the AVD host pool on top of the common
 * application settings.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.OutputModels.Template;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Processes.PublishingProc;
using System.Collections.Generic;
using System.Management.Automation;

namespace RASAdminEngine.Processes.PubAppProc
{
    [SignalRCommand("Set", "PubAVDApp", typeof(SetPubAVDAppProc), typeof(SetPubAVDAppProcModel), APIVersion.v5)]
    public sealed class SetPubAVDAppProc : BasePubItemUpdateProc<SetPubAVDAppProcModel>
    {
        public SetPubAVDAppProc(Context context) : base(context, true)
        {
        }
        protected override void PreProcess()
        {
            InputModel.PubType = RASPubObject.AVDApp;
        }

        protected override void SubProcess(PubItem model, bool APLock)
        {
            InputModel.UpdateObject(model);
            PubProcessHelper.SetPubObj(model, APLock);
        }
    }

    public class SetPubAVDAppProcModel : BaseSetPubAppProcModel
    {
        /// <summary>
        /// Mandatory, yet declared nullable. UpdateObject still handles a null value.
        /// </summary>
        [Parameter(Mandatory = true)]
        public uint? AVDHostPoolID { get; set; }

        public override string DefaultParameterSetName()
        {
            return "Id";
        }

        /// <summary>
        /// Returns false for a null model or when the base update fails. Otherwise the model is
        /// cast to PubAVDApp.
        /// </summary>
        public override bool UpdateObject(PubItem model)
        {
            if (model == null)
            {
                return false;
            }
            else if (!base.UpdateObject(model))
            {
                return false;
            }
            PubAVDApp PubModel = (PubAVDApp)model;
            // A null input keeps the current pool. For example, stored 5 with null input stays 5,
            // and input 9 stores 9.
            PubModel.AVDHostPoolID = AVDHostPoolID.GetValueOrDefault(PubModel.AVDHostPoolID);
            return true;
        }
    }
}
