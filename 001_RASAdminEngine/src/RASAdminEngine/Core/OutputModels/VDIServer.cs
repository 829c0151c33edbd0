using RASSerializeLib;

namespace RASAdminEngine.Core.OutputModels
{
    /// <summary>
    /// VDI Apps Information
    /// </summary>
    public class VDIServerAppInfo : ServerAppInfo
    {
        /// <summary>
        /// Gets or Sets VDI app host id, Only valid on VDIOne2Many
        /// </summary>
        public string VDIHostId
        {
            get;
            // Has a public setter, unlike the internal setters of the inherited app properties.
            set;
        }
    }

}
