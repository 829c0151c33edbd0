/*
 * Registers the v5 Set CustomRoute command. All of the work is done by the generic SetListObjProc
 * base, which is given RASObject.CustomRoute and the SetCustomRouteProcModel input model.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;

namespace RASAdminEngine.Processes.CustomRouteProc
{
    [SignalRCommand(Constants.SET, RASObject.CustomRoute, typeof(SetCustomRouteProc), typeof(SetCustomRouteProcModel),
        APIVersion.v5
    )]
    public class SetCustomRouteProc : SetListObjProc<SetCustomRouteProcModel, CustomRoute>
    {
        public SetCustomRouteProc(Context context) : base(context, RASObject.CustomRoute)
        {
        }
    }
}
