/*
 * Removes an app package chosen in one of three ways, each its own parameter set: by name with an
 * optional site, by numeric id, or by an AppPackage object piped in. "Id" is the default set. The
 * name, site and id values are kept in backing fields inherited from ListObjInputModel. The
 * uninstall flag is set to false in the constructor and set to false again just before the
 * inherited removal runs.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using System.Management.Automation;

namespace RASAdminEngine.Processes.AppPackageProc
{
    public class RemoveAppPackageProcModel : ListObjInputModel<AppPackage>
    {
        public RemoveAppPackageProcModel()
        {
            // The uninstall flag starts out false for every new model.
            m_Uninstall = false;
        }
        #region Properties

        /// <summary>
        /// Name of AppPackage
        /// </summary>
        [Parameter(ParameterSetName = "Name", Mandatory = true, Position = 0)]
        [ValidateLength]
        [RASOptions(ObjectSelector = true)]
        public string Name { get { return m_Name; } set { m_Name = value; } }
        /// <summary>
        /// The Site ID of the site in which to retrieve the object. The local site within RASAdmin 
        /// should be specified by the value 0.
        /// </summary>
        [Parameter(ParameterSetName = "Name", Mandatory = false, Position = 1)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint SiteId { get { return m_SiteId; } set { m_SiteId = value; } }

        [Parameter(ParameterSetName = "Id", Mandatory = true, Position = 0)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint Id { get { return m_Id; } set { m_Id = value; } }
        /// <summary>
        /// This property hides the base InputObject with one typed as AppPackage and accepts values
        /// from the pipeline.
        /// </summary>
        [Parameter(ParameterSetName = "InputObject", Mandatory = true, ValueFromPipeline = true, Position = 0)]
        [RASOptions(ObjectSelector = true)]
        public new AppPackage InputObject
        {
            // This cast throws InvalidCastException if m_InputObject holds something other than an
            // AppPackage.
            get { return (AppPackage)m_InputObject; }
            set { m_InputObject = value; }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Return default parameter set's name
        /// </summary>
        /// <returns></returns>
        public override string DefaultParameterSetName()
        {
            // When no set can be chosen, selection falls back to the Id set.
            return "Id";
        }
        #endregion
    }

    [SignalRCommand("Remove", "AppPackage", typeof(RemoveAppPackageProc), typeof(RemoveAppPackageProcModel), APIVersion.v5)]
    public class RemoveAppPackageProc : RemoveListObjProc<RemoveAppPackageProcModel, AppPackage>
    {
        /// <summary>
        /// Constructs process with the provided context
        /// </summary>
        public RemoveAppPackageProc(Context context) : base(context, RASObject.AppPackage)
        {

        }

        protected override object BeginProcess()
        {
            // The flag is reset right before base.BeginProcess, so the removal runs with uninstall
            // false even if it was changed after construction.
            InputModel.m_Uninstall = false;
            return base.BeginProcess();
        }

    }

}
