using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using System.Linq;
using System.Management.Automation;

namespace RASAdminEngine.Processes.AppPackageProc
{
    public class NewAppPackageProcModel : ListObjInputModel<AppPackage>
    {
        public NewAppPackageProcModel() : base()
        {
            // Every new package starts with the install flag off.
            m_Install = false;
        }

        #region Properties
        #region Optional Params
        /// <summary>
        /// The Site ID of the site in which to retrieve the object. The local site within RASAdmin 
        /// should be specified by the value 0.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint SiteId
        {
            get { return m_SiteId; }
            set { m_SiteId = value; }
        }
        /// <summary>
        /// This parameter is optional. When it is left out, the display name taken from the package
        /// is kept.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string DisplayName { get; set; }
        #endregion
        /// <summary>
        /// Name of AppPackage
        /// </summary>
        [Parameter(Mandatory = true)]
        [ValidateLength]
        public string PackageName
        {
            get { return m_Name; }
            set { m_Name = value; }
        }
        /// <summary>
        /// Network share path of MSIX package as .vhdx, .vhd or .cim
        /// </summary>
        [Parameter(Mandatory = true)]
        [FilePath(".vhd",".vhdx",".cim")]
        public string MSIXImagePath { get; set; }
        /// <summary>
        /// stores package details retrieved from array of vhd path
        /// </summary>
        internal PackageDetails m_Package { get; set; }
        #endregion
        #region Methods

        /// <summary>
        /// Called by the base process on the new object. m_Package must already be set by
        /// BeginProcess, because the fields and icons are filled from it.
        /// </summary>
        public override bool UpdateObject(AppPackage model)
        {
            // A null model adds nothing, and false reports that no update took place.
            if (model == null)
                return false;
            model.FillFromPackage(m_Package);
            model.CreateIcons(ParentProcess.GetSession());
            // Only null leaves the package's own name in place. An empty string still overwrites
            // it.
            if (DisplayName != null)
                model.DisplayName = DisplayName;
            return true;
        }

        #endregion
    }

    [SignalRCommand("New", "AppPackage", typeof(NewAppPackageProc), typeof(NewAppPackageProcModel), APIVersion.v5)]
    public class NewAppPackageProc : NewListObjProc<NewAppPackageProcModel, AppPackage>
    {
        private readonly CommonProcessHelper CommonProcessHelper;

        /// <summary>
        /// Constructs process with the provided context
        /// </summary>
        public NewAppPackageProc(Context context) : base(context, RASObject.AppPackage)
        {
            CommonProcessHelper = new CommonProcessHelper(CurrentSession);
        }


        protected override object BeginProcess()
        {
            // The share path is scanned first, so the package data comes from the image itself
            // rather than from the parameters.
            var packages = CommonProcessHelper.GetListOfAppPackagesFromNetworkShare(InputModel.MSIXImagePath);
            // Both sides are lower-cased, so "MyApp" matches "myapp". If the image holds several
            // packages with that name, the first one is taken.
            InputModel.m_Package = packages.Where(x => x.PackageName.ToLower().Equals(InputModel.PackageName.ToLower())).FirstOrDefault(); // finding matching input package name package from packages found from nework share
            // Failing here means no object is created when the image lacks the requested package.
            if (InputModel.m_Package == null)
                throw new RASOperationException(ErrorCode.AdminEngine_ObjectNotFound, ResourceName.IDS_NO_MATCHING_APPPACKAGES_FOUND_FROM_NETWORK_SHARE_PATH); // throw if no matching packages found from network share
            // Creation runs only once m_Package is set, which UpdateObject relies on.
            return base.BeginProcess();
        }
    }

}
