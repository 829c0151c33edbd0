using static RASAdminEngine.ParameterSetNames;
namespace RASAdminEngine.Processes.VDIHostProc
{
    /// <summary>
    /// Defines get VDI host status command parameters when host Id is specified
    /// </summary>
    public class GetVDIHostStatusHostIdProcModel : GetVDIHostStatusProcModel
    {
        /// <summary>
        /// Overrides default parameterset name setting
        /// </summary>
        public override string DefaultParameterSetName()
        {
            // Makes HostId the default set; the base model defaults to the ProviderId set.
            return HostIdParameterSet;
        }
    }
}
