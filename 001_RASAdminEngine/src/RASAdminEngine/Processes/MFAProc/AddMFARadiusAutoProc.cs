/*
 * Appends a new automation entry to a RADIUS-type MFA object. Parameter attributes bound the text
 * fields: the command takes 1 to 100 characters, the title 1 to 20, and the action message up to
 * 150. UpdateObject gives the entry an ID one above the highest existing ID and places it after
 * all existing entries by priority. AutoSend is always false for entries created here. Selection,
 * saving and logging come from BaseSetMFARadiusProc.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels.MFA;
using System;
using System.Linq;
using System.Management.Automation;
using System.Security.Authentication;

namespace RASAdminEngine.Processes.MFAProc
{
    public class AddMFARadiusAutoProcModel : BaseSetMFARadiusProcModel
    {

        [Parameter(Mandatory = true)]
        [ValidateLength(1, 100)]
        public string Command { get; set; }

        [Parameter(Mandatory = true)]
        [ValidateLength(1, 20)]
        public string Title { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateLength(0, 150)]
        public string ActionMessage { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateDescription]
        public string Description { get; set; }



        [Parameter(Mandatory = false)]
        public bool Enabled { get; set; } = true;


        [Parameter(Mandatory = false)]
        public ImageType Image { get; set; } = ImageType.Alert;


        public override bool UpdateObject(Core.OutputModels.MFA.MFA model)
        {
            if (model == null)
                return false;

            CheckMFARadiusType(model.Type);

            var mfaRadius = (MFARadius)model;
            // The loop looks for the largest Id, so gaps do not matter: with IDs 1, 4 and 2 the
            // new entry gets 5. With an empty list lastId stays 0 and the first entry gets 1.
            uint lastId = 0;
            foreach (var info in mfaRadius.AutomationInfoList)
            {
                if (info.Id > lastId)
                    lastId = info.Id;
            }

            // Priority is the count before the add, so the entry goes after the existing ones;
            // with three entries it gets priority 3.
            var mfaRadiusAutoInfo = new MFARadiusAutoInfo
            {
                Id = lastId + 1,
                AutoSend = false,
                Command = Command,
                Enabled = Enabled,
                Priority = (uint)mfaRadius.AutomationInfoList.Count,
                Image = Image,
                Title = Title,
                ActionMessage = ActionMessage,
                Description = Description
                
            };
            mfaRadius.AutomationInfoList.Add(mfaRadiusAutoInfo);

            return true;
        }
    }

    [SignalRCommand("Add", "MFARadiusAuto", typeof(AddMFARadiusAutoProc), typeof(AddMFARadiusAutoProcModel), APIVersion.v5)]
    public class AddMFARadiusAutoProc : BaseSetMFARadiusProc<AddMFARadiusAutoProcModel>
    {
        public AddMFARadiusAutoProc(Context context) : base(context, "Radius Auto")
        {

        }

      

    }
}
