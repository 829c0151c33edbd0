/*
 * Appends a new auto condition to a RADIUS-type MFA object. The condition holds the given patterns
 * and the optional automation IDs. UpdateObject takes the condition's ID from the object's NextId
 * counter and places it after all existing conditions by priority. Selection, saving and logging
 * come from BaseSetMFARadiusProc.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels.MFA;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management.Automation;
using System.Security.Authentication;

namespace RASAdminEngine.Processes.MFAProc
{
    public class AddMFARadiusAutoConditionProcModel : BaseSetMFARadiusProcModel
    {

        [Parameter(Mandatory = false)]
        public uint[] AutoIds { get; set; }

        [Parameter(Mandatory = true)]
        public string[] Patterns { get; set; }


        [Parameter(Mandatory = false)]
        public bool Enabled { get; set; } = true;


        public override bool UpdateObject(Core.OutputModels.MFA.MFA model)
        {
            // A null model returns false here instead of throwing.
            if (model == null)
                return false;

            CheckMFARadiusType(model.Type);

            var mfaRadius = (MFARadius)model;
            // The post-increment gives the condition the current counter and then advances it:
            // with NextId 3 the condition gets Id 3 and NextId becomes 4. Priority is the list
            // count before the add, so with two existing conditions the new one gets priority 2. A
            // null AutoIds becomes an empty list, while Patterns is mandatory and copied into a
            // new list.
            var mfaRadiusAutoCondition = new MFARadiusAutoCondition
            {
                Id = mfaRadius.AutoConditions.NextId++,
                Priority = (uint)mfaRadius.AutoConditions.AutoConditionsList.Count,
                Enabled = Enabled,
                AutoIds = AutoIds != null ? AutoIds.ToList() : new List<uint>(),
                Patterns = Patterns.ToList()
            };

            mfaRadius.AutoConditions.AutoConditionsList.Add(mfaRadiusAutoCondition);

            return true;
        }
    }

    [SignalRCommand("Add", "MFARadiusAutoCondition", typeof(AddMFARadiusAutoConditionProc), typeof(AddMFARadiusAutoConditionProcModel), APIVersion.v5)]
    public class AddMFARadiusAutoConditionProc : BaseSetMFARadiusProc<AddMFARadiusAutoConditionProcModel>
    {

        public AddMFARadiusAutoConditionProc(Context context) : base(context, "Radius Auto Condition")
        {

        }

      

    }
}
