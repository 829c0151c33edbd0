using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using System.Management.Automation;

namespace RASAdminEngine.Processes.AppPackageProc
{
    /// <summary>
    /// Input model for reading packages. Each property writes straight into the base fields m_Name,
    /// m_SiteId and m_Id, which the shared list process uses to select objects.
    /// </summary>
    public class GetAppPackageProcModel : ListObjInputModel<AppPackage>
    {

        #region Properties
        /// <summary>
        /// Name of AppPackage
        /// </summary>
        [Parameter(Position = 0, ParameterSetName = "Name", Mandatory = false)]
        [ValidateLength]
        [RASOptions(ObjectSelector = true)]
        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }
        /// <summary>
        /// The Site ID of the site in which to retrieve the object. The local site within RASAdmin 
        /// should be specified by the value 0.
        /// </summary>
        [Parameter(ParameterSetName = "Name", Mandatory = false, Position = 1)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint SiteId
        {
            get { return m_SiteId; }
            set { m_SiteId = value; }
        }
        /// <summary>
        /// Id of AppPackage
        /// </summary>
        [Parameter(ParameterSetName = "Id", Mandatory = true, Position = 0)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint Id
        {
            // Id is mandatory only in the "Id" set, which shares no parameter with Name or SiteId,
            // so it cannot be combined with them.
            get { return m_Id; }
            set { m_Id = value; }
        }
        #endregion

        /// <summary>
        /// Return default parameter set's name
        /// </summary>
        /// <returns></returns>
        public override string DefaultParameterSetName()
        {
            // A call with no arguments resolves to the "Name" set, where every parameter is
            // optional. It does not fall to the "Id" set, which would demand an Id.
            return "Name";
        }
    }

    /// <summary>
    /// Listing and filtering come from the generic list process, keyed by RASObject.AppPackage.
    /// </summary>
    [SignalRCommand("Get", "AppPackage", typeof(GetAppPackageProc), typeof(GetAppPackageProcModel), APIVersion.v5)]
    public class GetAppPackageProc : GetListObjProc<GetAppPackageProcModel, AppPackage>
    {
        /// <summary>
        /// Constructs process with the provided context
        /// </summary>
        public GetAppPackageProc(IContext context) : base(context, RASObject.AppPackage)
        {

        }

    }

}
