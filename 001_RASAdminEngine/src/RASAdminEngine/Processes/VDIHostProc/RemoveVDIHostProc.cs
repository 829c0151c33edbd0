/*
 * Removes one VDI host named by provider and id or by a piped host object, with or without
 * credentials. Both routes are reduced to the model's Id and ProviderId. The whole model and an
 * optional plain password then go to the shared helper.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.Attributes;

using static RASAdminEngine.ParameterSetNames;

namespace RASAdminEngine.Processes.VDIHostProc
{
    /// <summary>
    /// This class gets parameters(ProviderId and Id) and removes the VDI host.
    /// </summary>
    [SignalRCommand(Verbs.Remove, "VDIHost", typeof(RemoveVDIHostProc), typeof(RemoveVDIHostProcModel), APIVersion.v5)]
    public class RemoveVDIHostProc : BaseProcess<RemoveVDIHostProcModel>
    {
        private readonly VDIProcessHelper VDIProcessHelper;

        /// <summary>
        /// Contructor
        /// </summary>
        /// <param name="context">context</param>
        public RemoveVDIHostProc(Context context) : base(context)
        {
            VDIProcessHelper = new VDIProcessHelper(CurrentSession);
        }

        /// <summary>
        /// Starts remove vmhost  process. 
        /// </summary>
        protected override object BeginProcess()
        {
            // Stays null when no password or an empty one is given, so the helper receives null
            // rather than an empty string.
            string passwordString = null;
            if (InputModel.Password != null && InputModel.Password.Length > 0)
                passwordString = InputModel.Password.SecureStringToString();
            switch (InputModel.ParameterSetName)
            {
                case IdParameterSet:
                case IdWithCredsParameterSet:
                    // A null or empty id is rejected before any removal is attempted.
                    if (string.IsNullOrEmpty(InputModel.Id))
                        throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_MISSING_ID_PARAMETER);
                    break;
                case InputObjectParameterSet:
                case InputObjectWithCredsParameterSet:
                    if (string.IsNullOrEmpty(InputModel.InputObject.Id))
                        throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_MISSING_ID_PARAMETER);

                    // Copying the object's id and provider into the model lets the helper read
                    // them the same way for every set.
                    InputModel.Id = InputModel.InputObject.Id;
                    InputModel.ProviderId = InputModel.InputObject.ProviderId;
                    break;
                default:
                    throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_BAD_PARAMETER_SET_NAME);
            }
            // Reached only after one of the four accepted sets has passed its id check.
            VDIProcessHelper.RemoveVDIHostObj(InputModel, passwordString);
            return null;
        }
    }
}
