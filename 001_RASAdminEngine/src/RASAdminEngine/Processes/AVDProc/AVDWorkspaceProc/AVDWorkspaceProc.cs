/*
 * Defines the New AVDWorkspace command with two parameter sets. Create makes a new workspace
 * described by name, resource group and location; Import brings in an existing one identified by
 * its Azure id. UpdateObject copies the gathered values onto the AVDWorkspace it is given, for the
 * generic create process tagged with RASObject.AVDWorkspace. ImportAVDWorkspaceProcModel is the
 * same model with Import as its default set.
 */
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels.AVD;
using System.Management.Automation;

namespace RASAdminEngine.Processes.AVDProc.AVDWorkspaceProc
{
    public class NewAVDWorkspaceProcModel : ListObjInputModel<AVDWorkspace>
    {
        public NewAVDWorkspaceProcModel() : base()
        {
            m_Install = false;
        }

        [Parameter(ParameterSetName = "Create", Mandatory = true, Position = 0)]
        [ValidateLength]
        public string Name
        {
            get
            {
                return m_Name;
            }
            set
            {
                m_Name = value;
            }
        }

        [Parameter(ParameterSetName = "Create", Mandatory = false, Position = 1)]
        [Parameter(ParameterSetName = "Import", Mandatory = false, Position = 0)]
        [ValidateRange]
        public uint SiteId
        {
            get
            {
                return m_SiteId;
            }
            set
            {
                m_SiteId = value;
            }
        }

        /// <summary>
        /// No parameter set is named here, so ProviderId is mandatory in both Create and Import.
        /// </summary>
        [Parameter(Mandatory = true)]
        [ValidateRange]
        public uint ProviderId { get; set; }

        [Parameter(ParameterSetName = "Create", Mandatory = false)]
        [ValidateDescription]
        public string Description { get; set; }

        [Parameter(ParameterSetName = "Create", Mandatory = false)]
        [ValidateLength]
        public string FriendlyName { get; set; }

        [Parameter(ParameterSetName = "Create", Mandatory = true)]
        [ValidateLength]
        public string ResourceGroup { get; set; }

        [Parameter(ParameterSetName = "Create", Mandatory = true)]
        [ValidateLength]
        public string Location { get; set; }

        [Parameter(ParameterSetName = "Import", Mandatory = true)]
        [ValidateLength]
        public string AzureId { get; set; }

        public override string DefaultParameterSetName()
        {
            return "Create";
        }

        /// <summary>
        /// Name, ProviderId, ResourceGroup and Location are copied unconditionally, including when
        /// they were not supplied. Description and FriendlyName are copied whenever they are not
        /// null, so an empty string still replaces the existing value. AzureId is skipped when it
        /// is null or empty. The method returns false only for a null model.
        /// </summary>
        public override bool UpdateObject(AVDWorkspace model)
        {
            if (model != null)
            {
                model.Name = m_Name;
                model.ProviderId = this.ProviderId;
                model.ResourceGroup = this.ResourceGroup; 
                model.Location = this.Location;
                if (Description != null)model.Description = this.Description;
                if (FriendlyName != null)model.FriendlyName = this.FriendlyName;
                if (!string.IsNullOrEmpty(AzureId))model.AzureId = this.AzureId;
                return true;
            }
            return false;
        }
    }

    /// <summary>
    /// This model inherits every parameter; only the default set name differs.
    /// </summary>
    public class ImportAVDWorkspaceProcModel : NewAVDWorkspaceProcModel
    {
        public override string DefaultParameterSetName()
        {
            return "Import";
        }
    }

    [SignalRCommand("New", "AVDWorkspace", typeof(NewAVDWorkspaceProc), typeof(NewAVDWorkspaceProcModel), APIVersion.v5)]
    public class NewAVDWorkspaceProc : NewListObjProc<NewAVDWorkspaceProcModel,AVDWorkspace>
    {
        public NewAVDWorkspaceProc(IContext context) : base(context, Core.RASObject.AVDWorkspace)
        {
        }
    }
}
