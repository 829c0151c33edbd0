/*
 * Describes a VDI host record that can be built empty or filled from another VM object through
 * CopyFrom. It gives that host a table description and a fixed status object type code, the same
 * 2013 that VDIHostSysInfo returns.
 */
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels.Host;
using RASSerializeLib.Interfaces;

namespace RASAdminEngine.Core.OutputModels
{
    public class VDIHost: BaseHost
    {
        internal const string FakeUnitTestId = "fake_guest_agent_for_integration_testing";
        public VDIHost()
        {
        }

        /// <summary>
        /// Throws the engine's invalid-data error on null before CopyFrom runs, so a half-built
        /// host is never returned.
        /// </summary>
        public VDIHost(BaseVM otherVM)
        {
            if (otherVM == null)
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INTERNAL_PARAMETER_FAILURE);
            CopyFrom(otherVM);
        }

        internal override string GetObjectTableDesc()
        {
            return "VDI Host";
        }

        internal override uint GetStatusObjType()
        {
            return 2013u;
        }

    }
}
