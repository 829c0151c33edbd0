/*
 * Pairs an MFA type with an id and checks them. EmailOTP needs a non-zero id that resolves,
 * through GetMFAProc, to an MFA of the same type. Any other type only logs a warning when an id is
 * given.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Processes.MFAProc;
using System;

namespace RASAdminEngine.Core.OutputModels.MFA
{
    internal sealed class MFAUsersHelper
    {
        /// <summary>
        /// Exposes the id only for EmailOTP; new MFAUsersHelper(5, MFAUsersType.TOTP).MFAId returns
        /// 0.
        /// </summary>
        public uint MFAId { get { return m_Type == MFAUsersType.EmailOTP ? m_MFAId : 0; } }
        internal uint m_MFAId { get; set; }
        public uint Type { get { return (uint)m_Type; } }
        internal MFAUsersType m_Type { get; set; }

        internal MFAUsersHelper() { m_MFAId = 0; m_Type = MFAUsersType.TOTP; }

        internal MFAUsersHelper(uint mfaId, MFAUsersType type) { m_MFAId = mfaId; m_Type = type; }

        internal void Validate(IContext context)
        {

            if (m_Type == MFAUsersType.EmailOTP)
            {
                if (m_MFAId == 0)
                    throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_MFA_EMAILOTP_INVALID_ID);

                //validate if id is correct
                GetMFAProcModel getMfaInputModel = new GetMFAProcModel() { Id = m_MFAId };
                getMfaInputModel.SetParameterSetName("Id");
                GetMFAProc getMfaprocess = new GetMFAProc(context);
                // The lookup result is cast to MFA and its Type is compared as uint with m_Type. A
                // mismatch throws, with the id as a parameter.
                MFA mfa = (MFA)getMfaprocess.BeginProcess(getMfaInputModel);
                if ((uint)mfa.Type != (uint)m_Type)
                    throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_MFA_EMAILOTP_INVALID_TYPE, m_MFAId);
            }
            else
            {
                // The warning text names TOTP, but this branch covers every type other than
                // EmailOTP, and validation does not fail here.
                if (m_MFAId != 0)
                {
                    context.GetSession(out IRemoteSettings session);
                    session.Log("MFA Id ignored in case of MFA Type of TOTP.", LogLevel.Warning);
                }
            }

        }
    }
}
