/*
 * Registers the New cmdlet for CmdInfo.Session.Noun with CredentialsParameter.Body as the default
 * set. It overrides two RASCmdlet steps around NewSessionProc.
 */
using RASAdmin.Helpers;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core;
using RASAdminEngine.Processes.SessionProc;
using System.Management.Automation;

namespace RASAdmin.Commands
{
    [Cmdlet(
        VerbsCommon.New,
        RASStorage.CmdletPrefix + CmdInfo.Session.Noun,
        DefaultParameterSetName = CredentialsParameter.Body,
        HelpUri = RASStorage.HelpUriPath + @"#New-RASSession")]
    [OutputType(typeof(Session))]
    public class NewSessionCommand : RASCmdlet<NewSessionProcModel, NewSessionProc>
    {
        protected override void ProcessRecord()
        {
            // The context tied to the current session's AuthToken is looked up first. If it is
            // Inactive, it is passed to RemoveSessionProc with a null argument before
            // base.ProcessRecord runs.
            var context = (Context)ContextManager.Context(CurrentPSSession.AuthToken);
            if (context.State == ContextState.Inactive)
            {
                var remSess = new RemoveSessionProc(context);
                remSess.BeginProcess(null);
            }
            base.ProcessRecord();
        }

        protected override void ReturnObj(object model)
        {
            // Without the Details switch this override writes nothing. Only with the switch does
            // the base output the model.
            if (!QueryModel.Details.IsPresent) return;

            base.ReturnObj(model);
        }
    }
}
