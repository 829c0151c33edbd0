/*
 * Get command for admin sessions, with an input model that takes no parameters. The constructor
 * builds an AdminProcessHelper bound to the current session, and BeginProcess returns the result
 * of its GetAdminSessionEntries unchanged.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.Process;

namespace RASAdminEngine.Processes
{
    namespace AdminSessionProc
    {
        /// <summary>
        /// Declares no parameters of its own. It exists so the command registration has a model
        /// type to name.
        /// </summary>
        public class GetAdminSessionProcModel : BaseInputModel
        {

        }

        [SignalRCommand(Verb.Get, Nouns.AdminSession, typeof(GetAdminSessionProc), typeof(GetAdminSessionProcModel), APIVersion.v5)]
        public class GetAdminSessionProc : BaseProcess
        {
            private readonly AdminProcessHelper AdminProcessHelper;

            public GetAdminSessionProc(Context context) : base(context)
            {
                AdminProcessHelper = new AdminProcessHelper(CurrentSession);
            }

            protected override object BeginProcess()
            {
                return AdminProcessHelper.GetAdminSessionEntries();
            }
        }
    }
}
