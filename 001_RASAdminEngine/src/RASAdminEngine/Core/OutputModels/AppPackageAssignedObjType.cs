namespace RASAdminEngine.Core.OutputModels
{
    /// <summary>
    /// The aliases at the end reuse these numbers, so each alias equals its base member by value.
    /// </summary>
    public enum AppPackageAssignedObjType : uint
    {
        RDSHost      = 0x00000001,
        RDSHostPool  = 0x00000013,
        VDIHostPool  = 0x0000000F,
        AVDHostPool  = 0x00000058,
        // the names the web service's app package controllers bind
        RDSHostAppPackageAssigned = RDSHost, HostPool = RDSHostPool, HostPoolAVD = AVDHostPool,
    }
}
