/*
 * Sets a client policy through the generic list-object set process and, when the model carries an
 * Order, first moves the policy to that position.
 */
using System;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;

namespace RASAdminEngine.Processes.ClientPolicyProc
{
  [SignalRCommand("Set", "ClientPolicy", typeof(SetClientPolicyProc), typeof(SetClientPolicyProcModel),
    APIVersion.v5)]
  public class SetClientPolicyProc : SetListObjProc<BaseSetClientPolicyProcModel, ClientRules>
  {
    public SetClientPolicyProc(Context context) : base(context, RASObject.ClientRules)
    {
    }

    protected override object BeginProcess()
    {
      try
      {
        var setClientModel = (SetClientPolicyProcModel)InputModel;
        // The reorder runs before the base property update. When InputModel is not a
        // SetClientPolicyProcModel, the cast throws, the reorder is skipped and the base update
        // still runs.
        if (((SetClientPolicyProcModel)InputModel).Order.HasValue)
        {
          RASListObjWithOrder.ChangeOrder(CurrentSession, RASObject.ClientRules, 0, InputModel.Id, ((SetClientPolicyProcModel)InputModel).Order.Value);
        }
      }
      catch (InvalidCastException)
      {
        // do nothing.
      }

      return base.BeginProcess();
    }
  }
}
