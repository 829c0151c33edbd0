/*
 * Removes one allowed IPv4 or IPv6 entry from the IP list of an assignment criteria object, and
 * fails when the entry is absent. The model reads its range through SplitIPRange and builds an
 * entry of the type named by IPType. RemoveCriteriaIPProc only binds this model to
 * BaseSetCriteriaProc.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels.Assignment.Criteria;
using RASAdminEngine.Core.OutputModels.Assignment.Criteria.Types.Entry;
using System;

namespace RASAdminEngine.Processes.AssignmentProc.CriteriaProc
{
    public class RemoveCriteriaIPProcModel : BaseCriteriaIPProcModel
    {
        #region Overridden Methods
        /// <summary>
        /// Returns false for a null model. The first split part always becomes From. To is replaced
        /// only when the split yields a second part, so a single address keeps whatever To already
        /// held. Presence is checked with Contains before Remove, so a missing entry raises
        /// IDS_ENTRY_NOT_IN_LIST instead of passing silently.
        /// </summary>
        public override bool UpdateObject(BaseCriteria model)
        {
            if (model == null)
                return false;

            String[] values = SplitIPRange();
            From = values[0];
            if (values.Length > 1)
                To = values[1];

            switch (IPType)
            {
                case IPVersion.Version4:
                    IPv4CriteriaEntry v4Entry = new IPv4CriteriaEntry(From, To);
                    if (!model.IPs.AllowedIPs.IPv4s.Contains(v4Entry))
                        throw new RASOperationException(ErrorCode.AdminEngine_ObjectNotFound, ResourceName.IDS_ENTRY_NOT_IN_LIST);
                    model.IPs.AllowedIPs.IPv4s.Remove(v4Entry);
                    break;

                case IPVersion.Version6:
                    IPv6CriteriaEntry v6Entry = new IPv6CriteriaEntry(From, To);
                    if (!model.IPs.AllowedIPs.IPv6s.Contains(v6Entry))
                        throw new RASOperationException(ErrorCode.AdminEngine_ObjectNotFound, ResourceName.IDS_ENTRY_NOT_IN_LIST);
                    model.IPs.AllowedIPs.IPv6s.Remove(v6Entry);
                    break;

                default:
                    throw new RASOperationException(ErrorCode.AdminEngine_InvalidType, ResourceName.IDS_INVALID_IP_TYPE);
            }

            return true;
        }
        #endregion
    }

    #region Main Process
    [SignalRCommand("Remove", "CriteriaIP", typeof(RemoveCriteriaIPProc), typeof(RemoveCriteriaIPProcModel), APIVersion.v5)]
    public class RemoveCriteriaIPProc : BaseSetCriteriaProc<RemoveCriteriaIPProcModel>
    {
        #region Constructor
        public RemoveCriteriaIPProc(Context context)
            : base(context)
        {
        }
        #endregion
    }
    #endregion
}
